/*
 * Sets the chosen difficulty and goes straight to exercise selection when it matches the one saved
 * for the current mode; otherwise it opens the confirmation screen first.
 */
using UnityEngine;

public class DifficultyButton : MonoBehaviour {

    public int difficulty;

    void Start ()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}

    private void OnTap()
    {
        Options.Difficulty = difficulty;
        if(Profile.GetInt("Difficulty"+Options.InputMode)==Options.Difficulty)
        {
            Application.LoadLevel("SelectExercise");
        }else
        {
            Application.LoadLevel("ChangeDifficultyConfirm");
        }
    }
}
