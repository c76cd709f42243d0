using UnityEngine;

public class CreateProfileController : MonoBehaviour
{
	private string profileName = string.Empty;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void SetName(string newName) {
		this.profileName = newName;
	}
	
	public void CreateProfile() {
		// An empty name does nothing, so no profile is created without a name.
		if(!string.IsNullOrEmpty(this.profileName)) {
			Profile.Create();
			Profile.SetString("Name", this.profileName);
			Application.LoadLevel("SelectExerciseMode");
		}
	}
}
