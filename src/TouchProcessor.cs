/*
 * The base class for touch handlers. TouchController creates subclasses by type and calls
 * ProcessTouch for each touch event.
 */
using UnityEngine;

public abstract class TouchProcessor {
	public abstract bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase);
}
