/*
 * Touch processor that calls TouchController.Block for every touch it gets and returns true.
 */
using UnityEngine;

public class BackGroundBlocking : TouchProcessor
{

    public override bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
    {
        TouchController.Block();
        return true;
    }
}
