using UnityEngine;

public class MainMenuController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Returns all session options to their defaults each time the main menu opens.
		Options.Reset();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
