/*
 * Builds a summary of the practice choices made so far, one per line with the newest on top. It
 * stops at the line for the scene currently shown, so the choice being made is never listed.
 */
using UnityEngine;

public class PracticeSelectionIndicator : MonoBehaviour {
	// Use this for initialization
	void Start () {
		TextMesh textMesh = this.GetComponent<TextMesh>();
		textMesh.text = Labels.Mode[(int) Options.InputMode];
		if(Application.loadedLevelName == "PracticeSelectHearingRange") {
			return;
		}
		
		if(Options.InputMode == InputModes.Hearing) {
			// The hearing type appears only in hearing mode.
			textMesh.text = Labels.HearingType[(int) Options.HearingType] + "\n" + textMesh.text;
		}
		if(Application.loadedLevelName == "PracticeSelectType") {
			return;
		}
		textMesh.text = Labels.Type[(int) Options.Type] + "\n" + textMesh.text;
		if(Application.loadedLevelName == "PracticeSelectComp") {
			return;
		}
		// The compound option is listed only when it is on and the mode is not ToneSemitone or
		// Hearing.
		if(Options.InputMode != InputModes.ToneSemitone && Options.InputMode != InputModes.Hearing && Options.Comp) {
			textMesh.text = "Incluir Compostos\n" + textMesh.text;
		}
		if(Application.loadedLevelName == "PracticeSelectScale") {
			return;
		}
		textMesh.text = Labels.Scales[(int) Options.Scale] + "\n" + textMesh.text;
		if(Application.loadedLevelName == "PracticeSelectRoot") {
			return;
		}
		// The root scene and the fix scene both stop before the fixed-root line. The root note is
		// never listed.
		if(Application.loadedLevelName == "PracticeSelectFix") {
			return;
		}
		// A fixed root is not shown for a chromatic scale.
		if(Options.Scale != Scales.Chromatic && Options.FixRoot) {
			textMesh.text = "Fundamental Fixa\n" + textMesh.text;
		}
	}
}
