/*
 * Draws a profile-name text field at the placeholder's rectangle and passes its text to
 * CreateProfileController on every GUI event.
 */
using UnityEngine;

public class CreateProfileGUI : MonoBehaviour
{
	public GUISkin skin;
	
	public GameObject nameFieldPlaceholder;
	
	private Rect nameFieldRect;
	
	private CreateProfileController controller;
	
	private string profileName = string.Empty;
	
	void Start()
	{
		controller = GetComponent<CreateProfileController>();
		
		nameFieldRect = GUIHelper.PlaceholderToRect( nameFieldPlaceholder );
	}
	
	void Update()
	{
	}
	
	void OnGUI()
	{
		GUIHelper.MakeRelative();
		GUI.skin = skin;
		
		GUI.SetNextControlName( "ProfileName" );
		profileName = GUI.TextField( nameFieldRect, profileName );
		
		// Caps the name at 20 characters; shorter text passes unchanged, and a 25-character paste
		// keeps its first 20.
		profileName = profileName.Substring( 0, Mathf.Min( 20, profileName.Length ) );
		
		controller.SetName( profileName );
	}
}
