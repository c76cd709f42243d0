/*
 * Level button that shows itself as open, newly unlocked or locked from the profile's per-mode
 * progress, and on tap fills Options with its level settings and loads the game scene for the
 * input mode.
 */
using UnityEngine;

public class ExerciseButton : MonoBehaviour {

    public GameObject lockSymbol;

    public int level;
    public Clefs clef;
    public Types type;
    public bool comp;
    public Scales[] scale;
    public Fifties[] roots;
    public bool fixRoot;
    public HearingTypes hearingType;
    public Color lockedColor;

    public void PlayUnlockSound()
    {
        AudioManager.PlaySFX(audio);
    }

	void Start ()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
        // Levels up to one past LastLevel are open; with LastLevel 3, level 4 qualifies and level
        // 5 does not.
        if (level <= Profile.GetInt("LastLevel" + Options.InputMode) + 1)
        {
            if (level == Profile.GetInt("JustUnlockedLevel" + Options.InputMode) + 1)
            {
                animation.Play();
                // Resetting the key to -1 makes the unlock animation play only once.
                Profile.SetInt("JustUnlockedLevel" + Options.InputMode,-1);
            }
            else
            {
                lockSymbol.SetActiveRecursively(false);
            }

        }
        else
        {
             gameObject.layer = LayerMask.NameToLayer("Default");
             renderer.material.color = lockedColor;
        }
	}

    private void OnTap()
    {
        string scene = "GameStaffComplete";
        if (Options.InputMode == InputModes.Hearing)
        {
            scene = "GameHearing";
        }
        Options.Mode = GameModes.Exercice;
        Options.Level = level;
        Options.Clef = clef;
        Options.Type = type;
        Options.Comp = comp;
        Options.HearingType = hearingType;
        // Scale and root are picked at random from the configured arrays on every tap; the chosen
        // Fifties value indexes the complete fifth cycle to get the root.
        Options.Scale = scale[Random.Range(0, scale.Length)];
        Options.Root = NoteArrays.CompleteFifthCycle[(int)roots[Random.Range(0, roots.Length)]];
        Options.FixRoot = fixRoot;
        Application.LoadLevel(scene);
    }
}
