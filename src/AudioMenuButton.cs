/*
 * Toggles the menu music between muted and playing, always with the single menu clip, while
 * remembering which BGSOptions value to restore on unmute. It writes CURRENT_BGS just like the
 * in-game audio button, so muting here also mutes the in-game choice, and unmuting writes the
 * remembered value back.
 */
using UnityEngine;

public class AudioMenuButton : MonoBehaviour {

    private string[] bgMusics = { "menu" };

    private BGSOptions state;
    private BGSOptions selectedMusic;

    // Use this for initialization
    void Start()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
        AudioManager.SetBGSVolume(1);
        selectedMusic = (BGSOptions)Profile.GetInt(ProfileStrings.CURRENT_BGS, -1);
        SetState(selectedMusic);
        // A stored Mute leaves nothing to restore, so the unmute target falls back to BGS1.
        if (selectedMusic == BGSOptions.Mute)
        {
            selectedMusic = BGSOptions.BGS1;
        }
    }

    private void SetState(BGSOptions newState)
    {
        state = newState;
        switch (state)
        {
            case BGSOptions.Mute:
                AudioManager.MuteBGS();
                break;
            default:
                AudioManager.PlayBGS(bgMusics[0],false,true);
                AudioManager.Unmute();
                break;
        }
        Profile.SetInt(ProfileStrings.CURRENT_BGS, (int)state);
    }

    public Renderer icon;
    public Texture[] icons;

    void Update()
    {
        if (state == BGSOptions.Mute)
        {
            icon.material.mainTexture = icons[1];
        }
        else
        {
            icon.material.mainTexture = icons[0];
        }
    }

    private void OnTap()
    {
        if (state == BGSOptions.Mute)
        {
            SetState(selectedMusic);
        }
        else
        {
            SetState(BGSOptions.Mute);
        }
    }
}
