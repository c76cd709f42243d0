/*
 * Exercises TouchController's ordering of processors by priority, blocking, dropped touches and
 * reset on scene load, as well as ButtonTouchProcessor's enter, tap and exit messages and
 * PriorityList's ordering. The processors and Recorder all append to one static list, which each
 * test clears.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TouchTests : Harness
{
	/// <summary>
	/// Static so that processors registered by type can write to it. The constructor clears it
	/// before each test.
	/// </summary>
	static List<string> calls = new List<string>();

	class First : TouchProcessor
	{
		public override bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			if(phase == TouchPhase.Began) calls.Add("first");
			return false;
		}
	}

	class Second : TouchProcessor
	{
		public override bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			if(phase == TouchPhase.Began) calls.Add("second");
			return false;
		}
	}

	/// <summary>
	/// Calls Block and returns true; the test shows that processors with a higher priority number
	/// then get nothing.
	/// </summary>
	class Blocker : TouchProcessor
	{
		public override bool ProcessTouch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			if(phase == TouchPhase.Began) calls.Add("block");
			TouchController.Block();
			return true;
		}
	}

	class Recorder : MonoBehaviour
	{
		void OnTouchEnter() { calls.Add("enter " + name); }
		void OnTap() { calls.Add("tap " + name); }
		void OnTouchExit() { calls.Add("exit " + name); }
	}

	/// <summary>
	/// Builds a Button-layer object with a collider and a Recorder at the given x, and returns its
	/// screen point for sending touches.
	/// </summary>
	static Vector2 Target(string name, float x)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, -0.8f, -3);
		go.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		go.layer = LayerMask.NameToLayer("Button");
		go.AddComponent<Collider>();
		go.AddComponent<Recorder>();
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}

	/// <summary>
	/// Loading MainMenu gives each test a fresh controller with no processors.
	/// </summary>
	public TouchTests() { calls.Clear(); Start("MainMenu"); }

	[Fact]
	public void ProcessorsRunByPriorityATypeRegistersOnceAndBlockStopsTheRest()
	{
		// First is registered at 10 and again at 30. It runs once and before Second at 20, so the
		// first registration is kept.
		TouchController.AddTouchProcessor(20, typeof(Second));
		TouchController.AddTouchProcessor(10, typeof(First));
		TouchController.AddTouchProcessor(30, typeof(First));
		Player.Press(1, 1);
		Assert.Equal(new[] { "first", "second" }, calls);
		calls.Clear();
		// Priority 15 sits between First and Second, so First still runs and Second is blocked.
		TouchController.AddTouchProcessor(15, typeof(Blocker));
		Player.Press(1, 1);
		Assert.Equal(new[] { "first", "block" }, calls);
		TouchController.RemoveTouchProcessor(typeof(Blocker));
		calls.Clear();
		Player.Press(1, 1);
		Assert.Equal(new[] { "first", "second" }, calls);
	}

	[Fact]
	public void TouchesAreDroppedForOneFrameOnRequestAndWhileTimeStands()
	{
		TouchController.AddTouchProcessor(typeof(First));
		TouchController.IgnoreTouchsUntilNextFrame();
		Player.Press(1, 1);
		Assert.Empty(calls);
		// While timeScale is 0 touches are dropped; they reach processors again once it is 1.
		Time.timeScale = 0;
		Player.Press(1, 1);
		Assert.Empty(calls);
		Time.timeScale = 1;
		Player.Press(1, 1);
		Assert.Equal(new[] { "first" }, calls);
	}

	[Fact]
	public void ASceneLoadBringsANewControllerWithNoProcessors()
	{
		TouchController.AddTouchProcessor(typeof(First));
		Player.Load("MainMenu");
		Assert.False(TouchController.HasTouchProcessor(typeof(First)));
	}

	[Fact]
	public void ButtonProcessorSendsEnterAndTapThenExitOnLeavingMovingOnOrLifting()
	{
		// Began on A sends enter and tap. Moving to B exits A and enters B, and moving to empty
		// space exits B. Stationary over A enters A again, and Ended exits A without a second tap.
		Vector2 a = Target("A", -0.5f), b = Target("B", 0.5f);
		ButtonTouchProcessor buttons = new ButtonTouchProcessor();
		buttons.ProcessTouch(0, a, Vector2.zero, TouchPhase.Began);
		buttons.ProcessTouch(0, b, Vector2.zero, TouchPhase.Moved);
		buttons.ProcessTouch(0, new Vector2(1, 1), Vector2.zero, TouchPhase.Moved);
		buttons.ProcessTouch(0, a, Vector2.zero, TouchPhase.Stationary);
		buttons.ProcessTouch(0, a, Vector2.zero, TouchPhase.Ended);
		Assert.Equal(new[] { "enter A", "tap A", "exit A", "enter B", "exit B", "enter A", "exit A" }, calls);
	}

	[Fact]
	public void PriorityListKeepsItemsAscendingAndEqualPrioritiesInInsertionOrder()
	{
		// Equal priorities keep insertion order, so c follows b at 5. After b is removed, c sits
		// at index 1.
		PriorityList<string> list = new PriorityList<string>();
		list.Add(5, "b");
		list.Add(1, "a");
		list.Add(5, "c");
		list.Add(9, "d");
		list.Remove("b");
		Assert.Equal(new[] { "a", "c", "d" }, list.getItems());
		Assert.Equal(5, list.PriorityOf("c"));
		Assert.Equal(1, list.IndexOf("c"));
	}
}
