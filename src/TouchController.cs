/*
 * A MonoBehaviour reached through static methods, either found in the scene or created on first
 * use. Each LateUpdate turns mouse input on non-mobile platforms, or each touch on iPhone and
 * Android, into events of finger id, position, delta and phase. Each event goes to the registered
 * TouchProcessor instances in priority-list order until one of them calls Block. Processors are
 * registered by type, with one instance per type. IgnoreTouchsUntilNextFrame drops the next
 * dispatch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TouchController : MonoBehaviour
{
	private const string defaultName = "TouchController";
	
	private static TouchController _instance = null;
	private static TouchController instance
	{
		get
		{
			if(_instance == null)
			{
				// First looks for an existing component in the scene, and otherwise creates a
				// holder object named defaultName.
				_instance = FindObjectOfType(typeof(TouchController)) as TouchController;
				if(_instance == null)
				{
					GameObject holder = new GameObject();
					holder.name = defaultName;
					_instance = holder.AddComponent<TouchController>();
				}
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Stores the last position of each touch finger so the delta can be computed. Entries are
	/// removed when a touch ends or is canceled.
	/// </summary>
	private Dictionary<int, Vector2> positions = new Dictionary<int, Vector2>();
	
	private Vector2 mouseDeltaPosition = new Vector2();
	private Vector2 mousePosition = new Vector2();
	private TouchPhase mousePhase = TouchPhase.Ended;
	private bool processBlocked = false;
	/// <summary>
	/// A one-shot flag, cleared by the first LateUpdate that sees it.
	/// </summary>
	private bool ignoreTouchsUntilNextFrame = false;
	
	private PriorityList<TouchProcessor> touchProcessors = new PriorityList<TouchProcessor>();
	private Dictionary<Type, TouchProcessor> mapProcessors = new Dictionary<Type, TouchProcessor>();
	
	/// <summary>
	/// Mouse events are reported under this finger id.
	/// </summary>
	private int mouseID = -1;
	
	void Start()
	{
		Input.multiTouchEnabled = true;
	}
	
	void LateUpdate()
	{
		// While time is paused, every frame is skipped.
		if(Time.timeScale <= 0)
		{
			this.ignoreTouchsUntilNextFrame = true;
		}
		
		if(this.ignoreTouchsUntilNextFrame)
		{
			this.ignoreTouchsUntilNextFrame = false;
			return;
		}
		
		Vector2 position;
		Vector2 deltaPosition;
		TouchPhase phase;
		
		int fingerID;
		if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			// The delta is measured from last frame's mouse position. The first frame measures
			// from (0,0).
			this.mouseDeltaPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y) - this.mousePosition;
			this.mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			fingerID = this.mouseID;
			// Button down gives Began, release gives Ended, held gives Stationary or Moved
			// depending on the delta, and otherwise Canceled. So every frame with the button up
			// sends a Canceled event.
			if(Input.GetMouseButtonDown(0)) {
				this.mousePhase = TouchPhase.Began;
			} else if(Input.GetMouseButtonUp(0)) {
				this.mousePhase = TouchPhase.Ended;
			} else if(Input.GetMouseButton(0)) {
				if(this.mouseDeltaPosition == Vector2.zero) {
					this.mousePhase = TouchPhase.Stationary;
				} else {
					this.mousePhase = TouchPhase.Moved;
				}
			} else {
				this.mousePhase = TouchPhase.Canceled;
			}
				
			position = this.mousePosition;
			deltaPosition = this.mouseDeltaPosition;
			phase = this.mousePhase;
			// Block is reset before each event, so it stops only the remaining processors for that
			// one event. ProcessTouch's return value does not stop dispatch.
			this.processBlocked = false;
			for(int i = 0; i < this.touchProcessors.Count; i++) {
				this.touchProcessors[i].ProcessTouch(fingerID, position, deltaPosition, phase);
				if(this.processBlocked) {
					break;
				}
			}
		} else {
			for(int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				fingerID = touch.fingerId;		
			
				phase = touch.phase;
				position = touch.position;
				if(this.positions.ContainsKey(fingerID)) {
					deltaPosition = touch.position - this.positions[fingerID];
				} else {
					// A finger seen for the first time gets a zero delta. The stored entry is
					// overwritten with its position just below unless the touch already ended.
					deltaPosition = Vector2.zero;
					this.positions.Add(fingerID, deltaPosition);
				}
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					this.positions.Remove(fingerID);
				} else {
					this.positions[fingerID] = position;
				}
				
				this.processBlocked = false;
				for(int p = 0; p < this.touchProcessors.Count; p++) {
					this.touchProcessors[p].ProcessTouch(fingerID, position, deltaPosition, phase);
					if(this.processBlocked) {
						break;
					}
				}
			}
		}
	}
	
	// STATIC METHODS
	
	public static void AddTouchProcessor(int priority, Type type) {
		if(HasTouchProcessor(type)) {
			return;
		}
		
		if(!type.IsSubclassOf(typeof(TouchProcessor))) {
			Debug.Log("TouchController::Error registering processor: " + type.Name + " is not a Subclass of TouchProcessor");
			return;
		}
		
		// Activator requires a parameterless constructor. The single instance is kept in the map
		// for lookup and removal, and in the priority list for dispatch order.
		instance.mapProcessors.Add(type, (TouchProcessor) Activator.CreateInstance(type));
		instance.touchProcessors.Add(priority, instance.mapProcessors[type]);
	}
	
	public static void AddTouchProcessor(Type type) {
		// Registers with a middle priority of int.MaxValue / 2.
		AddTouchProcessor(int.MaxValue / 2, type);
	}
	
	public static bool HasTouchProcessor(Type type) {
		return instance.mapProcessors.ContainsKey(type);
	}
	
	public static void RemoveTouchProcessor(Type type) {
		if(!HasTouchProcessor(type)) {
			return;
		}
		
		instance.touchProcessors.Remove(instance.mapProcessors[type]);
		instance.mapProcessors.Remove(type);
	}
	
	/// <summary>
	/// Meant to be called from inside ProcessTouch to stop the rest of the processors for the
	/// current event.
	/// </summary>
	public static void Block() {
		instance.processBlocked = true;
	}
	
	public static void IgnoreTouchsUntilNextFrame() {
		instance.ignoreTouchsUntilNextFrame = true;
	}
	
}
