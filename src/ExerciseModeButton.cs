/*
 * Selects an exercise input mode, restores that mode's saved difficulty from the profile, and
 * opens exercise selection.
 */
using UnityEngine;

public class ExerciseModeButton : MonoBehaviour {
    
    public InputModes mode;

    void Start ()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}

    private void OnTap()
    {
        Options.InputMode = mode;
        Options.Difficulty = Profile.GetInt("Difficulty" + mode);
        Application.LoadLevel("SelectExercise");
    }
}
