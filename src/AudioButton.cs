/*
 * Cycles the in-game background music through the BGSOptions values on each tap, shows the
 * matching icon, and stores the choice in the profile under CURRENT_BGS, a key the menu audio
 * button also reads and writes.
 */
using UnityEngine;

public class AudioButton : MonoBehaviour {

    private string[] bgMusics = { "bg1", "bg2", "bg3", "bg4" };

    private BGSOptions state;

    // Use this for initialization
    void Start()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
        AudioManager.SetBGSVolume(0.2f);
        // With no stored entry, -1 comes back and the field's default, the enum's zero value, is
        // applied.
        var bgs = Profile.GetInt(ProfileStrings.CURRENT_BGS, -1);
        if (bgs < 0)
        {
            SetState(state);
        }
        else
        {
            SetState((BGSOptions)bgs);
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
                AudioManager.PlayBGS(bgMusics[(int)state]);
                AudioManager.Unmute();
                break;
        }
        Profile.SetInt(ProfileStrings.CURRENT_BGS, (int)state);
    }

    public Renderer icon;
    public Texture[] icons;

    void Update()
    {
        icon.material.mainTexture = icons[(int)state];
    }

    private void OnTap()
    {
        // The modulo by the enum's name count wraps past the last value back to zero; with five
        // names, 4 becomes 0.
        SetState((BGSOptions)(((int)(++state)) % System.Enum.GetNames(typeof(BGSOptions)).Length));
    }
}
