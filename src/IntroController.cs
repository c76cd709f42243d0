using UnityEngine;

public class IntroController : MonoBehaviour
{
	private float ttl;
	private float time = 5.5f;

	// Use this for initialization
	void Start ()
	{
		this.ttl = Time.time + this.time;
		// Intro music only starts when the stored Current.Bgs value is not 4, leaving that setting
		// silent.
		if(Profile.GetInt(ProfileStrings.CURRENT_BGS, -1) != (int)BGSOptions.Mute) {
			AudioManager.PlayBGS("intro", false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0) || Time.time > this.ttl) {
			Application.LoadLevel("MainMenu");
		} 
	}
}
