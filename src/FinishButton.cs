/*
 * Opens the PracticeReport scene when tapped, after registering the standard button touch
 * processor.
 */
using UnityEngine;

public class FinishButton : MonoBehaviour {
    
    void Start ()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}

    private void OnTap()
    {
        Application.LoadLevel("PracticeReport");
    }
}
