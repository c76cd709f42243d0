/*
 * Leaves profile creation: back to the profile switcher if any profile ids exist, otherwise to the
 * main menu.
 */
using UnityEngine;

public class ProfileCreateCancelButton : MonoBehaviour
{
	void Start()
	{
		TouchController.AddTouchProcessor( typeof( ButtonTouchProcessor ) );
	}
	
	void OnTap()
	{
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
