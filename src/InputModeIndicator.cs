/*
 * On Start, shows the label for the current input mode, indexed by the enum's integer value.
 */
using UnityEngine;

public class InputModeIndicator : MonoBehaviour {
	void Start () {
		this.GetComponent<TextMesh>().text = Labels.Mode[(int) Options.InputMode];
	}
}
