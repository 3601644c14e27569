/*
 * Drives one route note: a frame scales in at the start point, then the ball steps along a list of
 * points, one tween per step, and each step scores if the finger stays on the ball. Start
 * registers input callbacks that keep FingerPos current, and both the frame tween and each
 * position tween call MoveBall on finish, chaining steps until the end point. SpecAnimation then
 * grades the route from per-point pressed flags. Instances are reused through InitBallData, and a
 * preload flag ends the note at its first step.
 */
using UnityEngine;
using static Libs;


public class RouteBall : MonoBehaviour
{

    int iStartPos;                   //开始点位
    int iCurrentPos;                 //当前点位
    int iEndPos;                     //结束点位

    /// <summary>
    /// Route points and whether each was hit, indexed by point number; a route holds at most 18
    /// points.
    /// </summary>
    private Vector2[] pos = new Vector2[18];
    private bool[] bIsPointPressed = new bool[18];
    /// <summary>
    /// Latest touch or swipe position in screen coordinates, written by the input callbacks.
    /// </summary>
    Vector2 FingerPos = new Vector2(0, 0);

    private bool IsPressed_;
    /// <summary>
    /// Read once at creation; when set, every point counts as hit without input.
    /// </summary>
    private bool AutoHit = DianDianMgr.Instance.AutoHit;
    private GameObject PressedSpec;
    private GameObject Frame;
    private GameObject Ball;
    private GameObject PointNum;
    private GameObject goRank;
    /// <summary>
    /// Counts down from 10 seconds after setup; OnPress compares it against the early-press window.
    /// </summary>
    private float fTimeCount = 10;
    private AudioClip clip;
    private bool preload_;                  //是否为预加载角色
    private float MissTime_front;
    public static RouteBall CreateBall(Vector2[] pos_, int startPos_, int endPos_, bool preload = false)
    {
        GameObject NewBall = Instantiate(Resources.Load("RouteBallUI"), new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
        NewBall.transform.parent = GameObject.Find("Panel").transform;
        NewBall.transform.localScale = new Vector3(1, 1, 1);
        NewBall.transform.localPosition = new Vector3(pos_[startPos_].x, pos_[startPos_].y, -40);
        NewBall.gameObject.transform.FindChild("Frame").gameObject.SetActive(false);
        RouteBall Ball = NewBall.GetComponent<RouteBall>();

        Ball.pos = pos_;
        Ball.iStartPos = startPos_;
        Ball.iCurrentPos = startPos_;
        Ball.iEndPos = endPos_;
        Ball.preload_ = preload;
        return Ball;
    }
	// Use this for initialization
	void Start () {
        PointNum = gameObject.transform.FindChild("PointNum").gameObject;
        goRank = gameObject.transform.FindChild("Rank").gameObject;
        goRank.SetActive(false);
        Ball = gameObject.transform.FindChild("Ball").gameObject;
        Ball.SetActive(false);
        PressedSpec = gameObject.transform.FindChild("PressedSpec").gameObject;
        PressedSpec.SetActive(false);
        Frame = gameObject.transform.FindChild("Frame").gameObject;
        IsPressed_ = false;

        DeviceInputMgr.SetSwipeTrackCallback(new SwipeTrackCallback(test));
        DeviceInputMgr.SetTouchCallback(new TouchCallback(GetTouchPos));

        Frame.SetActive(true);
        clip = Resources.Load("Music/hitsound") as AudioClip;
        gameObject.GetComponent<TweenPosition>().onFinished += new UITweener.OnFinished(MoveBall);

        Frame.GetComponent<TweenScale>().duration = DianDianMgr.Instance.fPointComeoutTime * 1.5f;
        Frame.GetComponent<TweenScale>().onFinished += new UITweener.OnFinished(MoveBall);
        
        Frame.GetComponent<TweenScale>().Play(true);
        // With auto-hit the start point is marked pressed from the outset.
        bIsPointPressed[iStartPos] = AutoHit;
        // Early-press window in milliseconds: one beat up to 120 BPM, else a flat 500; at 100 BPM
        // that is 600 ms.
        float time = 60.0f / DianDianMgr.Instance.BPM;
        if (DianDianMgr.Instance.BPM <= 120)
        {
            MissTime_front = time * 1.0f * 1000.0f;
        }
        else
        {
            MissTime_front = 500;
        }
    }
	
	// Update is called once per frame
	void Update () {
        fTimeCount -= Time.deltaTime;

        // The ball's local position is shifted by half the UI size to compare it with the
        // screen-space finger; with a 640-wide UI, local x 0 becomes 320. Because && binds tighter
        // than ||, the effect shows when a held finger is within 160 units before the rank
        // appears, or under auto-hit once the frame is gone. The hit sound is requested on every
        // such frame.
        if ((Vector2.Distance(FingerPos,new Vector2(transform.localPosition.x + UIMgr.GetWidth() / 2f, transform.localPosition.y + UIMgr.GetHeight() / 2f)) < 160) && IsPressed_ &&
            !goRank.activeSelf||
            (AutoHit && !goRank.activeSelf && !Frame.activeSelf))                                       //自动击中开关
        {
			Libs.AudioMgr.JustPlay( eAudioType.eAT_Sound );
            PressedSpec.SetActive(true);
        }
        else
        {
            PressedSpec.SetActive(false);
        }
    }
    /// <summary>
    /// Re-arms a pooled ball with the same setup as CreateBall, plus clearing the pressed flags and
    /// the timer. FingerPos is parked far away so no stale touch counts as on the ball.
    /// </summary>
    public void InitBallData(Vector2[] pos_, int startPos_, int endPos_)
    {
        gameObject.SetActive(true);
        PointNum.SetActive(true);
        Ball.SetActive(false);
        Frame.SetActive(true);
        goRank.SetActive(false);
        Frame.GetComponent<TweenScale>().Reset();
        Frame.GetComponent<TweenScale>().Play(true);

        gameObject.transform.localPosition = new Vector3(pos_[startPos_].x, pos_[startPos_].y, -40);
        pos = pos_;
        iStartPos = startPos_;
        iCurrentPos = startPos_;
        iEndPos = endPos_;

        IsPressed_ = false;
        FingerPos = new Vector2(10000, 10000);
        for (int i = 0; i < 18; i++)
        {
            bIsPointPressed[i] = false;
        }
        fTimeCount = 10;
        bIsPointPressed[iStartPos] = AutoHit;
        preload_ = false;
    }
    /// <summary>
    /// The first call, from the frame tween, happens at the start point and scores nothing. Each
    /// later call judges the point just reached: it counts only if the previous point was hit and
    /// the finger is within 160 units, or under auto-hit, so one miss makes every later point miss.
    /// Each hit raises the combo and adds 300*(1+combo*0.02).
    /// </summary>
    public void MoveBall(UITweener tween) 
    {
        Ball.SetActive(true);
        if (preload_)
        {
            SpecAnimation();
            return;
        }
        PointNum.SetActive(false);
        Frame.SetActive(false);
        if (iCurrentPos != iStartPos)
        {
            if ( ( bIsPointPressed[iCurrentPos-1] && Vector2.Distance(FingerPos, new Vector2(transform.localPosition.x + UIMgr.GetWidth() / 2f, transform.localPosition.y + UIMgr.GetHeight() / 2f)) < 160) || AutoHit)
            {
                bIsPointPressed[iCurrentPos] = true;
                DianDianMgr.Instance.combo_num++;
                DianDianMgr.Instance.ComboAni.SetCombo(DianDianMgr.Instance.combo_num);
                DianDianMgr.Instance.AddPerfectNum();
                DianDianMgr.Instance.SetRecord((int)(300 * (1 + DianDianMgr.Instance.combo_num * 0.02f)));
            }
            else
            {
                bIsPointPressed[iCurrentPos] = false;
            }
        }

        // At the end point the route is graded; otherwise it tweens to the next point over 15/BPM
        // seconds (0.125 s at 120 BPM), and the tween's finish calls back here. pos must have an
        // entry at iCurrentPos+1.
        if (iCurrentPos >= iEndPos)
        {
            SpecAnimation();
            return;
        }
        gameObject.GetComponent<TweenPosition>().enabled = true;
        gameObject.GetComponent<TweenPosition>().duration = (15 / (DianDianMgr.Instance.BPM));
        gameObject.GetComponent<TweenPosition>().from = new Vector3(pos[iCurrentPos].x, pos[iCurrentPos].y, -30);
        gameObject.GetComponent<TweenPosition>().to = new Vector3(pos[iCurrentPos + 1].x, pos[iCurrentPos + 1].y, -30);
        gameObject.GetComponent<TweenPosition>().Reset();
        gameObject.GetComponent<TweenPosition>().Play(true);
        iCurrentPos++;
    }
    /// <summary>
    /// A missed start point gives Miss and resets the combo; otherwise the first unhit point from
    /// start+1 to the end gives Great, and none gives Perfect. For start 2 and end 5 with point 3
    /// unhit, the scan stops at 3. The scan advances iStartPos itself, so grading is valid once per
    /// InitBallData.
    /// </summary>
    public void SpecAnimation()
    {
        Ball.SetActive(false);
        goRank.SetActive(true);
        goRank.GetComponent<TweenScale>().Reset();
        goRank.GetComponent<TweenScale>().Play(true);
        goRank.GetComponent<TweenAlpha>().Reset();
        goRank.GetComponent<TweenAlpha>().Play(true);
        if (bIsPointPressed[iStartPos] == false)
        {
            goRank.GetComponent<UISprite>().spriteName = "Rank-Miss";
            DianDianMgr.Instance.combo_num = 0;
            DianDianMgr.Instance.AddMissNum();
        }
        else
        {
            iStartPos++;
            while (iStartPos <= iEndPos)
            {
                if (bIsPointPressed[iStartPos] == false)
                {
                    goRank.GetComponent<UISprite>().spriteName = "Rank-Great";
                    return;
                }
                iStartPos++;
            }
            goRank.GetComponent<UISprite>().spriteName = "Rank-Perfect";
        }
    }
    public void DetroySelf()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The swipe and touch callbacks both just store the finger position.
    /// </summary>
    public void test(Vector2 tmp)
    {
        FingerPos = tmp;
    }
    public void GetTouchPos(Vector2 tmp)
    {
        FingerPos = tmp;
    }

    /// <summary>
    /// Shows num on the PointNum label only when the manager's HitNum option is on.
    /// </summary>
    public void SetNumInCurrentSection(byte num)
    {
        gameObject.transform.FindChild("PointNum").gameObject.SetActive(true);
        gameObject.transform.FindChild("PointNum").gameObject.GetComponent<UILabel>().text = num.ToString();
        if (!DianDianMgr.Instance.HitNum)
        {
            gameObject.transform.FindChild("PointNum").gameObject.SetActive(false);
        }
        else
        {
            gameObject.transform.FindChild("PointNum").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Only the first press on the start point inside the window counts: fTimeCount must still
    /// exceed 10 minus 1.5 times the come-out time minus the window in seconds. With a 1 s come-out
    /// and a 500 ms window the threshold is 8, so presses in the first 2 s after setup count. It
    /// adds score but leaves the combo unchanged.
    /// </summary>
    private void OnPress(bool IsPressed)
    {
        if (enabled)
        {
            IsPressed_ = IsPressed;
            Debug.Log(" fTimeCount : " + fTimeCount);
            Debug.Log(" (10.0-DianDianMgr.Instance.fPointComeoutTime*1.5f - MissTime_front/1000.0f) : " + (10.0-DianDianMgr.Instance.fPointComeoutTime*1.5f - MissTime_front/1000.0f));
            if ((10.0 - DianDianMgr.Instance.fPointComeoutTime * 1.5f - MissTime_front / 1000.0f) < fTimeCount && IsPressed_ && !bIsPointPressed[iStartPos])
            {
                bIsPointPressed[iStartPos] = true;
                DianDianMgr.Instance.SetRecord((int)(300 * (1 + DianDianMgr.Instance.combo_num * 0.02f)));
            }
        }
    }
}
