/*
 * Drives one hold-to-press note. A star frame scales in, then a ring fills over the note's
 * lifetime while Update counts beat ticks and scores each tick the point is held. When the
 * lifetime runs out, SpecAnimation grades the hold as Miss, Great or Perfect, and the rank tween's
 * finish hides the whole note. The component sits on a child and drives its siblings through the
 * parent object. Notes are reused: CreatePoint builds one, a preload flag hides it after one
 * frame, and InitBallData re-arms it; all notes share one static looping press sound.
 */
using UnityEngine;

public class PressPoint : MonoBehaviour
{
    /// <summary>
    /// Seconds per counted tick, a quarter of 60/BPM, so at 120 BPM each tick lasts 0.125 s; read
    /// once when the component is created.
    /// </summary>
    float PointTime = 15.0f / DianDianMgr.Instance.BPM;
    /// <summary>
    /// Shared by every PressPoint; 0 means the looping press sound has not been started yet.
    /// </summary>
    static int pressPlayID = 0;
    private GameObject goPressPoint;
    private GameObject goStarFrame;
    private GameObject goPressLight;
    private GameObject goPressCircle;
    private GameObject goRank;
    private GameObject goCircleEND;
    private int pressNum;                   //总需要摁的次数
    private int CurrentPressNum;            //当前动画
    private int PressedNum;                 //按下的次数
    /// <summary>
    /// Total hold time and time left, in seconds; the ring's fill is the elapsed share of the
    /// total.
    /// </summary>
    private float fLifeTime;
    private float fCurrentLifeTime;
    private float MissTime_front;
    private bool IsPressed_;
    private GameObject goCircle;
    private bool preload_;                  //预加载角色

    private bool StartCount;
    /// <summary>
    /// Instantiates the prefab under "Panel", places it and seeds the count and lifetime before
    /// Start runs; lifetime is pressNum times 15/BPM, so 8 presses at 120 BPM gives 1 s.
    /// </summary>
    public static PressPoint CreatePoint(Vector2 pos_, int _pressNum, bool preload  = false )
    {
        GameObject NewPressPoint = Instantiate(Resources.Load("Prefabs/DianDian/PressPoint"), new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
        NewPressPoint.transform.parent = GameObject.Find("Panel").transform;
        NewPressPoint.transform.localScale = new Vector3(1, 1, 1);
        NewPressPoint.transform.localPosition = new Vector3(pos_.x, pos_.y, 0);
        PressPoint sc = NewPressPoint.transform.FindChild("PressStar").GetComponent<PressPoint>();
        sc.preload_ = preload;
        sc.pressNum = _pressNum;
        sc.fLifeTime = (_pressNum * 15) / DianDianMgr.Instance.BPM;
        sc.fCurrentLifeTime = (_pressNum * 15) / DianDianMgr.Instance.BPM;
        return sc;
    }
	// Use this for initialization
	private void Start () {
        goPressPoint = transform.parent.gameObject;
        goStarFrame = goPressPoint.transform.FindChild("StarFrame").gameObject;
        goPressLight = goPressPoint.transform.FindChild("PressLight").gameObject;
        goPressCircle = goPressPoint.transform.FindChild("PressCircle").gameObject;
        goRank = goPressPoint.transform.FindChild("Rank").gameObject;
        goCircleEND = goPressPoint.transform.FindChild("EndParticle").gameObject;
        goCircle = goPressPoint.transform.FindChild("Circle").gameObject;
        goRank.SetActive(false);
        goCircle.SetActive(false);
        goCircleEND.SetActive(false);

        goPressCircle.GetComponent<UIFilledSprite>().fillAmount = 0;
        // Both counters start at 1, so a note with no scored tick ends with PressedNum at 1, which
        // SpecAnimation reads as a miss.
        CurrentPressNum     = 1;
        PressedNum          = 1;
        // The star frame lasts 1.5 times the point come-out time; its finish calls EndStarFrame,
        // which starts the countdown.
        goStarFrame.GetComponent<TweenScale>().duration = DianDianMgr.Instance.fPointComeoutTime * 1.5f;
        goStarFrame.GetComponent<TweenScale>().onFinished += new UITweener.OnFinished(EndStarFrame);
        goStarFrame.GetComponent<TweenScale>().Play(true);
        StartCount = false;
        IsPressed_ = false;
        goPressCircle.GetComponent<TweenScale>().enabled = false;
		goPressCircle.GetComponent<TweenAlpha>().enabled = false;
        // When the rank pop-up finishes, DetroySelf hides the whole note.
        goRank.GetComponent<TweenScale>().onFinished += new UITweener.OnFinished(DetroySelf);
	}

    private void Update()
    {
        // Nothing advances while paused, so the lifetime and ticks resume where they stopped.
        if (!DianDianMgr.Instance.paused)
        {
            if (StartCount)
            {
                fCurrentLifeTime -= Time.deltaTime;
                
                goPressCircle.GetComponent<UIFilledSprite>().fillAmount = (fLifeTime - fCurrentLifeTime) / fLifeTime;
                // At most one tick per frame: once elapsed time passes the next multiple of
                // PointTime the tick advances, and if the point is held it also scores. With
                // PointTime 0.125 s the third tick fires once elapsed exceeds 0.375 s. A held tick
                // raises the combo and adds 300*(1+combo*0.02), so combo 10 adds 360.
                if (CurrentPressNum * PointTime < (fLifeTime - fCurrentLifeTime))
				{
                    if (IsPressed_)
                    {
                        DianDianMgr.Instance.combo_num++;
                        DianDianMgr.Instance.ComboAni.SetCombo(DianDianMgr.Instance.combo_num);
                        DianDianMgr.Instance.AddPerfectNum();
                        DianDianMgr.Instance.SetRecord((int)(300 * (1 + DianDianMgr.Instance.combo_num * 0.02f)));

                        // PressedNum and CurrentPressNum rise together on held ticks, so they stay
                        // equal only while no tick has been missed.
                        PressedNum++;
                    }
                    CurrentPressNum++;
				}
                
                if (IsPressed_)
                {
                    goCircle.SetActive(true);
                }
                else
                {
                    goCircle.SetActive(false);
                    // The shared press sound is paused on every counting frame the point is not
                    // held.
                    AudioMgr.Instance.AndroidPauseSound(pressPlayID);
                }
                // The tick check runs first, so the frame that ends the lifetime can still score
                // one last tick.
                if (fCurrentLifeTime < 0)
                {
                    SpecAnimation();
                    return;
                }
                else
                {
                    goPressCircle.SetActive(IsPressed_);
                }
            }
            else
            {
                goPressCircle.SetActive(true);
            }
            gameObject.GetComponent<TweenScale>().enabled = IsPressed_;
            goPressLight.SetActive(IsPressed_);
        }
        // The star frame tween is frozen while paused, which also delays EndStarFrame.
        goStarFrame.GetComponent<TweenScale>().enabled = !DianDianMgr.Instance.paused;

        // A preloaded note hides itself after one frame; InitBallData clears the flag when the
        // note is reused.
        if ( preload_ )
        {
            DestroyPoint();
        }
    }

    public void DestroyPoint()
    {
        goPressPoint.SetActive(false);
    }

    public void EndStarFrame(UITweener tween)
    {
        goStarFrame.SetActive(false);
        StartCount = true;
    }
    /// <summary>
    /// Re-arms a pooled note: restores lifetime, counters, tweens and child visibility so Update
    /// and SpecAnimation start over, with the lifetime set to pressNum ticks of PointTime.
    /// </summary>
    public void InitBallData(Vector2 pos_, int _pressNum)
    {
        pressNum = _pressNum;
        fLifeTime = (_pressNum * PointTime);
        fCurrentLifeTime = (_pressNum * PointTime);

        goPressPoint.SetActive(true);
        goPressPoint.transform.localPosition = new Vector3(pos_.x, pos_.y, 0);
        gameObject.SetActive(true);

        goStarFrame.SetActive(true);
        goStarFrame.GetComponent<TweenScale>().Reset();
        goStarFrame.GetComponent<TweenScale>().Play(true);

        goPressLight.SetActive(true);
       

        goPressCircle.SetActive(true);
        goPressCircle.GetComponent<UIFilledSprite>().fillAmount = 0;
        CurrentPressNum = 1;
        PressedNum = 1;

        goPressCircle.GetComponent<TweenScale>().Reset();
        goPressCircle.GetComponent<TweenAlpha>().Reset();
        goPressCircle.GetComponent<TweenScale>().enabled = false;
        goPressCircle.GetComponent<TweenAlpha>().enabled = false;

        StartCount = false;
        preload_ = false;
        goCircleEND.SetActive(false);
        goCircle.SetActive(false);

    }
    /// <summary>
    /// Grades the finished hold: PressedNum still at 1 means no tick was held, giving Miss and a
    /// combo reset; fewer held than counted ticks gives Great; every tick held gives Perfect. Great
    /// and Perfect replay the ring tweens and end particles, and Perfect also hides the press
    /// light. Disabling this object stops Update, and the rank tween's finish then hides the
    /// parent.
    /// </summary>
    public void SpecAnimation()
    {
        AudioMgr.Instance.AndroidPauseSound(pressPlayID);
        goCircle.SetActive(false);
        goStarFrame.SetActive(false);
        StartCount = false;
        IsPressed_ = false;
        goPressCircle.GetComponent<UIFilledSprite>().fillAmount = 1;
        gameObject.SetActive(false);
        goRank.SetActive(true);
        goRank.GetComponent<TweenScale>().Reset();
        goRank.GetComponent<TweenScale>().Play(true);
        goRank.GetComponent<TweenAlpha>().Reset();
        goRank.GetComponent<TweenAlpha>().Play(true);
        StaticMethods.DebugLog("PressedNum : " + PressedNum);
        StaticMethods.DebugLog("CurrentPressNum : " + CurrentPressNum);
        if (PressedNum == 1)
        {
            goRank.GetComponent<UISprite>().spriteName = "Rank-Miss";
            DianDianMgr.Instance.combo_num = 0;
            DianDianMgr.Instance.AddMissNum();
        }
        else if (PressedNum < CurrentPressNum)
        {
            goRank.GetComponent<UISprite>().spriteName = "Rank-Great";
            goPressCircle.SetActive(true);
            goPressCircle.GetComponent<TweenScale>().enabled = true;
            goPressCircle.GetComponent<TweenAlpha>().enabled = true;
            goPressCircle.GetComponent<TweenScale>().Reset();
            goPressCircle.GetComponent<TweenScale>().Play(true);
            goPressCircle.GetComponent<TweenAlpha>().Reset();
            goPressCircle.GetComponent<TweenAlpha>().Play(true);

            goCircleEND.SetActive(true);
            goCircleEND.GetComponent<ParticleSystem>().Clear();
            goCircleEND.GetComponent<ParticleSystem>().Play();
        }
        else
        {
            goRank.GetComponent<UISprite>().spriteName = "Rank-Perfect";
            goPressCircle.SetActive(true);
            goPressCircle.GetComponent<TweenScale>().enabled = true;
            goPressCircle.GetComponent<TweenAlpha>().enabled = true;
            goPressCircle.GetComponent<TweenScale>().Reset();
            goPressCircle.GetComponent<TweenScale>().Play(true);
            goPressCircle.GetComponent<TweenAlpha>().Reset();
            goPressCircle.GetComponent<TweenAlpha>().Play(true);

            goPressLight.SetActive(false);
   
            goCircleEND.SetActive(true);
            goCircleEND.GetComponent<ParticleSystem>().Clear();
            goCircleEND.GetComponent<ParticleSystem>().Play();
        }
    }

    /// <summary>
    /// Tween-callback form; the parameterless overload below does the same.
    /// </summary>
    public void DetroySelf(UITweener tween)
    {
        goCircle.transform.FindChild("Circle01").GetComponent<ParticleSystem>().Clear();
        goPressPoint.SetActive(false);
    }
    public void DetroySelf()
    {
        goCircle.transform.FindChild("Circle01").GetComponent<ParticleSystem>().Clear();
        goPressPoint.SetActive(false);
    }

    /// <summary>
    /// The first press starts the looping press sound and stores its ID in the shared field; later
    /// presses resume it, and a release pauses it.
    /// </summary>
    private void OnPress(bool IsPressed)
    {
        if (enabled)
        {
            IsPressed_ = IsPressed;
            if (IsPressed_)
            {
                if (pressPlayID == 0)
                {
                    pressPlayID = AudioMgr.Instance.AndroidPlaySound(DianDianMgr.Instance.PressSoundID, 1, true);
                }
                else
                {
                    AudioMgr.Instance.AndroidResumeSound(pressPlayID);
                }
            }
            else
            {
                AudioMgr.Instance.AndroidPauseSound(pressPlayID);
            }
        }
    }
}
