/*
 * Stores the chosen hearing range type in Options and continues to practice type selection.
 */
using UnityEngine;

public class PracticeHearingRangeButton : MonoBehaviour {

    public HearingTypes hearingType;
    
    void Start ()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
	}

    private void OnTap()
    {
        Options.HearingType = hearingType;
        Application.LoadLevel("PracticeSelectType");
    }
}
