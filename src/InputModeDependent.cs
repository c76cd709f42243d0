/*
 * In Awake, turns off this GameObject and its children unless Options.InputMode equals mode.
 */
using UnityEngine;

public class InputModeDependent : MonoBehaviour {
	public InputModes mode;
	
	void Awake () {
		if(Options.InputMode != this.mode) {
			this.gameObject.SetActiveRecursively(false);
		}
	}
}
