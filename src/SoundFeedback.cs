using UnityEngine;

/// <summary>
/// Plays the tap sound. This is a separate component, so it sits alongside whichever button gets
/// OnTap.
/// </summary>
public class SoundFeedback : MonoBehaviour
{
	public AudioClip tapSound;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnTap()
	{
		AudioManager.PlaySFX( tapSound );
	}
}
