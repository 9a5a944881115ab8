/*
 * Drives TouchManager through the SceneTest engine: each helper writes the fake Input state, steps
 * one 0.5-second frame and reads back the static results, TouchManager.myTouch for the mouse and
 * TouchManager.touches for fingers. The desktop test follows one press from BEGAN through MOVED
 * and ENDED to NONE, checking deltas, swipe directions, averaged speed and the tap rule. The phone
 * tests set Application.platform so the touch list is read instead, and check per-finger phases,
 * taps and which axis decides a swipe.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Phase = TouchManager.MyTouchPhase;
using Swipe = TouchManager.SwipeDirection;

/// <summary>
/// TouchManager turning the mouse (desktop) or the touches (phones) into its per-frame touch state.
/// </summary>
public class TouchManagerTests : SceneTest
{
	/// <summary>
	/// xUnit builds a new instance per test, so each test starts with a freshly loaded
	/// TouchManager.
	/// </summary>
	public TouchManagerTests()
	{
		Load<TouchManager>("Input");
	}

	static TouchManager.MyTouch Mouse(bool held, float x, float y)
	{
		Input.SetMouseButton(0, held);
		Input.mousePosition = new Vector3(x, y, 0f);
		// A 0.5 s step means a speed is a pixel delta times two.
		Engine.Step(0.5f);
		return TouchManager.myTouch;
	}

	static TouchManager.MyTouch[] Fingers(params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Step(0.5f);
		return TouchManager.touches;
	}

	static Touch Finger(int id, TouchPhase phase, float x, float y, float dx = 0f, float dy = 0f)
	{
		return new Touch { fingerId = id, phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) };
	}

	[Fact]
	public void MouseDragAndTapOnDesktop()
	{
		TouchManager.MyTouch touch = Mouse(true, 100f, 100f);
		// The first pressed frame reports zero delta and no direction even though the mouse was
		// placed at (100, 100).
		Assert.Equal((Phase.BEGAN, 1, 1), (touch.touchPhase, touch.fingerID, TouchManager.touchCount));
		Assert.Equal(new Vector3(100f, 100f, 0f), touch.touchPosition);
		Assert.Equal((Vector3.zero, Swipe.NONE, false), (touch.deltaTouchPosition, touch.currentSwipeDirection, touch.clicked));

		touch = Mouse(true, 130f, 140f);
		Assert.Equal(new Vector3(30f, 40f, 0f), touch.deltaTouchPosition);
		// The delta (30, 40) is mostly vertical, so the swipe is UP, and the first direction of a
		// press also becomes the last one.
		Assert.Equal((Swipe.UP, Swipe.UP), (touch.currentSwipeDirection, touch.lastSwipeDirection));
		// Speed is the previous frame's delta over deltaTime, averaged half and half: 100/s from 0.
		touch = Mouse(true, 160f, 180f);
		Assert.Equal((Phase.MOVED, 50f), (touch.touchPhase, touch.screenVelocity));
		// The previous frame's delta (30, 40) has length 50, so 100/s; averaged with the 50
		// already held it gives 75, while this frame's (100, 10) sets the direction RIGHT.
		touch = Mouse(true, 260f, 190f);
		Assert.Equal((Swipe.RIGHT, Swipe.RIGHT, 75f), (touch.currentSwipeDirection, touch.lastSwipeDirection, touch.screenVelocity));
		touch = Mouse(true, 260f, 190f);
		// Holding still clears the current direction but the last one is kept until a new press.
		Assert.Equal((Vector3.zero, Swipe.NONE, Swipe.RIGHT), (touch.deltaTouchPosition, touch.currentSwipeDirection, touch.lastSwipeDirection));

		// Released 160 and 90 pixels away from the press point, so no tap; the count still
		// includes the ending touch for this one frame.
		touch = Mouse(false, 260f, 190f);
		Assert.Equal((Phase.ENDED, false, 1), (touch.touchPhase, touch.clicked, TouchManager.touchCount));
		Assert.Equal(new Vector3(260f, 190f, 0f), touch.endTouchPosition);
		touch = Mouse(false, 260f, 190f);
		// One frame later the touch is reset to its empty state.
		Assert.Equal((Phase.NONE, 0, 0), (touch.touchPhase, touch.fingerID, TouchManager.touchCount));
		Assert.Equal(Vector3.zero, touch.touchPosition);

		// A new press forgets the last direction; a release 25 pixels away is still a tap.
		touch = Mouse(true, 10f, 10f);
		Assert.Equal((Phase.BEGAN, Swipe.NONE), (touch.touchPhase, touch.lastSwipeDirection));
		touch = Mouse(false, 35f, 10f);
		Assert.True(touch.clicked);
		Assert.Equal(new Vector3(35f, 10f, 0f), touch.clickedPosition);
		// The tap lasts one frame.
		Assert.False(Mouse(false, 35f, 10f).clicked);
	}

	[Fact]
	public void TouchesOnPhones()
	{
		Application.platform = RuntimePlatform.Android;
		TouchManager.MyTouch[] touches = Fingers(Finger(7, TouchPhase.Began, 50f, 50f), Finger(8, TouchPhase.Began, 300f, 300f));
		Assert.Equal(2, TouchManager.touchCount);
		// Touches keep the order of Input.touches, and myTouch follows the first of them.
		Assert.Equal((7, Phase.BEGAN), (touches[0].fingerID, touches[0].touchPhase));
		Assert.Equal((8, Phase.BEGAN), (touches[1].fingerID, touches[1].touchPhase));
		Assert.Equal(new Vector3(300f, 300f, 0f), touches[1].touchPosition);
		Assert.Equal(7, TouchManager.myTouch.fingerID);

		// Finger 7 reports the deltaPosition given, (10, 0), which makes a RIGHT swipe; the
		// stationary finger gets no direction.
		touches = Fingers(Finger(7, TouchPhase.Moved, 60f, 50f, 10f, 0f), Finger(8, TouchPhase.Stationary, 300f, 300f));
		Assert.Equal((Phase.MOVED, Swipe.RIGHT), (touches[0].touchPhase, touches[0].currentSwipeDirection));
		Assert.Equal(new Vector3(10f, 0f, 0f), touches[0].deltaTouchPosition);
		Assert.Equal((Phase.STATIONARY, Swipe.NONE), (touches[1].touchPhase, touches[1].currentSwipeDirection));

		// Ended 100 pixels from its start is no tap; cancelled 10 pixels from it is one.
		touches = Fingers(Finger(7, TouchPhase.Ended, 150f, 50f), Finger(8, TouchPhase.Canceled, 310f, 300f));
		Assert.Equal((Phase.ENDED, false), (touches[0].touchPhase, touches[0].clicked));
		Assert.Equal(new Vector3(150f, 50f, 0f), touches[0].endTouchPosition);
		Assert.Equal((Phase.CANCELED, true), (touches[1].touchPhase, touches[1].clicked));
		Assert.Equal(new Vector3(310f, 300f, 0f), touches[1].clickedPosition);

		// With no fingers left the two slots stay in the array, both set back to NONE.
		touches = Fingers();
		Assert.Equal((0, Phase.NONE, Phase.NONE), (TouchManager.touchCount, touches[0].touchPhase, touches[1].touchPhase));
	}

	[Fact]
	public void SwipeDirectionOnlyWhenOneAxisDominates()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		// One finger per row: the first four have one axis five times the other, the last has
		// equal magnitudes and so no direction.
		float[,] deltas = { { 5f, 1f }, { -5f, -1f }, { 1f, 5f }, { -1f, -5f }, { 3f, -3f } };
		TouchManager.MyTouch[] touches = Fingers(Enumerable.Range(0, 5).Select(i => Finger(i, TouchPhase.Moved, 0f, 0f, deltas[i, 0], deltas[i, 1])).ToArray());
		Assert.Equal(new[] { Swipe.RIGHT, Swipe.LEFT, Swipe.UP, Swipe.DOWN, Swipe.NONE }, touches.Select(t => t.currentSwipeDirection));
		// Input.touches is set on the type, so it is cleared here rather than left holding five
		// moving fingers.
		Input.touches = Array.Empty<Touch>();
	}
}
