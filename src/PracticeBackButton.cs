/*
 * Back button for the practice setup screens that picks the previous screen from the current scene
 * name. Each case names the screen to return to, the branches follow Options.InputMode and
 * Options.Scale, and a scene with no case leaves the tap without effect.
 */
using UnityEngine;

public class PracticeBackButton : MonoBehaviour
{
    public bool comp;

    void Start()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
    }

    private void OnTap()
    {
        switch (Application.loadedLevelName)
        {
            // Range selection is the first hearing step after mode selection.
            case "PracticeSelectHearingRange":
                Application.LoadLevel("SelectMode");
                break;
            case "PracticeSelectType":
                // Hearing mode reached type selection through the range screen, so it returns
                // there; other modes came straight from SelectMode.
                if (Options.InputMode == InputModes.Hearing)
                {
                    Application.LoadLevel("PracticeSelectHearingRange");
                }
                else
                {
                    Application.LoadLevel("SelectMode");
                }
                break;
            case "PracticeSelectComp":
                Application.LoadLevel("PracticeSelectType");
                break;
            case "PracticeSelectScale":
                // Hearing and tone/semitone modes never visit the comp screen.
                if (Options.InputMode == InputModes.Hearing || Options.InputMode == InputModes.ToneSemitone)
                {
                    Application.LoadLevel("PracticeSelectType");
                }
                else
                {
                    Application.LoadLevel("PracticeSelectComp");
                }
                break;
            case "PracticeSelectRoot":
                Application.LoadLevel("PracticeSelectScale");
                break;
            case "PracticeSelectFix":
                Application.LoadLevel("PracticeSelectRoot");
                break;
            case "PracticeSelectClef":
                // The chromatic scale skips root and fix; tone/semitone skips only fix.
                if (Options.Scale == Scales.Chromatic)
                {
                    Application.LoadLevel("PracticeSelectScale");
                }
                else if (Options.InputMode == InputModes.ToneSemitone)
                {
                    Application.LoadLevel("PracticeSelectRoot");
                }
                else
                {
                    Application.LoadLevel("PracticeSelectFix");
                }
                break;
        }
    }
}
