using UnityEngine;

/// <summary>
/// Keeps its GameObject only when profile presence matches. With showWhenProfile true, it hides
/// when there is no profile (Id below 0). With false, it hides when a profile exists.
/// </summary>
public class ProfileDependent : MonoBehaviour {
	public bool showWhenProfile = true;

	void Awake () {
		if(Profile.Id < 0) {
			if(this.showWhenProfile) {
 				this.gameObject.SetActiveRecursively(false);
			}
		} else if(!this.showWhenProfile) {
			this.gameObject.SetActiveRecursively(false);
		}
	}
}
