/*
 * Stores the chosen clef in Options and starts the staff practice game scene.
 */
using UnityEngine;

public class PracticeClefButton : MonoBehaviour {

    public Clefs clef;

    void Start ()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}

    private void OnTap()
    {
        Options.Clef = clef;
        Application.LoadLevel("GameStaffComplete");
    }
}
