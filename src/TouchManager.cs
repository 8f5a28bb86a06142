/*
 * Each frame rebuilds a fixed array of up to five touch records from fingers on Android and
 * iPhone, or from the left mouse button elsewhere, and publishes them through static fields for
 * other scripts. Process runs its steps in a set order: position, smoothed velocity and phase come
 * first, then click, delta, swipe direction and last position, so some steps see values left from
 * the previous frame. Slot 0 is also copied into myTouch at the end.
 */
using UnityEngine;

public class TouchManager : MonoBehaviour {

    /// <summary>
    /// NONE marks a slot with no active touch this frame.
    /// </summary>
    public enum MyTouchPhase
    {// this is my version of UnityEngine.TouchPhase
        NONE,
       
        BEGAN,//same as Unity
        ENDED,//same as Unity
        MOVED,//same as Unity

        CANCELED,//same as Unity
       

        STATIONARY //same as Unity
    }
    public enum SwipeDirection { NONE, UP, DOWN, LEFT, RIGHT };

    /// <summary>
    /// Per-slot state kept across frames; being a struct, each step writes through touches[i]
    /// rather than through a copy.
    /// </summary>
    public struct MyTouch
    { //this is like UnityEngine.Touch          
        public Vector3 touchPosition;
        public Vector3 deltaTouchPosition;
        /// <summary>
        /// Running average that DefineSwipeVelocity updates and then copies into screenVelocity.
        /// </summary>
        public float lastScreenVelocity;
        public float screenVelocity;
        /// <summary>
        /// Last non-NONE swipe direction of the current touch, cleared when a new touch begins.
        /// </summary>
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
    /// <summary>
    /// A value copy of slot 0 taken at the end of each Process, so later writes to touches don't
    /// reach it.
    /// </summary>
    public static MyTouch myTouch;
    /// <summary>
    /// Null until Start allocates maxTouch slots; slots follow Input.touches order, not finger ID.
    /// </summary>
    public static MyTouch[]touches;
    /// <summary>
    /// Clamped to maxTouch so loops over touches never index past the array.
    /// </summary>
    public static int touchCount;// basically touches.Length
    /// <summary>
    /// Start overrides this to 30 pixels.
    /// </summary>
    private float clickZone=20;
    private int maxTouch=5;


    void Start()
    {
        clickZone = 30;
        touches = new MyTouch[maxTouch];
    }

    void Update()
    {
        Process();

    }

    void Process()
    {

      

        // Must run first because every later step loops up to touchCount.
        DefineTouchCount();
        DefineFingerID();
        DefineTouchPosition();
        // Runs before DefineDeltaPosition, so velocity uses the delta left from the previous
        // frame.
        DefineSwipeVelocity();
      
        // Needs this frame's positions, since a touch that begins copies its current position into
        // start and last position.
        DefineTouchPhase();


        DefineClicked();

        // On a BEGAN frame lastTouchPosition already equals touchPosition, so the delta is zero.
        DefineDeltaPosition();

        DefineSwipeDirection();
        DefineLastSwipeDirection();
        // Must follow the delta and swipe steps so next frame's delta is measured from this
        // frame's position.
        DefineLastPostion();







        DefineMyTouch();

    }

    void DefineTouchCount()
    {
     
        if (Application.platform == RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer)
        {
            
            touchCount = Input.touchCount;//number of fingers. use Input.GetTouch
            // Fingers beyond maxTouch are ignored, since touches has only that many slots.
            if (touchCount > maxTouch)
            {
                touchCount = maxTouch;
            }
          
           

        }
        else
        {
            // Counting the release frame keeps slot 0 live so it can be marked ENDED and tested
            // for a click.
            if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
            {
                touchCount = 1;
            }
            else
            {
                touchCount = 0;
            }
        
        }//touchcount
    }

   

    void DefineDeltaPosition()
    {
        

        for (int i = 0; i < touchCount; i++)
        {
            // Ended, canceled and empty slots keep their old delta.
            if (touches[i].touchPhase != MyTouchPhase.ENDED && touches[i].touchPhase != MyTouchPhase.CANCELED &&touches[i].touchPhase!=MyTouchPhase.NONE)
            {
                // Example: at (120,80) after (100,80) the delta is (20,0,0).
                touches[i].deltaTouchPosition = touches[i].touchPosition - touches[i].lastTouchPosition;//same as Unity;
               
            }
        }//for

        

    }
    void DefineLastPostion()
    {

        for (int i = 0; i < touchCount; i++)
        {

            touches[i].lastTouchPosition = touches[i].touchPosition;

        }//for
    }

    void DefineTouchPosition()
    {

        if (touchCount > 0)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                for (int i = 0; i < touchCount; i++)
                {

                    touches[i].touchPosition = Input.touches[i].position;

                }

            }
            else
            {
                // Mouse input only ever fills slot 0.
                touches[0].touchPosition = Input.mousePosition;
            }
        }//touchCount
       
        

    }//define TouchPosition

    void DefineSwipeDirection()
    {
        for (int i = 0; i < touchCount; i++)
        {
            float a = touches[i].deltaTouchPosition.x;
            float b = touches[i].deltaTouchPosition.y;

            // The dominant axis wins only when strictly larger: delta (5,-3) gives RIGHT, while
            // (3,3) or a zero delta gives NONE.
            if (a > 0f && a > Mathf.Abs(b))
            {
                touches[i].currentSwipeDirection = SwipeDirection.RIGHT;
            }//a>0
            else if (a < 0f && Mathf.Abs(a) > Mathf.Abs(b))
            {
                touches[i].currentSwipeDirection = SwipeDirection.LEFT;
            }//a<0
            else if (b > 0f && b > Mathf.Abs(a))
            {
                touches[i].currentSwipeDirection = SwipeDirection.UP;
            }//b>0
            else if (b < 0f && Mathf.Abs(b) > Mathf.Abs(a))
            {
                touches[i].currentSwipeDirection = SwipeDirection.DOWN;
            }//b<0
            else
            {
                 
                  touches[i].currentSwipeDirection = SwipeDirection.NONE;
            }
        }//for
        // Unused slots are set to NONE so directions from a lifted finger don't linger.
        for (int i = touchCount; i < maxTouch; i++)
        {
            touches[i].currentSwipeDirection =SwipeDirection.NONE;
        }
    }//define SwipeDirection

    void DefineLastSwipeDirection()
    {

        for (int i = 0; i < touchCount; i++)
        {
            // Skipping NONE keeps the last real direction through pauses within the same touch.
            if (touches[i].currentSwipeDirection != SwipeDirection.NONE)
            {
                touches[i].lastSwipeDirection= touches[i].currentSwipeDirection;
            }
        }
    }
    void DefineClicked()
    {

        for (int i = 0; i < touchCount; i++)
        {//this works like OnMouseDown

            if (touches[i].touchPhase == MyTouchPhase.ENDED || touches[i].touchPhase == MyTouchPhase.CANCELED)
            {
                // With clickZone at 30, start (100,100) and end (110,120) are about 22.4 apart, so
                // this counts as a click.
                if (Vector3.Distance(touches[i].startTouchPosition, touches[i].endTouchPosition) < clickZone)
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
                // A click lasts only the frame the touch ends; every other phase clears it.
                touches[i].clickedPosition = Vector3.zero;
                touches[i].clicked = false;
            }

        }//for 
       
        

    }//clicked
    void DefineTouchPhase()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {

            // Every slot is cleared first, so slots beyond touchCount don't keep a phase from
            // earlier frames.
            for (int i = 0; i < maxTouch; i++)
            {
                touches[i].touchPhase = MyTouchPhase.NONE;

            }
            for (int i = 0; i < touchCount; i++)
            {
                switch (Input.touches[i].phase)
                {
                    case TouchPhase.Began:
                        // Setting last to current makes this frame's delta zero, so a new touch
                        // inherits no movement from the previous one.
                        touches[i].lastTouchPosition =touches[i].touchPosition;
                        touches[i].deltaTouchPosition = Vector3.zero;
                        touches[i].lastSwipeDirection = SwipeDirection.NONE;
                        touches[i].startTouchPosition = touches[i].touchPosition;
                        touches[i].lastScreenVelocity = 0;
                        touches[i].touchPhase = MyTouchPhase.BEGAN;
                        break;
                    case TouchPhase.Canceled:
                        // Ended and canceled both record the end position that DefineClicked
                        // compares with the start.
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
              
            }//for
        }
        else
        {

            if (Input.GetMouseButtonDown(0))
            {
                touches[0].lastTouchPosition = touches[0].touchPosition;
                touches[0].deltaTouchPosition = Vector3.zero;
                touches[0].lastSwipeDirection = SwipeDirection.NONE;
                touches[0].startTouchPosition = touches[0].touchPosition;
                touches[0].lastScreenVelocity = 0;
                touches[0].touchPhase = MyTouchPhase.BEGAN;

            }//Input.GetMouseButtonDown(0)

            else if (Input.GetMouseButton(0))
            {

                // The mouse has no moved phase of its own, so the previous frame's delta decides
                // between MOVED and STATIONARY.
                if (touches[0].deltaTouchPosition != Vector3.zero)
                {
                    touches[0].touchPhase = MyTouchPhase.MOVED;
                }
                else
                {
                    touches[0].touchPhase = MyTouchPhase.STATIONARY;
                }
            }//Input.GetMouseButton(0)
            else if (Input.GetMouseButtonUp(0))
            {

                touches[0].endTouchPosition =Input.mousePosition;
                touches[0].touchPhase = MyTouchPhase.ENDED;
            }//Input.GetMouseButtonUp(0)
            else
            {
                // With no button activity touchCount is 0, so only slot 0's phase needs clearing.
                touches[0].touchPhase = MyTouchPhase.NONE;

            }//no input
           


         }
    



    }

    void DefineSwipeVelocity()
    {


        if (touchCount > 0)
        {
            for (int i = 0; i < touchCount; i++)
            {
                // Example: a 10-pixel delta over 0.02 s is 500 per second; from a previous 0 the
                // smoothed value becomes 250.
                float temVelocity = touches[i].deltaTouchPosition.magnitude / Time.deltaTime;//total change distance per sec
                // Each frame halves the old value and adds half the new one, damping single-frame
                // spikes.
                touches[i].lastScreenVelocity = touches[i].lastScreenVelocity * 0.5f + temVelocity * .5f;
                touches[i].screenVelocity = touches[i].lastScreenVelocity;


            }//for


        }//touchCount
    }
    void DefineFingerID()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            for (int i = 0; i < touchCount; i++)
            {
                // fingerID is what identifies a finger across frames, since slot index follows
                // Input.touches order.
                touches[i].fingerID = Input.touches[i].fingerId;
            }//for
        }//Application.platform
        else
        {//mouse or editor

            if (touchCount >0)
            {
                // The mouse slot reports 1 while active and 0 otherwise.
                touches[0].fingerID = 1;

            }
            else
            {
                touches[0].fingerID = 0;
            }
        }
      
    }
    void DefineMyTouch()
    {
        myTouch = touches[0];
    }
   



	
}
