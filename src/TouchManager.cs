/*
 * Each frame, turns touch input on iOS and Android, or left mouse button input elsewhere, into
 * MyTouch records in the static touches array, and copies slot 0 into myTouch. Process runs fixed
 * steps whose order matters: positions are read before velocity, phase and delta, swipe direction
 * uses the new delta, and the last position is saved only after delta so the next mouse delta
 * spans one frame. Slots are indexed by Input.touches order, not by finger ID.
 */
using UnityEngine;

public class TouchManager : MonoBehaviour
{
	/***
	Public variables
	***/
	public struct MyTouch
	{
		public Vector3 touchPosition;
		public Vector3 deltaTouchPosition;
		public float lastScreenVelocity;	//Velocity from the last game loop
		public float screenVelocity;		//Velocity in the current game loop
		public SwipeDirection lastSwipeDirection;
		public SwipeDirection currentSwipeDirection;
		public MyTouchPhase touchPhase;
		public bool clicked;
		public Vector3 clickedPosition;
		public int fingerID;
		public Vector3 startTouchPosition;
		public Vector3 endTouchPosition;
		public Vector3 lastTouchPosition;
	}
	public enum MyTouchPhase {NONE,BEGAN,ENDED,MOVED,CANCELED,STATIONARY};
  	public enum SwipeDirection { NONE, UP, DOWN, LEFT, RIGHT }
	public static MyTouch myTouch;
	public static MyTouch[] touches;
	public static int touchCount;


	// Count of allowed number of touches to track.
	private float clickZone = 20.0f;
	/// <summary>
	/// Size of touches; on mobile touchCount is capped to it, so a sixth finger is ignored.
	/// </summary>
	private int maxTouch = 5;

	/***
	Unity methods
	***/
	void Start()
	{
		// Replaces the field initializer, so a press counts as a click when it ends within 30
		// pixels of where it began.
		clickZone = 30.0f;
		touches = new MyTouch[maxTouch];
	}

	void Update()
	{
		Process();
	}

	/***
	Custom methods
	***/
	void Process()
	{
		DefineTouchCount();
		DefineFingerID();
		DefineTouchPosition();
		// Velocity runs before the phase and delta steps, so it uses the previous frame's delta;
		// on a BEGAN frame lastScreenVelocity is then reset to 0 while screenVelocity keeps the
		// smoothed value.
		DefineSwipeVelocity();
		DefineTouchPhase();
		DefineClicked();
		DefineDeltaPosition();
		DefineSwipeDirection();
		DefineLastSwipeDirection();
		// Must follow DefineDeltaPosition, otherwise the mouse delta would always be zero.
		DefineLastPostion();
		DefineMyTouch();
	}
	void DefineTouchCount()
	{
		//Touch count for multiple platforms
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			touchCount = Mathf.Min (Input.touchCount, maxTouch);
		}
		else if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
			touchCount = 1;
		else
			touchCount = 0;
	}
	void DefineTouchPosition()
	{
		//Initialize all touch position vector3
		for (int i=0;i<maxTouch;i++)
		{
			// Slots beyond touchCount get a zero position; their other fields are not cleared
			// here.
			touches[i].touchPosition = Vector3.zero;
		}

		//If screen is being touched
		if(touchCount > 0)
		{
			//Touch position for multiple platforms
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				for (int i = 0;i<touchCount;i++)
				{
					touches[i].touchPosition = Input.touches[i].position;
				}
			}
			else
			{
				touches[0].touchPosition = Input.mousePosition;
			}
		}
	}
	void DefineTouchPhase()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			//Initialize all touch phase
			for (int i=0;i<maxTouch;i++)
			{
				touches[i].touchPhase = MyTouchPhase.NONE;
			}

			for (int i=0;i<touchCount;i++)
			{
				switch(Input.touches[i].phase)
				{
				case TouchPhase.Began:
					touches[i].lastTouchPosition = touches[i].touchPosition;
					touches[i].deltaTouchPosition = Vector3.zero;
					touches[i].lastSwipeDirection = SwipeDirection.NONE;
					touches[i].startTouchPosition = touches[i].touchPosition;
					touches[i].lastScreenVelocity = 0;
					touches[i].touchPhase = MyTouchPhase.BEGAN;
					break;
				case TouchPhase.Canceled:
					touches[i].endTouchPosition = Input.touches[i].position;
					touches[i].touchPhase = MyTouchPhase.CANCELED;
					break;
				case TouchPhase.Ended:
					touches[i].endTouchPosition = Input.touches[i].position;
					touches[i].touchPhase = MyTouchPhase.ENDED;
					break;
				case TouchPhase.Moved:
					touches[i].touchPhase = MyTouchPhase.MOVED;
					break;
				case TouchPhase.Stationary:
					touches[i].touchPhase = MyTouchPhase.STATIONARY;
					break;
				default:
					touches[i].touchPhase = MyTouchPhase.NONE;
					break;
				}
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				touches[0].lastTouchPosition = touches[0].touchPosition;
				touches[0].deltaTouchPosition = Vector3.zero;
				touches[0].lastSwipeDirection = SwipeDirection.NONE;
				touches[0].startTouchPosition = touches[0].touchPosition;
				touches[0].lastScreenVelocity = 0;
				touches[0].touchPhase = MyTouchPhase.BEGAN;
			}
			else if(Input.GetMouseButton(0))
			{
				// This uses the delta from the previous frame, because this frame's delta is
				// computed later in Process.
				if(touches[0].deltaTouchPosition != Vector3.zero)
				{
					touches[0].touchPhase = MyTouchPhase.MOVED;
				}
				else
				{
					touches[0].touchPhase = MyTouchPhase.STATIONARY;
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				touches[0].endTouchPosition = Input.mousePosition;
				touches[0].touchPhase = MyTouchPhase.ENDED;
			}
			else
				touches[0].touchPhase = MyTouchPhase.NONE;
		}
	}

	void DefineSwipeVelocity()
	{
		//If screen is being touched
		if(touchCount > 0)
		{
			for (int i=0;i<touchCount;i++)
			{
				float tempScreenVelocity;

				tempScreenVelocity = touches[i].deltaTouchPosition.magnitude/Time.deltaTime;
				// Smoothing with factor 0.5: a previous value of 100 and a raw 5 pixels over 0.02
				// s (250) give 175.
				touches[i].lastScreenVelocity = (touches[i].lastScreenVelocity) * 0.5f + (tempScreenVelocity) * 0.5f;
				touches[i].screenVelocity = touches[i].lastScreenVelocity;
			}
		}
	}
	void DefineDeltaPosition()
	{
		//Difference of last frame and current frame touch position
		for (int i=0;i<touchCount;i++)
		{
			// Ended, canceled and idle slots keep their last delta, so the later swipe steps still
			// read it.
			if(touches[i].touchPhase != MyTouchPhase.ENDED && touches[i].touchPhase != MyTouchPhase.CANCELED && touches[i].touchPhase != MyTouchPhase.NONE)
			{
				if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
					touches[i].deltaTouchPosition = new Vector3(Input.touches[i].deltaPosition.x, Input.touches[i].deltaPosition.y, 0);
				else
					touches[i].deltaTouchPosition = touches[i].touchPosition - touches[i].lastTouchPosition;
			}
		}
	}
	void DefineLastPostion()
	{
		//Record last position
		for (int i=0;i<touchCount;i++)
		{
			touches[i].lastTouchPosition = touches[i].touchPosition;
		}
	}
	void DefineSwipeDirection()
	{
		//Compute the swipe direction
		for (int i=0;i<touchCount;i++)
		{
			float tX = touches[i].deltaTouchPosition.x;
			float tY = touches[i].deltaTouchPosition.y;

			// Strict comparisons mean an exact diagonal such as (3, 3) or (3, -3), or a zero
			// delta, gives NONE.
			if (tX > 0 && tX > Mathf.Abs(tY))
				touches[i].currentSwipeDirection = SwipeDirection.RIGHT;
			else if (tX < 0 && Mathf.Abs(tX) > Mathf.Abs(tY))
				touches[i].currentSwipeDirection = SwipeDirection.LEFT;
			else if (tY > 0 && tY > Mathf.Abs(tX))
				touches[i].currentSwipeDirection = SwipeDirection.UP;
			else if (tY < 0 && Mathf.Abs(tY) > Mathf.Abs(tX))
				touches[i].currentSwipeDirection = SwipeDirection.DOWN;
			else
				touches[i].currentSwipeDirection = SwipeDirection.NONE;
		}

		//Initialize current swipe direction
		for (int i=touchCount;i<maxTouch;i++)
		{
			touches[i].currentSwipeDirection = SwipeDirection.NONE;
		}
	}
	void DefineLastSwipeDirection()
	{
		//Save it to last variable if it has swipe direction
		for (int i=0;i<touchCount;i++)
		{
			// Keeps the most recent direction other than NONE, so a pause mid-drag does not erase
			// it; only BEGAN resets it.
			if (touches[i].currentSwipeDirection != SwipeDirection.NONE)
			{
				touches[i].lastSwipeDirection = touches[i].currentSwipeDirection;
			}
		}
	}
	void DefineClicked()
	{
		//Set clicked bool
		for (int i=0;i<maxTouch;i++)
		{
			if(touches[i].touchPhase == MyTouchPhase.ENDED || touches[i].touchPhase == MyTouchPhase.CANCELED)
			{
				// Canceled touches qualify too; a release 10 pixels from the start is a click, 40
				// is not.
				if( Vector3.Distance(touches[i].startTouchPosition, touches[i].endTouchPosition) < clickZone)
				{
					touches[i].clickedPosition = touches[i].endTouchPosition;
					touches[i].clicked = true;
				}
				else
				{
					touches[i].clickedPosition = Vector3.zero;
					touches[i].clicked = false;
				}
			}
			else
			{
				touches[i].clickedPosition = Vector3.zero;
				touches[i].clicked = false;
			}
		}
	}
	void DefineFingerID()
	{
		//Define finger ID
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			//Define finger ID
			for (int i=0;i<touchCount;i++)
			{
				touches[i].fingerID = Input.touches[i].fingerId;
			}
		}
		else
		{
			if(touchCount > 0)
				touches[0].fingerID = 1;
			else
				touches[0].fingerID = 0;
		}
	}
	void DefineMyTouch()
	{
		// MyTouch is a struct, so this is a copy and changes to myTouch do not reach touches[0].
		myTouch = touches[0];
	}
}
