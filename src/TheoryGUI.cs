/*
 * Shows a theory passage from Resources one text line at a time, with markup for titles, images
 * and images that play a sound. On desktop and editor platforms the layout scroll view scrolls
 * itself. On other platforms Update turns pointer drags into a damped scroll velocity, and OnGUI
 * only draws at that position. The content height used to clamp scrolling is summed during the
 * first repaint.
 */
using UnityEngine;

public class TheoryGUI : MonoBehaviour
{
    private const string THEORY_FOLDER = "Theory/";
    public GUISkin skin;
    public GameObject contentPlaceholder;
    private Vector2 scrollPosition = Vector2.zero;
    private Rect contentRect;
    private string[] content;
    private float scrollDamping = 0.7f;
    private float dampingThreshold = 1.0f;
    private float currentVelocity;
    private float lastMouseY;
    private bool heightCalculated = false;
    private float height = 0f;
    /// <summary>
    /// Platforms where GUILayout's own scroll view handles input; any other platform uses the drag
    /// scrolling in Update.
    /// </summary>
    private RuntimePlatform[] noScrollPlatform =
    {
        RuntimePlatform.LinuxPlayer,
        RuntimePlatform.OSXDashboardPlayer,
        RuntimePlatform.OSXEditor,
        RuntimePlatform.OSXPlayer,
        RuntimePlatform.OSXWebPlayer,
        RuntimePlatform.WindowsEditor,
        RuntimePlatform.WindowsPlayer,
        RuntimePlatform.WindowsWebPlayer
    };
    private System.Collections.Generic.List<RuntimePlatform> noScrollPlatformList;

    void Start()
    {
        noScrollPlatformList = new System.Collections.Generic.List<RuntimePlatform>(noScrollPlatform);

        contentRect = GUIHelper.PlaceholderToRect(contentPlaceholder);
        TextAsset passage = Resources.Load(THEORY_FOLDER + Options.TheoryFile) as TextAsset;
        content = passage.text.Split('\n');
        lastMouseY = Input.mousePosition.y;
    }

    void Update()
    {
        if(noScrollPlatformList.Contains(Application.platform))
            return;

        if(Input.GetMouseButton(0))
            currentVelocity = -(lastMouseY - Input.mousePosition.y) * GUIHelper.GetSize().y/Screen.height;

        // Updated every frame, held or not, so each delta covers exactly one frame.
        lastMouseY = Input.mousePosition.y;

        // Coasting is skipped on the press frame; while the pointer is held, the freshly measured
        // velocity is still damped once before it is applied.
        if(!Input.GetMouseButtonDown(0) && currentVelocity != 0)
        {
            // Starting from 15, the steps are 10.5, 7.35, 5.145 and so on, and motion stops once
            // the velocity falls below dampingThreshold, 1.
            currentVelocity *= scrollDamping;
            scrollPosition.y += currentVelocity;

            if(Mathf.Abs(currentVelocity) < dampingThreshold)
                currentVelocity = 0;

            if(scrollPosition.y < 0)
            {
                scrollPosition.y = 0;
                currentVelocity = 0;
            }

            // Clamps at the bottom, where height is the total content height measured in OnGUI.
            if(scrollPosition.y > height - contentRect.height)
            {
                scrollPosition.y = height - contentRect.height;
                currentVelocity = 0;
            }
        }
    }

    void OnGUI()
    {
        GUIHelper.MakeRelative();
        GUI.skin = skin;

        GUI.BeginGroup(contentRect);

        // Only these platforms use the returned position; elsewhere it is discarded so that Update
        // alone drives scrolling.
        if(noScrollPlatformList.Contains(Application.platform))
            scrollPosition = GUILayout.BeginScrollView(
                scrollPosition,
                GUILayout.Width(contentRect.width),
                GUILayout.Height(contentRect.height));
        else
            GUILayout.BeginScrollView(
                scrollPosition,
                GUILayout.Width(contentRect.width),
                GUILayout.Height(contentRect.height));
        

        GUILayout.BeginVertical();
        foreach(string text in content)
        {
            GUIStyle labelStyle = skin.label;
            // Lines take the form prefix:value. Prefixes 1 and 2 pick the title1 and title2
            // styles, and image shows a texture. imagesound expects a third field naming a clip
            // that plays when the image is clicked. Any other line is drawn as a plain label.
            string[] passedValues = text.Split(':');
            string display = text;
            string display2 = string.Empty;

            if(passedValues.Length > 1)
            {
                switch(passedValues[0])
                {
                    case "1":
                        labelStyle = skin.GetStyle("title1");
                        display = passedValues[1];
                        break;
                    case "2":
                        labelStyle = skin.GetStyle("title2");
                        display = passedValues[1];
                        break;
                    case "image":
                        display = passedValues[1];
                        break;
                    case "imagesound":
                        display = passedValues[1];
                        display2 = passedValues[2];
                        break;
                }
            }

            if(passedValues[0] == "imagesound")
            {
                if(GUILayout.Button(Resources.Load(THEORY_FOLDER + display) as Texture, skin.box))
                {
                    AudioManager.PlaySFX(Resources.Load(THEORY_FOLDER + display2) as AudioClip);
                }
            }
            else if(passedValues[0] == "image")
            {
                GUILayout.Box(Resources.Load(THEORY_FOLDER + display) as Texture);
            }
            else
            {
                GUILayout.Label(display, labelStyle);
            }

            // Height is summed only on the first Repaint, when GetLastRect holds real sizes, and
            // the label's bottom margin is added for each line.
            if(Event.current.type == EventType.Repaint && !heightCalculated)
            {
                height += GUILayoutUtility.GetLastRect().height + skin.label.margin.bottom;
            }
        }
        if(!heightCalculated && Event.current.type == EventType.Repaint)
        {
            heightCalculated = true;
        }
        GUILayout.EndVertical();

        GUILayout.EndScrollView();
        GUI.EndGroup();
    }

    void ScrollMovement()
    {
    }
}
