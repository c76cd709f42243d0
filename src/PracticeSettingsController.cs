using UnityEngine;

public class PracticeSettingsController : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		Options.Mode = GameModes.Practice;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
