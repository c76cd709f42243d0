/*
 * In Awake, turns off this GameObject and its children unless Options.Mode equals mode.
 */
using UnityEngine;

public class ModeDependent : MonoBehaviour {
	public GameModes mode;
	
	void Awake () {
		if(Options.Mode != this.mode) {
			this.gameObject.SetActiveRecursively(false);
		}
	}
}
