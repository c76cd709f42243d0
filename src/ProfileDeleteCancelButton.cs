/*
 * Calls Profile.Revert on tap and returns to the profile switcher.
 */
using UnityEngine;

public class ProfileDeleteCancelButton : MonoBehaviour
{
	void Start()
	{
		TouchController.AddTouchProcessor( typeof( ButtonTouchProcessor ) );
	}
	
	void OnTap()
	{
		Profile.Revert();
		
		Application.LoadLevel( "SwitchProfile" );
	}
}
