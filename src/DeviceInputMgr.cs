/*
 * Turns raw device input into callback events for shake, touch and swipe. Update runs on a lazily
 * created component that survives scene loads, and it calls acceleration detection and then touch
 * detection each frame. Shake detection keeps a low-pass average of the accelerometer and fires
 * when the current reading strays far enough from it. Touch detection keeps per-finger start
 * points in a dictionary. It fires touch-begin, swipe-tracking, swipe-complete (with one of eight
 * directions) and touch-end callbacks, passing positions through UIMgr.GetInputPosition.
 * Subscribers add and remove delegates through the static Set and Remove methods; those methods
 * are the only way the instance gets created.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-finger swipe state, kept by fingerId and reused for later touches with the same id.
/// </summary>
public class TouchInfo
{
    public Vector2 StartPosition;
    public Vector2 EndPosition;
    /// <summary>
    /// True once a direction has been reported for this touch, so each touch reports at most one
    /// completed swipe until it ends.
    /// </summary>
    public bool swipeComplete;	
    public float timeSwipeStarted;
}

public class DeviceInputMgr : MonoBehaviour
{
    public const int MAX_TOUCH_NUMBER = 5;

    //low-pass filter  
    float accelerometerUpdateInterval = 1.0f / 60.0f;  
    float lowPassKernelWidthInSeconds = 1.0f;  
    float shakeDetectionThreshold = 2.0f;  
    /// <summary>
    /// Set each frame to update interval over kernel width: (1/60)/1 ≈ 0.0167, so the average moves
    /// about 1.7% toward each new reading.
    /// </summary>
    float lowPassFilterFactor;  
    Vector3 acceleration;  
    Vector3 deltaAcceleration;  
    Vector3 lowPassValue = Vector3.zero;  
    ShackCallback ShakeCallBackList;

    /// <summary>
    /// Lengths and variances are given in UI units and converted to screen pixels in init.
    /// </summary>
    public int swipeLengthX = 200;
    public int swipeLengthY = 200;
    public int swipeVarianceY = 5;
    public int swipeVarianceX = 5;
    public float timeToSwipe;
    GUIText swipeText;
    Dictionary<int, TouchInfo> touchInfoArray = new Dictionary<int, TouchInfo>();

    TouchCallback TouchCallbackList;
    SwipeTrackCallback SwipeTrackCallbackList;
    SwipeTrackFinishCallback SwipeTrackFinishCallbackList;
    SwipeCompleteCallback SwipeCompleteCallbackList;

    #region Instance

    private static DeviceInputMgr _Instance;

    /// <summary>
    /// Private, so outside code reaches the instance only through the static Set and Remove
    /// methods, and the first such call creates it.
    /// </summary>
    private static DeviceInputMgr Instance
    {
        get 
        {
            if (_Instance == null)
            {
                GameObject obj = new GameObject("DeviceInputMgr");
                DontDestroyOnLoad(obj);
                _Instance = obj.AddComponent<DeviceInputMgr>();

                _Instance.init();
            }

            return _Instance;
        }
    }
    #endregion

    void init()
    {
        TouchCallbackList = null;
        SwipeTrackCallbackList = null;
        SwipeTrackFinishCallbackList = null;
        SwipeCompleteCallbackList = null;

        // Integer scaling from UI size to screen pixels. Example: 200 * 1280 / 960 truncates to
        // 266 pixels.
        swipeLengthX = swipeLengthX * Screen.width / (int)UIMgr.GetWidth();
        swipeLengthY = swipeLengthY * Screen.height / (int)UIMgr.GetHeight();
        swipeVarianceX = swipeVarianceX * Screen.width / (int)UIMgr.GetWidth();
        swipeVarianceY = swipeVarianceY * Screen.height / (int)UIMgr.GetHeight();
    }

    void Start()
    {
        // Squared once so it can be compared with sqrMagnitude. A threshold of 2 becomes 4, so a
        // shake needs a deviation of length 2 or more.
        shakeDetectionThreshold *= shakeDetectionThreshold;  
        // Seeds the average with the current reading so the first frames do not register a shake.
        lowPassValue = Input.acceleration;  
    }

    public static void SetShakeCallback(ShackCallback callback)
    {
        Instance.ShakeCallBackList += callback;
    }

    public static void RemoveShakeCallback(ShackCallback callback)
    {
        Instance.ShakeCallBackList -= callback;
    }

    void Update()
    {
        AccelerationDetection();
        TouchDetection();
    }

    void AccelerationDetection()
    {
        acceleration = Input.acceleration;  
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;  
        lowPassValue = Vector3.Lerp(lowPassValue , acceleration, lowPassFilterFactor);  
        // The deviation of the current reading from the running average; slow tilts are absorbed
        // into the average and do not count as shakes.
        deltaAcceleration = acceleration - lowPassValue;  
      
        if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)  
        {  
            Debug.Log("Shake event detected at time " + Time.time);  
            
            if (ShakeCallBackList != null)
            {
                // Fires every frame the deviation stays above the threshold, so one shake can call
                // back several times.
                ShakeCallBackList();
            }
        }  
    }

    void TouchDetection()
    { 
        // Frames with no touches, or with more than MAX_TOUCH_NUMBER touches, are ignored
        // entirely.
        if ((Input.touchCount > 0) && (Input.touchCount <= MAX_TOUCH_NUMBER))
        {
                foreach (Touch touch in Input.touches)
                {
                    if (touchInfoArray.ContainsKey(touch.fingerId) == false)
                    {
                        touchInfoArray[touch.fingerId] = new TouchInfo();
                    }

                    if (touch.phase == TouchPhase.Began)
                    {
                        touchInfoArray[touch.fingerId].StartPosition = touch.position;
                        touchInfoArray[touch.fingerId].timeSwipeStarted = Time.time;
                        TriggerTouch(touch.position);
                    }

                    // Movement past the variance on either axis counts as tracking. Both axis
                    // checks can fire in the same frame, so the track callback may run twice.
                    if (touch.position.y > touchInfoArray[touch.fingerId].StartPosition.y + swipeVarianceY
                        || touch.position.y < touchInfoArray[touch.fingerId].StartPosition.y - swipeVarianceY)
                    {
                        TriggerSwipe(touch.position);
                    }

                    if (touch.position.x > touchInfoArray[touch.fingerId].StartPosition.x + swipeVarianceX
                        || touch.position.x < touchInfoArray[touch.fingerId].StartPosition.x - swipeVarianceX)
                    {
                        TriggerSwipe(touch.position);
                    }

                    if (touchInfoArray[touch.fingerId].swipeComplete == false)
                    {
                        // The horizontal length is checked first and the vertical one decides the
                        // diagonal. Example: start (100,100), lengths 200, touch at (350,320)
                        // gives eRightUp; at (350,200) gives eRight.
                        if (touch.position.x > touchInfoArray[touch.fingerId].StartPosition.x + swipeLengthX)
                        {
                            if (touch.position.y > touchInfoArray[touch.fingerId].StartPosition.y + swipeLengthY)
                            {
                                SwipeComplete(TouchDirection.eRightUp, touch);
                            }
                            else if (touch.position.y < touchInfoArray[touch.fingerId].StartPosition.y - swipeLengthY)
                            {
                                SwipeComplete(TouchDirection.eRightDown, touch);
                            }
                            else
                            {
                                SwipeComplete(TouchDirection.eRight, touch);
                            }
                        }
                        else if (touch.position.x < touchInfoArray[touch.fingerId].StartPosition.x - swipeLengthX)
                        {
                            if (touch.position.y > touchInfoArray[touch.fingerId].StartPosition.y + swipeLengthY)
                            {
                                SwipeComplete(TouchDirection.eLeftUp, touch);
                            }
                            else if (touch.position.y < touchInfoArray[touch.fingerId].StartPosition.y - swipeLengthY)
                            {
                                SwipeComplete(TouchDirection.eLeftDown, touch);
                            }
                            else
                            {
                                SwipeComplete(TouchDirection.eLeft, touch);
                            }
                        }
                        else if (touch.position.y > touchInfoArray[touch.fingerId].StartPosition.y + swipeLengthY)
                        {
                            SwipeComplete(TouchDirection.eUp, touch);
                        }
                        else if (touch.position.y < touchInfoArray[touch.fingerId].StartPosition.y - swipeLengthY)
                        {
                            SwipeComplete(TouchDirection.eDown, touch);
                        }    
                    }

                    // Ending the touch clears swipeComplete so the next touch with this fingerId
                    // can report a swipe again.
                    if (touch.phase == TouchPhase.Ended)
                    {
                        TriggerSwipeFinish(touch.position);
                        touchInfoArray[touch.fingerId].swipeComplete = false;
                    }
                }
        }
    }
    
    void TriggerTouch(Vector2 touchPosition)
    {
        if (TouchCallbackList != null)
        {
            TouchCallbackList(UIMgr.GetInputPosition(touchPosition));
        }
    }

    void TriggerSwipe(Vector2 touchPosition)
    {
        if (SwipeTrackCallbackList != null)
        {
            SwipeTrackCallbackList(UIMgr.GetInputPosition(touchPosition));
        }
    }

    void TriggerSwipeFinish(Vector2 touchPosition)
    {
        if (SwipeTrackFinishCallbackList != null)
        {
            SwipeTrackFinishCallbackList(UIMgr.GetInputPosition(touchPosition));
        }
    }

    //This method is called when a swipe has reached the required length
    void SwipeComplete(TouchDirection eDirection, Touch touch)
    {         
        // Uses the start point saved at TouchPhase.Began for this finger.
        Vector2 StartPosition = touchInfoArray[touch.fingerId].StartPosition;
        Vector2 EndPosition = touch.position;

        if (SwipeCompleteCallbackList != null)
        {
            SwipeCompleteCallbackList(eDirection, StartPosition, EndPosition);
        }

        Reset(touch);
    }

    //This method is simply used to reset the variables
    void Reset(Touch touch)
    {      
        touchInfoArray[touch.fingerId].swipeComplete = true;
    }

    public static void SetTouchCallback(TouchCallback callback)
    {
        Instance.TouchCallbackList += callback;
    }

    public static void RemoveTouchCallback(TouchCallback callback)
    {
        Instance.TouchCallbackList -= callback;
    }

    public static void SetSwipeTrackCallback(SwipeTrackCallback callback)
    {
        Instance.SwipeTrackCallbackList += callback;
    }

    public static void RemoveSwipeTrackCallback(SwipeTrackCallback callback)
    {
        Instance.SwipeTrackCallbackList -= callback;
    }

    public static void SetSwipeTrackFinishCallback(SwipeTrackFinishCallback callback)
    {
        Instance.SwipeTrackFinishCallbackList += callback;
    }

    public static void RemoveSwipeTrackFinishCallback(SwipeTrackFinishCallback callback)
    {
        Instance.SwipeTrackFinishCallbackList -= callback;
    }
    
    public static void SetSwipeCompleteCallback(SwipeCompleteCallback callback)
    {
        Instance.SwipeCompleteCallbackList += callback;
    }

    public static void RemoveSwipeCompleteCallback(SwipeCompleteCallback callback)
    {
        Instance.SwipeCompleteCallbackList -= callback;
    }
}
