/*
 * Saves the chosen difficulty for the current input mode and resets that mode's LastLevel to 0
 * before returning to exercise selection.
 */
using UnityEngine;

public class ChangeDifficultyConfirmButton : MonoBehaviour
{
    void Start()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
    }

    private void OnTap()
    {
        Profile.SetInt("Difficulty"+Options.InputMode,Options.Difficulty);
        Profile.SetInt("LastLevel"+Options.InputMode, 0);
        Application.LoadLevel("SelectExercise");
    }
}
