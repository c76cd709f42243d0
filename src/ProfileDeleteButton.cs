/*
 * Deletes the profile on tap; the id count is read after the deletion, so removing the last
 * profile leads to the main menu.
 */
using UnityEngine;

public class ProfileDeleteButton : MonoBehaviour
{
	void Start()
	{
		TouchController.AddTouchProcessor( typeof( ButtonTouchProcessor ) );
	}
	
	void OnTap()
	{
		Profile.Delete();
		
		if ( Profile.IdsList.Length > 0 )
		{
			Application.LoadLevel( "SwitchProfile" );
		}
		else
		{
			Application.LoadLevel( "MainMenu" );
		}
	}
}
