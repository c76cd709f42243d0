/*
 * Chooses the interval type, compound intervals and hearing type for practice. OnGUI shows only
 * the controls the current input mode allows. Continue stores all three along with practice mode,
 * recomputes the range and loads SelectScale.
 */
using UnityEngine;

public class SelectTypeGUI : MonoBehaviour
{
    public GUISkin skin;
    public AudioClip clickAudio;
    public GameObject selectTypePlaceholder;
    private Rect selectTypeRect;
    private int selectedType;
    /// <summary>
    /// The labels' positions, not their text, decide the stored value.
    /// </summary>
    private string[] types = new string[5]
    {
        "Todos os Melódicos",
        "Melódicos Ascendentes",
        "Melódicos Descendentes",
        "Harmônicos",
        "Todos os Intervalos",
    };
    public GameObject compTogglePlaceholder;
    private Rect compToggleRect;
    private bool comp;
    public GameObject selectHearingTypePlaceholder;

    private Rect selectHearingTypeRect;
    private int selectedHearingType;
    private string[] hearingTypes = new string[4]
    {
        "Tom e Semitom",
        "Terças, Quintas e Oitavas",
        "Naturais",
        "Cromáticas",    
    };

    void Start()
    {
        selectTypeRect = GUIHelper.PlaceholderToRect(selectTypePlaceholder);
        selectHearingTypeRect = GUIHelper.PlaceholderToRect(selectHearingTypePlaceholder);
        compToggleRect = GUIHelper.PlaceholderToRect(compTogglePlaceholder);
    }

    void Update()
    {
    }

    void OnGUI()
    {
        GUIHelper.MakeRelative();
        GUI.skin = skin;

        // Grid indices are cast to Types and HearingTypes, so both label arrays must follow their
        // enums' order.
        int newType = GUI.SelectionGrid(
            position: selectTypeRect,
            selected: selectedType,
            contents: types,
            xCount: 1,
            style: skin.FindStyle("SelectionGrid"));
        // The sound plays only when the selection changes.
        if(selectedType != newType)
        {
            AudioManager.PlaySFX(clickAudio);
            selectedType = newType;
        }

        // Compound intervals are offered only outside tone/semitone and hearing modes; otherwise comp keeps
        // its last value.
        if(Options.InputMode != InputModes.ToneSemitone && Options.InputMode != InputModes.Hearing)
        {
            bool newComp = GUI.Toggle(
                compToggleRect,
                comp, "Incluir intervalos compostos");

            if(comp != newComp)
            {
                AudioManager.PlaySFX(clickAudio);
                comp = newComp;
            }
        }

        // The hearing type grid appears only in hearing mode; elsewhere selectedHearingType keeps
        // its last value, 0 at first, and Continue still stores it.
        if(Options.InputMode == InputModes.Hearing)
        {
            int newHearingType = GUI.SelectionGrid(
                position: selectHearingTypeRect,
                selected: selectedHearingType,
                contents: hearingTypes,
                xCount: 1,
                style: skin.FindStyle("SelectionGrid"));

            if(selectedHearingType != newHearingType)
            {
                AudioManager.PlaySFX(clickAudio);
                selectedHearingType = newHearingType;
            }
        }
    }

    void Continue()
    {
        // Entering through this screen always sets practice mode.
        Options.Mode = GameModes.Practice;
        Options.Type = (Types)selectedType;
        Options.HearingType = (HearingTypes)selectedHearingType;
        Options.Comp = comp;
        Options.CalculateRange();
        Application.LoadLevel("SelectScale");
    }
}
