/*
 * Starts practice setup for the chosen input mode, first turning hints off, degrees on, and comp
 * and fixed root off; hearing mode goes through range selection before type selection.
 */
using UnityEngine;

public class ModeButton : MonoBehaviour
{
    public InputModes mode;

    void Start()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
    }

    private void OnTap()
    {
        Options.Mode = GameModes.Practice;
        Options.ShowHints = false;
        Options.ShowDegrees = true;
        Options.Comp = false;
        Options.FixRoot = false;
        Options.InputMode = mode;
        if (mode == InputModes.Hearing)
        {
            Application.LoadLevel("PracticeSelectHearingRange");
        }
        else
        {
            Application.LoadLevel("PracticeSelectType");
        }
    }
}
