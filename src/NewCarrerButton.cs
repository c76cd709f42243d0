/*
 * Sends the player to profile switching when any profile exists, otherwise to profile creation.
 */
using UnityEngine;

public class NewCarrerButton : MonoBehaviour {

	void Start ()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}

    private void OnTap()
    {
        
        if (Profile.IdsList.Length>0)
        {
            Application.LoadLevel("SwitchProfile");
        }
        else
        {
            Application.LoadLevel("CreateProfile");
        }
    }
}
