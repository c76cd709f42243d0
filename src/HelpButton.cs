/*
 * Help overlay that captures its balloon placeholders once, hides the 3D overlay, and draws the
 * same content with immediate-mode GUI while open. It opens by itself on the first visit to a
 * scene, keyed by scene name, and pauses the game with time scale 0 until the next mouse press.
 * While open it makes the TouchController ignore touches each frame; IsVisible lags visible by one
 * Update, so it still reports true on the frame the overlay closes.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour
{
    public GameObject overlay;
    public GUISkin skin;
    public bool showOnStart;

    private bool wasvisible;
    private bool visible;
    private bool justShown;
    private Texture bg;
    private Rect[] balloonsRects;
    private Texture[] balloonsTextures;
    private Rect[] balloonsTextRects;
    private string[] balloonsTexts;

    void Start()
    {
        TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
        var balloons = overlay.GetComponentsInChildren<HelpBalloon>();
        balloonsRects = new Rect[balloons.Length];
        balloonsTextures = new Texture[balloons.Length];
        balloonsTextRects = new Rect[balloons.Length];
        balloonsTexts = new string[balloons.Length];
        for (int i = 0; i < balloons.Length; i++)
        {
            var balloon = balloons[i];
            balloonsTexts[i] = balloon.text;
            balloonsTextRects[i] = GUIHelper.PlaceholderToRect(balloon.textArea);
            balloonsTextures[i] = balloon.renderer.material.mainTexture;
            balloonsRects[i] = GUIHelper.PlaceholderToRect(balloon.gameObject);
        }
        bg = overlay.transform.FindChild("BG").renderer.material.mainTexture;
        // The overlay objects only supply rects and textures; OnGUI draws their content, so the
        // objects stay inactive.
        overlay.SetActiveRecursively(false);
        string helpString = Application.loadedLevelName;
        // The grand staff scene shares the staff's help flag, and the staff flag is split by game
        // mode, giving keys such as GameStaffPracticeHelp.
        if (helpString == "GameGrandStaff")
        {
            helpString = "GameStaff";
        }
        if (helpString == "GameStaff")
        {
            helpString += Options.Mode.ToString();
        }
        if (showOnStart || Profile.GetBool(helpString + "Help", true))
        {
            OnTap();
        }
        // Cleared after the check, so the automatic showing happens only on the first visit.
        Profile.SetBool(helpString + "Help", false);
    }

    void Update()
    {
        if (visible != wasvisible)
        {
            wasvisible = visible;
        }
        if (visible)
        {
            TouchController.IgnoreTouchsUntilNextFrame();
        }
        if (justShown)
        {
            justShown = false;
            return;
        }
        if (visible && Input.GetMouseButtonDown(0))
        {
            visible = false;
            Time.timeScale = 1;
        }
    }

    private void OnTap()
    {
        justShown = true;
        Time.timeScale = 0;
        visible = true;
    }

    private void OnGUI()
    {
        GUI.skin = skin;
        GUIHelper.MakeRelative();
        if (visible)
        {
            GUI.depth = 0;
            var color = GUI.color;
            var tempColor = GUI.color;
            tempColor.a = 0;
            GUI.color = tempColor;
            // Alpha 0 makes this fullscreen button invisible; the backdrop then draws at 0.7
            // alpha, and the original color is restored before the balloons.
            GUI.Button(GUIHelper.GetFullscreenRect(), string.Empty);
            tempColor.a = .7f;
            GUI.color = tempColor;
            GUI.DrawTexture(GUIHelper.GetFullscreenRect(), bg);
            GUI.color = color;
            for (int i = 0; i < balloonsRects.Length; i++)
            {
                GUI.DrawTexture(balloonsRects[i], balloonsTextures[i]);
                GUI.TextArea(balloonsTextRects[i], balloonsTexts[i]);
            }
        }
    }

    public bool IsVisible()
    {
        return wasvisible;
    }
}
