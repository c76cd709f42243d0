/*
 * Stores whether the root stays fixed, then starts the hearing game in hearing mode or opens clef
 * selection for the other modes.
 */
using UnityEngine;

public class PracticeFixButton : MonoBehaviour {

    public bool fix;
    
    void Start ()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}

    private void OnTap()
    {
        Options.FixRoot = fix;
        if (Options.InputMode == InputModes.Hearing)
        {
            Application.LoadLevel("GameHearing");
        }
        else
        {
            Application.LoadLevel("PracticeSelectClef");
        }
    }
}
