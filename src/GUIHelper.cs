/*
 * Scales IMGUI drawing from a 960×640 reference layout to the real screen, using the height ratio
 * alone so widths stretch or shrink with the aspect ratio. Callers apply MakeRelative to the GUI
 * matrix and then work in reference units, which is what the rect helpers return.
 */
using UnityEngine;

public class GUIHelper
{
    private static Vector2 referenceSize = new Vector2(960, 640);
    public static void MakeRelative()
    {
        // Example: a 720-pixel-tall screen gives scale 1.125, so a 100-unit button is drawn 112.5
        // pixels tall.
        float scale = Screen.height/referenceSize.y;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale, scale, 1f));
    }

    public static Vector2 GetSize()
    {
        return referenceSize;
    }

    public static Rect GetFullscreenRect()
    {
        float scale = Screen.height/referenceSize.y;
        // Gives the screen in reference units: 1280×720 at scale 1.125 gives a width of about
        // 1137.8 and a height of 640.
        return new Rect(0, 0, Screen.width/scale, Screen.height/scale);
    }

    /// <summary>
    /// Treats relrect as fractions of the reference size: (0.5, 0.5, 0.25, 0.1) becomes (480, 320,
    /// 240, 64).
    /// </summary>
    public static Rect AbsRect(Rect relrect)
    {
        return new Rect
        {
            x = relrect.x * referenceSize.x,
            y = relrect.y * referenceSize.y,
            width = relrect.width * referenceSize.x,
            height = relrect.height * referenceSize.y
        };
    }

    public static Rect PlaceholderToRect(GameObject placeholder)
    {
        Bounds bounds = placeholder.renderer.bounds;

        /* hide placeholder */
        placeholder.SetActiveRecursively(false);

        /* convert coords system to one of my choosing */
        Vector3 point1 = Camera.main.WorldToScreenPoint(bounds.min);
        Vector3 point2 = Camera.main.WorldToScreenPoint(bounds.max);

        float minX = point1.x;
        // bounds.max projects to the top edge in screen space, where y grows upward; it is flipped
        // below because GUI rects measure y downward from the top.
        float minY = point2.y;

        float width = point2.x - minX;
        float height = minY - point1.y;
        minY = Screen.height - minY;

        float scale = Screen.height/referenceSize.y;

        /* make more suitable to my GUI */
        minX /= scale;
        // Dividing by the same scale as MakeRelative makes the rect line up with the placeholder
        // once that matrix is applied.
        minY /= scale;
        width /= scale;
        height /= scale;

        return new Rect(minX, minY, width, height);
    }
}
