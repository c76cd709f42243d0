/*
 * Picks a scale, a root and whether the root stays fixed; Continue then writes them to Options and
 * loads either the hearing game or clef selection. OnGUI rebuilds the choices every frame. The
 * root grid appears only for diatonic scales, and the fix-root toggle only where the input mode
 * allows it. Hidden controls force their values back to C and false.
 */
using UnityEngine;

public class SelectScaleGUI : MonoBehaviour
{
    public GUISkin skin;
    public AudioClip clickAudio;
    public GameObject selectRootPlaceholder;
    private Rect selectRootRect;
    public GameObject selectScalePlaceholder;
    private Rect selectScaleRect;
    private int selectedScale = 0;
    private string[] scales = new string[3]
    {
        "Cromática",
        "Diatônica Maior",
        "Diatônica Menor",
    };
    /// <summary>
    /// C in CompleteFifthCycle is the default root, used whenever the chromatic scale hides
    /// the root grid.
    /// </summary>
    private int selectedRoot = (int)Fifties.C;
    public GameObject fixRootTogglePlaceholder;
    private Rect fixRootToggleRect;
    private bool fixRoot;
    public Texture[] rootTex;
    public Texture[] rootMinorTex;

    void Start()
    {
        selectRootRect = GUIHelper.PlaceholderToRect(selectRootPlaceholder);
        selectScaleRect = GUIHelper.PlaceholderToRect(selectScalePlaceholder);
        fixRootToggleRect = GUIHelper.PlaceholderToRect(fixRootTogglePlaceholder);
    }

    void Update()
    {
    }

    void OnGUI()
    {
        GUIHelper.MakeRelative();
        GUI.skin = skin;

        // The root grid is drawn before the scale grid, so a scale change shows or hides it only
        // from the next frame.
        int newRoot = (int)Fifties.C;

        if(selectedScale != (int)Scales.Chromatic)
        {
            if(selectedScale == (int)Scales.DiatonicMajor)
            {
                // Length/3 columns lay the textures out in three rows; for example, 12 roots give
                // a grid 4 wide and 3 high.
                newRoot = GUI.SelectionGrid(
                    position: selectRootRect,
                    selected: selectedRoot,
                    contents: rootTex,
                    xCount: rootTex.Length/3,
                    style: skin.FindStyle("SelectionGrid"));                
            }
            else if(selectedScale == (int)Scales.DiatonicMinor)
            {
                newRoot = GUI.SelectionGrid(
                    position: selectRootRect,
                    selected: selectedRoot,
                    contents: rootMinorTex,
                    xCount: rootMinorTex.Length/3,
                    style: skin.FindStyle("SelectionGrid"));
            }

            if(selectedRoot != newRoot)
                AudioManager.PlaySFX(clickAudio);
        }

        // Written even when the grid is hidden, which is what restores C.
        selectedRoot = newRoot;
        

       
        int newScale = GUI.SelectionGrid(
            position: selectScaleRect,
            selected: selectedScale,
            contents: scales,
            xCount: 1,
            style: skin.FindStyle("SelectionGrid"));
        
        if(selectedScale != newScale)
        {
            AudioManager.PlaySFX(clickAudio);
            selectedScale = newScale;
        }

        bool newToggleFixed = false;

        // The toggle needs a non-chromatic scale and neither tone/semitone input nor tone/semitone
        // hearing; in every other case fixRoot is cleared.
        if(Options.InputMode != InputModes.ToneSemitone && selectedScale != (int)Scales.Chromatic)
        {
            if(Options.InputMode != InputModes.Hearing ||
               Options.HearingType != HearingTypes.TonesSemitones)
                {
                    newToggleFixed = GUI.Toggle(
                        fixRootToggleRect,
                        fixRoot,
                        "Fixar nota fundamental");

                    if(fixRoot != newToggleFixed)
                        AudioManager.PlaySFX(clickAudio);
                }
                else
                    newToggleFixed = false;
        }
        else
            newToggleFixed = false;

        fixRoot = newToggleFixed;
    }

    void Continue()
    {
        Options.Scale = (Scales)selectedScale;
        // selectedRoot indexes CompleteFifthCycle, so the root textures must follow that array's
        // order.
        Options.Root = NoteArrays.CompleteFifthCycle[selectedRoot];

        // Either branch leaves Options.FixRoot equal to fixRoot.
        if (fixRoot)
            Options.FixRoot = fixRoot;
        else
            Options.FixRoot = false;

        // Hearing mode skips clef selection and always uses the alto clef.
        if(Options.InputMode == InputModes.Hearing)
        {
            Options.Clef = Clefs.Alto;
            Application.LoadLevel("GameHearing");
        }
        else
            Application.LoadLevel("SelectClef");
    }
}
