/*
 * Lets the player pick a clef from a single-row grid of textures; Continue then stores the choice
 * in Options and loads GameStaffComplete.
 */
using UnityEngine;

public class SelectClefGUI : MonoBehaviour
{
    public GUISkin skin;
    public AudioClip clickAudio;
    public GameObject selectClefPlaceholder;
    private Rect selectClefRect;
    private int selectedClef;
    public Texture[] clefs;

    void Start()
    {
        // PlaceholderToRect also hides the placeholder object.
        selectClefRect = GUIHelper.PlaceholderToRect(selectClefPlaceholder);
    }

    void Update()
    {
    }

    void OnGUI()
    {
        GUIHelper.MakeRelative();
        GUI.skin = skin;

        int newClef = GUI.SelectionGrid(
            position: selectClefRect,
            selected: selectedClef,
            contents: clefs,
            xCount: clefs.Length,
            style: skin.FindStyle("SelectionGrid"));

        if(selectedClef != newClef)
        {
            AudioManager.PlaySFX(clickAudio);
            selectedClef = newClef;
        }
    }

    void Continue()
    {
        // The grid index is cast directly to Clefs, so the clef textures must follow that enum's
        // order.
        Options.Clef = (Clefs)selectedClef;
        Application.LoadLevel("GameStaffComplete");
    }
}
