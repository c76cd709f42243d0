/*
 * Registers the BackGroundBlocking processor with the TouchController when the object starts.
 */
using UnityEngine;

public class BlockButton : MonoBehaviour
{
    void Start()
    {
        TouchController.AddTouchProcessor(typeof(BackGroundBlocking));
    }
}
