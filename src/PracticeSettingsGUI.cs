/*
 * Collects practice settings. Start turns scene placeholders into GUI rects. OnGUI draws a clef
 * grid and three range toggles each frame, and the toggles are cross-disabled so lines and spaces
 * can't both be off. PlayPractice, called by message, casts the clef index straight to Clefs, so
 * the clef textures must follow that enum's order. It then stores a Range of note indices in
 * Options and loads GameStaff.
 */
using UnityEngine;

public class PracticeSettingsGUI : MonoBehaviour
{
    public GUISkin skin;
    public AudioClip clickAudio;
    public Texture[] clefs;
    private Rect nameFieldRect;
    public GameObject selectClefPlaceholder;
    private Rect selectClefRect;
    private int selectedClef;
    public GameObject rangeLinesTogglePlaceholder;
    private Rect rangeLinesToggleRect;
    private bool rangeLines = true;
    public GameObject rangeSpacesTogglePlaceholder;
    private Rect rangeSpacesToggleRect;
    private bool rangeSpaces = true;
    public GameObject rangeAuxTogglePlaceholder;
    private Rect rangeAuxToggleRect;
    private bool rangeAux;

    void Start()
    {
        // Each PlaceholderToRect call also hides its placeholder, so these rects are computed once
        // here.
        selectClefRect = GUIHelper.PlaceholderToRect(selectClefPlaceholder);
        rangeLinesToggleRect = GUIHelper.PlaceholderToRect(rangeLinesTogglePlaceholder);
        rangeSpacesToggleRect = GUIHelper.PlaceholderToRect(rangeSpacesTogglePlaceholder);
        rangeAuxToggleRect = GUIHelper.PlaceholderToRect(rangeAuxTogglePlaceholder);
    }

    void Update()
    {
    }

    void OnGUI()
    {
        GUIHelper.MakeRelative();
        GUI.skin = skin;

        /* Clef Selection */
        int newClef = GUI.SelectionGrid(
            position: selectClefRect,
            selected: selectedClef,
            contents: clefs,
            xCount: clefs.Length,
            style: skin.FindStyle("SelectionGrid"));
        // The click sound plays only when the choice changes, not on every frame the grid is
        // drawn.
        if(selectedClef != newClef)
        {
            AudioManager.PlaySFX(clickAudio);
            selectedClef = newClef;
        }
        

        /* Range Selection*/
        if(!rangeSpaces)
            GUI.enabled = false;

        // Lines can be unchecked only while spaces are on, and spaces below has the mirror rule,
        // so at least one of them stays checked.
        bool newRangeLines = GUI.Toggle(
            rangeLinesToggleRect,
            rangeLines, "Linhas");

        if(rangeLines != newRangeLines)
        {
            AudioManager.PlaySFX(clickAudio);
            rangeLines = newRangeLines;
        }

        
        // Reset so the disabled state does not carry into the next toggle.
        GUI.enabled = true;

        if(!rangeLines)
            GUI.enabled = false;
            
        bool newRangeSpaces = GUI.Toggle(
            rangeSpacesToggleRect,
            rangeSpaces, "Espaços");

        if(rangeSpaces != newRangeSpaces)
        {
            AudioManager.PlaySFX(clickAudio);
            rangeSpaces = newRangeSpaces;
        }


        GUI.enabled = true;

        if(!rangeLines && !rangeSpaces)
            GUI.enabled = false;

        bool newRangeAux = GUI.Toggle(
            rangeAuxToggleRect,
            rangeAux, "Incluir Suplementares");

        if(rangeAux != newRangeAux)
        {
            AudioManager.PlaySFX(clickAudio);
            rangeAux = newRangeAux;
        }
    }

    /// <summary>
    /// Called by message from the play button.
    /// </summary>
    void PlayPractice()
    {
        /* Store in options */
        Options.Clef = (Clefs)selectedClef;

        // Lines take the odd indices 7 to 15 and spaces the even indices 6 to 16; ledger notes
        // extend each set outward, so lines with ledgers add 1, 3 and 5 below and 17, 19 and 21
        // above.
        Range rng = new Range();

        if(rangeLines)
        {
            rng.AddNotes(new int[] {7, 9, 11, 13, 15});

            if(rangeAux)
                rng.AddNotes(new int[] {1, 3, 5, 17, 19, 21});
        }

        if(rangeSpaces)
        {
            rng.AddNotes(new int[] {6, 8, 10, 12, 14, 16});

            // With both lines and spaces plus ledger notes, 6 and 16 are added twice, and
            // Range.AddNotes keeps both, so those two notes are drawn twice as often.
            if(rangeAux)
                rng.AddNotes(new int[] {0, 2, 4, 6, 16, 18, 20, 22});
        }

        Options.Range = rng;
        Options.MaxSequencedErrors = 0;
        Options.MinHits = 0;

        /* move to next level */
        Application.LoadLevel("GameStaff");
    }
}
