/*
 * Opens the difficulty screen for the exercise mode taken from the parent's ExerciseModeButton,
 * storing that mode in Options first.
 */
using UnityEngine;

public class ChangeDifficultyButton : MonoBehaviour
{
    public int difficulty;

    void Start()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
    }

    private void OnTap()
    {
        InputModes mode = transform.parent.GetComponent<ExerciseModeButton>().mode;
        Options.InputMode = mode;
        Application.LoadLevel("SelectDifficulty");
    }
}
