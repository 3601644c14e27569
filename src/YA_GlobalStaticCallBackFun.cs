/// <summary>
/// Delegate types for handlers of text input, keyboard toggles, touches, swipes, message boxes,
/// loading and scene exits. TouchDirection names the direction a swipe-complete handler receives
/// along with the swipe's start and end points.
/// </summary>
public delegate void OnInputChange(string rText);

public delegate void OnSwitchKeyBoard(bool bSelected);

public delegate  void OnSelectRewardInfo(uint uiRewardSerialNo);


public delegate void MessageBoxCallback(CMsgBoxData Data);

public delegate void TouchCallback(UnityEngine.Vector2 touchPosition);

public delegate void LoadFileComplete();

public delegate void FetchCSVCB();
public delegate void LeaveSceneCallback(ENUM_SCENE eSourceScene);

#region === enum ===

public enum TouchDirection
{
    /// <summary>
    /// The four straight directions are 0 to 3 and the diagonals 4 to 7, so any value below 4 lies
    /// on an axis.
    /// </summary>
    eRight,
    eLeft,
    eUp,
    eDown,
    eRightUp,
    eRightDown,
    eLeftUp,
    eLeftDown,
};

#endregion === enum ===

#region === delegate ===
public delegate void SwipeCompleteCallback(TouchDirection eDirection, UnityEngine.Vector2 StartPosition, UnityEngine.Vector2 EndPosition);

public delegate void SwipeTrackCallback(UnityEngine.Vector2 touchPosition);

public delegate void SwipeTrackFinishCallback(UnityEngine.Vector2 touchPosition);

public delegate void ShackCallback();

#endregion === delegate ===
