/*
 * Lists saved profiles in a scrolling column. Each row has a name button that switches to that
 * profile and loads SelectExerciseMode. Each row also has an X button that switches to that
 * profile and loads DeleteProfileConfirm. Ids and names are read once at start as parallel arrays.
 */
using UnityEngine;

public class SwitchProfileGUI : MonoBehaviour
{
    public GUISkin skin;
    public AudioClip clickAudio;
    public GameObject listPlaceholder;
    private Rect listRect;
    public GameObject itemPlaceholder;
    private Rect itemRect;
    public GameObject deleteButtonPlaceholder;
    private Rect deleteButtonRect;
    private Vector2 listScroll = Vector3.zero;
    private int[] ids;
    private string[] names;


    void Start()
    {
        ids = Profile.IdsList;
        names = Profile.GetStringList("Name");
        listRect = GUIHelper.PlaceholderToRect(listPlaceholder);
        itemRect = GUIHelper.PlaceholderToRect(itemPlaceholder);
        deleteButtonRect = GUIHelper.PlaceholderToRect(deleteButtonPlaceholder);
    }

    void Update()
    {
    }

    void OnGUI()
    {
        GUI.skin = skin;

        GUIHelper.MakeRelative();

        /* draw a box */
        Rect box = listRect;
        // The frame grows by 10 units up and to the left and by 20 in height, but its width stays
        // that of the list.
        box.x -= 10;
        box.y -= 10;
        box.height += 20;
        GUI.Box(box, string.Empty);

        /* start scroll */
        Rect listArea = listRect;
        listArea.width = itemRect.width;
        // The content is at least as tall as the view, so it scrolls only when rows overflow: 8
        // names at 50 units give 400 against a 300-unit view.
        listArea.height = Mathf.Max(listArea.height, names.Length * itemRect.height);
        listScroll = GUI.BeginScrollView(listRect, listScroll, listArea, false, true);
        
        /* draw items */
        for(int i = 0; i < ids.Length; i++)
        {
            Rect rect = new Rect(itemRect.x, itemRect.y + i * itemRect.height,
                                              itemRect.width, itemRect.height);
            if(GUI.Button(rect, names[i]))
            {
                Profile.Switch(ids[i]);
                AudioManager.PlaySFX(clickAudio);
                Application.LoadLevel("SelectExerciseMode");
            }

            // Delete buttons stack by their own height, so rows line up with the names only when
            // both placeholders are equally tall.
            rect = new Rect(deleteButtonRect.x,
                            deleteButtonRect.y + i * deleteButtonRect.height,
                            deleteButtonRect.width,
                            deleteButtonRect.height);
            
            if(GUI.Button(rect, "X"))
            {
                Profile.Switch(ids[i]);
                AudioManager.PlaySFX(clickAudio);
                Application.LoadLevel("DeleteProfileConfirm");
            }
        }

        GUI.EndScrollView();
    }
}
