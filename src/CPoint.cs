/*
 * Runs one timed hit circle on a UI panel and reads tempo, combo, score and display settings from
 * the shared DianDianMgr singleton. CreatePoint instantiates the prefab, which runs Awake to set
 * the timing windows and the lifetime. Start then caches the point and the four effect roots, and
 * InitPointData resets a hidden circle so it can be reused. Update counts Lifetime down while the
 * game is not paused, so Lifetime*1000+MissTime_after is the number of milliseconds left until the
 * ideal hit moment. SpecAnimation (public, and also called by Update on timeout) and AutoHit (run
 * when the frame tween ends) turn that value into a rank, a score and a combo change. When a
 * finished effect animation is seen, Update calls DetroySelf, which only deactivates objects.
 */
using UnityEngine;
using System;

/// <summary>
/// 代表一个动态的小圆圈
/// </summary>
public class CPoint : MonoBehaviour
{
	//--init time--

    private float perfectTime = 0 ; //圆从出现到放大结束的时间
	/// <summary>
	/// Set by CreatePoint and cleared by InitPointData; while it is true, SpecAnimation returns
	/// without judging or marking the circle as animated.
	/// </summary>
	private bool preload_ = false;
	
	//动画挂件
	private GameObject appfx00 = null;
	/// <summary>
	/// The four effect roots appfx00 to appfx03 are looked up in Start, so they stay null until
	/// that has run. SpecAnimation turns on one of them per judged hit, and DetroySelf hides each
	/// one that is set.
	/// </summary>
	private GameObject appfx01 = null;
	private GameObject appfx02 = null;
	private GameObject appfx03 = null;
	
	/// <summary>
	/// Makes sure Update starts the point's colour tween only once per lifetime; InitPointData
	/// clears it.
	/// </summary>
	private bool PointAlpha = false;
	
	private GameObject PointObj;
	/// <summary>
	/// SpecAnimation plays PointSpec below combo 40 and PointSpec2 from combo 40 up; when either
	/// one is active and has stopped playing, Update recycles the circle.
	/// </summary>
	private GameObject PointSpec;
	private GameObject PointSpec2;
	private GameObject goParticle;
	private GameObject PointRank;
	private GameObject PointAndFrame;
	private GameObject Point;
	/// <summary>
	/// Seconds left for this circle. It starts at 1.5 times the come-out time plus the late window
	/// and only counts down in Update while unpaused; a negative value means the last late window
	/// has passed.
	/// </summary>
	private float Lifetime;
	/// <summary>
	/// Set once the circle has been judged, so the timeout check in Update cannot judge it a second
	/// time.
	/// </summary>
	private bool Animated;
	
	//触发时：只有在鼠标经过时算击中   OnMouseOver
	//点击算击中  OnMouseDown
	public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnMouseOver;
	
	/// <summary>
	/// Windows in milliseconds around the ideal moment. Each *_front value is a positive bound for
	/// early hits and each *_after value is a negative bound for late hits. Awake replaces all of
	/// these defaults.
	/// </summary>
	private float PerfectTime_front = 40f;
	private float GreatTime_front = 150f;
	private float CoolTime_front = 300f;
	private float BadTime_front = 400f;
	private float MissTime_front = 400f;
	private float PerfectTime_after = 40f;
	private float GreatTime_after = 150f;
	private float CoolTime_after = 300f;
	private float BadTime_after = 400f;
	private float MissTime_after = 400f;
	
	/// <summary>
	/// This field initializer reads the singleton when the component is constructed, so
	/// DianDianMgr.Instance must already exist before any CPoint is created.
	/// </summary>
	private bool Autohit = DianDianMgr.Instance.AutoHit;
	
	
	
    void Awake()
    {
		// Seconds per beat; for example, BPM 100 gives 0.6 s.
		float f_beatInterval = 60f / DianDianMgr.Instance.BPM;
		// At 120 BPM or slower, the early windows scale with the beat. BPM 100 gives Perfect 60,
		// Great 240, Cool 480 and Bad/Miss 600 ms early; 120 BPM gives the same 50/200/400/500 as
		// the fast branch.
		if(DianDianMgr.Instance.BPM<=120)
		{
			PerfectTime_front = f_beatInterval * 0.1f * 1000;
			GreatTime_front = f_beatInterval * 0.4f * 1000;
			CoolTime_front = f_beatInterval * 0.8f * 1000;
			BadTime_front = f_beatInterval * 1 * 1000;
			MissTime_front = f_beatInterval * 1 * 1000;
			PerfectTime_after = -f_beatInterval * 0.1f * 1000;
			GreatTime_after = -f_beatInterval * 0.4f * 1000;
			CoolTime_after = -f_beatInterval * 0.8f * 1000;
			BadTime_after = -f_beatInterval * 1 * 1000;
			MissTime_after = -f_beatInterval * 1 * 1000;		
		}
		else
		{
			// Faster than 120 BPM, the windows stay fixed at the values that 120 BPM would give.
			PerfectTime_front = 50;
			GreatTime_front = 200;
			CoolTime_front = 400;
			BadTime_front = 500;
			MissTime_front = 500;
			PerfectTime_after = -50f;
			GreatTime_after = -200f;
			CoolTime_after = -400f;
			BadTime_after = -500f;
			MissTime_after = -500f;
			
		}
		// Whichever branch ran, the late side ends up with these fixed bounds: Perfect up to 300
		// ms late, Great 400, Cool 500, Bad and Miss 600. Lifetime below is derived from
		// MissTime_after, so it uses the 600.
		PerfectTime_after = -300f;
		GreatTime_after = -400f;
		CoolTime_after = -500f;
		BadTime_after = -600f;
		MissTime_after = -600f;
		// FindChild returns null for a missing child, and the .gameObject access would then throw,
		// so the prefab must contain each of these names.
		PointObj = gameObject;
		PointSpec = PointObj.transform.FindChild("PointSpec_blue_green").gameObject;
		PointSpec2 = PointObj.transform.FindChild("PointSpec_red_color").gameObject;
		PointRank = PointObj.transform.FindChild("Rank").gameObject;
		
		PointAndFrame = PointObj.transform.FindChild("PointAndFrame").gameObject;
		// AutoHit is hooked up only here, based on the Autohit value read at construction.
		if(Autohit)
		{
			PointAndFrame.transform.FindChild("Frame").GetComponent<TweenScale>().onFinished += AutoHit;
		}
		// The frame tween runs for 1.5 times the come-out time, and its end is the ideal hit
		// moment; a come-out time of 1 s gives 1.5 s.
		PointAndFrame.transform.FindChild("Frame").GetComponent<TweenScale>().duration = (float)DianDianMgr.Instance.fPointComeoutTime*3/2;
		// Lifetime runs past the ideal moment by the 600 ms late window. With a 1 s come-out,
		// Lifetime starts at 2.1 s, so f_sum starts at 1500 and reaches 0 when 0.6 s are left.
		Lifetime = DianDianMgr.Instance.fPointComeoutTime*3/2 + Math.Abs(MissTime_after)/1000;
		perfectTime = DianDianMgr.Instance.fPointComeoutTime*3/2;
		PointSpec.SetActive(false);
		PointSpec2.SetActive(false);
		PointRank.SetActive(false);
		Animated = false;
		// ColorNow values 0 to 3 each pick a point/frame sprite pair; any other value keeps the
		// prefab's sprites. InitPointData repeats this switch.
		if(DianDianMgr.Instance.ChangeColor)
		{
			switch(DianDianMgr.Instance.ColorNow)
			{
			case 0:
				PointAndFrame.transform.FindChild("Point").GetComponent<UISprite>().spriteName = "SoloColor-a01";
				PointAndFrame.transform.FindChild("Frame").GetComponent<UISprite>().spriteName = "SoloColor-a02";
				break;
			case 1:
				PointAndFrame.transform.FindChild("Point").GetComponent<UISprite>().spriteName = "SoloColor-b01";
				PointAndFrame.transform.FindChild("Frame").GetComponent<UISprite>().spriteName = "SoloColor-b02";
				break;
			case 2:
				PointAndFrame.transform.FindChild("Point").GetComponent<UISprite>().spriteName = "SoloColor-c01";
				PointAndFrame.transform.FindChild("Frame").GetComponent<UISprite>().spriteName = "SoloColor-c02";
				break;
			case 3:
				PointAndFrame.transform.FindChild("Point").GetComponent<UISprite>().spriteName = "SoloColor-d01";
				PointAndFrame.transform.FindChild("Frame").GetComponent<UISprite>().spriteName = "SoloColor-d02";
				break;
			}
			
		}
		
		// Dim, mostly transparent grey until Update starts the colour tween.
		PointAndFrame.transform.FindChild("Point").GetComponent<UISprite>().color = new Color(0.7f, 0.7f, 0.7f, 0.2f);
    }

    /// <summary>
    /// 创建小圆点
    /// </summary>
    /// <param name="pos">点的位置</param>
    /// <param name="preload">是否为预加载</param>
    public static CPoint CreatePoint(Vector2 pos, bool preload = false)
    {
        // Awake runs during Instantiate, but Start (which sets Point and the appfx fields) waits
        // until before the first Update, so the returned circle is not ready for InitPointData or
        // a judged SpecAnimation until then.
        GameObject obj = Instantiate(Resources.Load("Prefabs/DianDian/HitPoint"), new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
        // Parents the circle under the object that GameObject.Find returns for the name "Panel".
        obj.transform.parent = GameObject.Find("Panel").transform;
        obj.transform.localScale = new Vector3(1, 1, 1);
		// Scales the input by 2.5, flips y and offsets it: (0,0) maps to (-255,290) and (102,58)
		// maps to (0,145). InitPointData uses the same mapping.
		obj.transform.localPosition = new Vector3(pos.x*2.5f+65f-320,-pos.y*2.5f+480-190,0);
        CPoint point = obj.GetComponent<CPoint>();

        // Puts the point at scale 140 in front of the frame at z -10, and switches its colour
        // tween off so that only Update starts it.
        obj.transform.FindChild("PointAndFrame").FindChild("Point").transform.localScale = new Vector3(140, 140, 1);
		obj.transform.FindChild("PointAndFrame").FindChild("Point").transform.localPosition = new Vector3(0, 0, -10);
		obj.transform.FindChild("PointAndFrame").FindChild("Point").GetComponent<TweenColor>().enabled = false;


        point.preload_ = preload;
		

        return point;
    }

    /// <summary>
    /// 销毁物件
    /// </summary>
    public void DetroySelf()
    {
		// Nothing is destroyed here. Deactivating PointObj stops Update, and InitPointData turns
		// PointObj back on later; the appfx roots stay hidden until SpecAnimation activates one.
		PointObj.SetActive(false);
		if(appfx00!=null)
		{
			appfx00.SetActive(false);
		}
		if(appfx01!=null)
		{
			appfx01.SetActive(false);
		}
		if(appfx02!=null)
		{
			appfx02.SetActive(false);
		}
		if(appfx03!=null)
		{
			appfx03.SetActive(false);
		}
		 
    }
	
	/// <summary>
	/// Called from the frame TweenScale's onFinished, so it fires at the ideal moment and always
	/// ranks Perfect, without using the windows.
	/// </summary>
	private void AutoHit(UITweener tween)
	{

		// The hit sound is loaded from Resources on every call.
		AudioClip hitsound = Resources.Load("Music/hitsound") as AudioClip;
		Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, hitsound, false, 0f, 0, 0.4f, 1f);
		Animated = true;	
		PointAndFrame.SetActive(false);
		PointRank.SetActive(true);
		PointRank.GetComponent<TweenScale>().Reset();
		PointRank.GetComponent<TweenScale>().Play(true);	
		PointRank.GetComponent<TweenAlpha>().Reset();
		PointRank.GetComponent<TweenAlpha>().Play(true);		
		// PointSpec is activated on this path, so Update's "effect finished" check recycles an
		// autohit point.
		PointRank.GetComponent<UISprite>().spriteName = "Rank-Perfect";
		
		// The score uses the combo before it is updated; for example, combo 10 gives 1000 × 1.2 =
		// 1200.
		int addNum = 1000;
		addNum = (int)(addNum *(1f + DianDianMgr.Instance.combo_num*0.02f));
		DianDianMgr.Instance.SetRecord(addNum);
		DianDianMgr.Instance.AddPerfectNum();
		PointSpec.SetActive(true);
		PointSpec.GetComponent<UISpriteAnimation>().Reset();
		// Prefix by combo: under 20 blue, under 40 green, under 60 red, otherwise color. All tiers
		// use PointSpec here.
		if(DianDianMgr.Instance.combo_num<20)
		{
			PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-blue";
		}
		else if(DianDianMgr.Instance.combo_num<40)
		{
			PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-green";
		}
		else if(DianDianMgr.Instance.combo_num<60)
		{
			PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-red";
		}
		else
		{
			PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-color";
		}
		// Lifetime is about 0.6 s when the frame tween ends, so this value is near 0, normally
		// inside Cool, and the combo grows; otherwise the combo resets.
		if((Lifetime*1000+MissTime_after)<CoolTime_front && (Lifetime*1000+MissTime_after)>CoolTime_after)
		{
			DianDianMgr.Instance.combo_num++;
			DianDianMgr.Instance.ComboAni.SetCombo(DianDianMgr.Instance.combo_num);
		}else
			DianDianMgr.Instance.combo_num = 0;
	}
	
	/// <summary>
    /// 播放特效，播放完毕后自动销毁
    /// </summary>
    public void SpecAnimation()
    {
        // A preloaded circle leaves Animated false and shows nothing.
        if (preload_) return;
		Animated = true;
		
		// Hides the point and frame, then restarts the rank sprite's scale and alpha tweens so the
		// rank pops in again on reuse.
		PointAndFrame.SetActive(false);
		
		PointRank.SetActive(true);
		PointRank.GetComponent<TweenScale>().Reset();
		PointRank.GetComponent<TweenScale>().Play(true);		
		PointRank.GetComponent<TweenAlpha>().Reset();
		PointRank.GetComponent<TweenAlpha>().Play(true);		
		
		
		int addNum = 1000;
		// Milliseconds until the ideal moment: positive means early, negative means late. Lifetime
		// 0.63 gives 30, which is Perfect under the 50/-300 bounds. A timeout call from Update has
		// Lifetime below 0, so f_sum is below -600 and always lands in Miss.
		float f_sum = Lifetime*1000+MissTime_after;
		
		// Tiers are tested from narrowest to widest with strict bounds, and the first match wins;
		// Awake's values make each window contain the narrower ones.
		if(f_sum<PerfectTime_front && f_sum >PerfectTime_after)//Perfect范围
		{
			PointRank.GetComponent<UISprite>().spriteName = "Rank-Perfect";
			// Perfect gives 1000 points scaled by combo, where combo 25 gives 1000 × 1.5 = 1500.
			// Great, Cool and Bad multiply by 0.7, 0.4 and 0.1; Miss scores nothing.
			addNum = (int)(addNum *(1f + DianDianMgr.Instance.combo_num*0.02f));
			DianDianMgr.Instance.SetRecord(addNum);
			DianDianMgr.Instance.AddPerfectNum();
			// Every tier except Miss plays one effect pair picked by the combo before it is
			// updated: appfx00 with blue below 20, appfx01 with green below 40, appfx02 with
			// PointSpec2 red below 60, otherwise appfx03 with PointSpec2 color. Each pair's
			// particles are cleared before they replay.
			if(DianDianMgr.Instance.combo_num<20)
			{
				appfx00.SetActive(true);
				appfx00.transform.FindChild("APPFXsp01").GetComponent<ParticleSystem>().Clear();
				appfx00.transform.FindChild("APPFXsp01").GetComponent<ParticleSystem>().Play();
				appfx00.transform.FindChild("APPFXsp02").GetComponent<ParticleSystem>().Clear();
				appfx00.transform.FindChild("APPFXsp02").GetComponent<ParticleSystem>().Play();
				PointSpec.SetActive(true);
				//特效
				PointSpec.GetComponent<UISpriteAnimation>().Reset();
				PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-blue";
			}
			else if(DianDianMgr.Instance.combo_num<40)
			{
				appfx01.SetActive(true);
				appfx01.transform.FindChild("APPFXsp11").GetComponent<ParticleSystem>().Clear();
				appfx01.transform.FindChild("APPFXsp11").GetComponent<ParticleSystem>().Play();
				appfx01.transform.FindChild("APPFXsp12").GetComponent<ParticleSystem>().Clear();
				appfx01.transform.FindChild("APPFXsp12").GetComponent<ParticleSystem>().Play();
				PointSpec.SetActive(true);
				//特效
				PointSpec.GetComponent<UISpriteAnimation>().Reset();
				PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-green";
			}
			else if(DianDianMgr.Instance.combo_num<60)
			{
				appfx02.SetActive(true);
				appfx02.transform.FindChild("APPFXsp21").GetComponent<ParticleSystem>().Clear();
				appfx02.transform.FindChild("APPFXsp21").GetComponent<ParticleSystem>().Play();
				appfx02.transform.FindChild("APPFXsp22").GetComponent<ParticleSystem>().Clear();
				appfx02.transform.FindChild("APPFXsp22").GetComponent<ParticleSystem>().Play();
				PointSpec2.SetActive(true);
				//特效
				PointSpec2.GetComponent<UISpriteAnimation>().Reset();
				PointSpec2.GetComponent<UISpriteAnimation>().namePrefix = "level-red";
			}
			else
			{
				appfx03.SetActive(true);
				appfx03.transform.FindChild("APPFXsp31").GetComponent<ParticleSystem>().Clear();
				appfx03.transform.FindChild("APPFXsp31").GetComponent<ParticleSystem>().Play();
				appfx03.transform.FindChild("APPFXsp32").GetComponent<ParticleSystem>().Clear();
				appfx03.transform.FindChild("APPFXsp32").GetComponent<ParticleSystem>().Play();
				PointSpec2.SetActive(true);
				//特效
				PointSpec2.GetComponent<UISpriteAnimation>().Reset();
				PointSpec2.GetComponent<UISpriteAnimation>().namePrefix = "level-color";
			}
			
		}
		else if(f_sum<GreatTime_front && f_sum >GreatTime_after)//Great范围
		{	
			PointRank.GetComponent<UISprite>().spriteName = "Rank-Great";
			 	// Great is worth 70%; for example, combo 25 gives 1000 × 0.7 × 1.5 = 1050.
			 	addNum = (int)(addNum *0.7f * (1f + DianDianMgr.Instance.combo_num*0.02f));
			 	DianDianMgr.Instance.SetRecord(addNum);
			DianDianMgr.Instance.AddGreatNum();
			if(DianDianMgr.Instance.combo_num<20)
			{
				appfx00.SetActive(true);
				appfx00.transform.FindChild("APPFXsp01").GetComponent<ParticleSystem>().Clear();
				appfx00.transform.FindChild("APPFXsp01").GetComponent<ParticleSystem>().Play();
				appfx00.transform.FindChild("APPFXsp02").GetComponent<ParticleSystem>().Clear();
				appfx00.transform.FindChild("APPFXsp02").GetComponent<ParticleSystem>().Play();
				PointSpec.SetActive(true);
				//特效
				PointSpec.GetComponent<UISpriteAnimation>().Reset();
				PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-blue";
			}
			else if(DianDianMgr.Instance.combo_num<40)
			{
				appfx01.SetActive(true);
				appfx01.transform.FindChild("APPFXsp11").GetComponent<ParticleSystem>().Clear();
				appfx01.transform.FindChild("APPFXsp11").GetComponent<ParticleSystem>().Play();
				appfx01.transform.FindChild("APPFXsp12").GetComponent<ParticleSystem>().Clear();
				appfx01.transform.FindChild("APPFXsp12").GetComponent<ParticleSystem>().Play();
				PointSpec.SetActive(true);
				//特效
				PointSpec.GetComponent<UISpriteAnimation>().Reset();
				PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-green";
			}
			else if(DianDianMgr.Instance.combo_num<60)
			{
				appfx02.SetActive(true);
				appfx02.transform.FindChild("APPFXsp21").GetComponent<ParticleSystem>().Clear();
				appfx02.transform.FindChild("APPFXsp21").GetComponent<ParticleSystem>().Play();
				appfx02.transform.FindChild("APPFXsp22").GetComponent<ParticleSystem>().Clear();
				appfx02.transform.FindChild("APPFXsp22").GetComponent<ParticleSystem>().Play();
				PointSpec2.SetActive(true);
				//特效
				PointSpec2.GetComponent<UISpriteAnimation>().Reset();
				PointSpec2.GetComponent<UISpriteAnimation>().namePrefix = "level-red";
			}
			else
			{
				appfx03.SetActive(true);
				appfx03.transform.FindChild("APPFXsp31").GetComponent<ParticleSystem>().Clear();
				appfx03.transform.FindChild("APPFXsp31").GetComponent<ParticleSystem>().Play();
				appfx03.transform.FindChild("APPFXsp32").GetComponent<ParticleSystem>().Clear();
				appfx03.transform.FindChild("APPFXsp32").GetComponent<ParticleSystem>().Play();
				PointSpec2.SetActive(true);
				//特效
				PointSpec2.GetComponent<UISpriteAnimation>().Reset();
				PointSpec2.GetComponent<UISpriteAnimation>().namePrefix = "level-color";
			}
		}
		else if(f_sum<CoolTime_front && f_sum >CoolTime_after)//Cool范围
		{
			PointRank.GetComponent<UISprite>().spriteName = "Rank-Cool";
			 	// Cool is worth 40% and still keeps the combo going below.
			 	addNum = (int)(addNum *0.4f * (1f + DianDianMgr.Instance.combo_num*0.02f));
				DianDianMgr.Instance.SetRecord(addNum);
			DianDianMgr.Instance.AddCoolNum();
			if(DianDianMgr.Instance.combo_num<20)
			{
				appfx00.SetActive(true);
				appfx00.transform.FindChild("APPFXsp01").GetComponent<ParticleSystem>().Clear();
				appfx00.transform.FindChild("APPFXsp01").GetComponent<ParticleSystem>().Play();
				appfx00.transform.FindChild("APPFXsp02").GetComponent<ParticleSystem>().Clear();
				appfx00.transform.FindChild("APPFXsp02").GetComponent<ParticleSystem>().Play();
				PointSpec.SetActive(true);
				//特效
				PointSpec.GetComponent<UISpriteAnimation>().Reset();
				PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-blue";
			}
			else if(DianDianMgr.Instance.combo_num<40)
			{
				appfx01.SetActive(true);
				appfx01.transform.FindChild("APPFXsp11").GetComponent<ParticleSystem>().Clear();
				appfx01.transform.FindChild("APPFXsp11").GetComponent<ParticleSystem>().Play();
				appfx01.transform.FindChild("APPFXsp12").GetComponent<ParticleSystem>().Clear();
				appfx01.transform.FindChild("APPFXsp12").GetComponent<ParticleSystem>().Play();
				PointSpec.SetActive(true);
				//特效
				PointSpec.GetComponent<UISpriteAnimation>().Reset();
				PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-green";
			}
			else if(DianDianMgr.Instance.combo_num<60)
			{
				appfx02.SetActive(true);
				appfx02.transform.FindChild("APPFXsp21").GetComponent<ParticleSystem>().Clear();
				appfx02.transform.FindChild("APPFXsp21").GetComponent<ParticleSystem>().Play();
				appfx02.transform.FindChild("APPFXsp22").GetComponent<ParticleSystem>().Clear();
				appfx02.transform.FindChild("APPFXsp22").GetComponent<ParticleSystem>().Play();
				PointSpec2.SetActive(true);
				//特效
				PointSpec2.GetComponent<UISpriteAnimation>().Reset();
				PointSpec2.GetComponent<UISpriteAnimation>().namePrefix = "level-red";
			}
			else
			{
				appfx03.SetActive(true);
				appfx03.transform.FindChild("APPFXsp31").GetComponent<ParticleSystem>().Clear();
				appfx03.transform.FindChild("APPFXsp31").GetComponent<ParticleSystem>().Play();
				appfx03.transform.FindChild("APPFXsp32").GetComponent<ParticleSystem>().Clear();
				appfx03.transform.FindChild("APPFXsp32").GetComponent<ParticleSystem>().Play();
				PointSpec2.SetActive(true);
				//特效
				PointSpec2.GetComponent<UISpriteAnimation>().Reset();
				PointSpec2.GetComponent<UISpriteAnimation>().namePrefix = "level-color";
			}
		}
		else if(f_sum<BadTime_front && f_sum >BadTime_after)//Bad范围
		{	
		PointRank.GetComponent<UISprite>().spriteName = "Rank-Bad";
		 	// Bad is worth 10%, and the combo is reset below.
		 	addNum = (int)(addNum *0.1f * (1f + DianDianMgr.Instance.combo_num*0.02f));
		 	DianDianMgr.Instance.SetRecord(addNum);
		DianDianMgr.Instance.AddBadNum();
			if(DianDianMgr.Instance.combo_num<20)
			{
				appfx00.SetActive(true);
				appfx00.transform.FindChild("APPFXsp01").GetComponent<ParticleSystem>().Clear();
				appfx00.transform.FindChild("APPFXsp01").GetComponent<ParticleSystem>().Play();
				appfx00.transform.FindChild("APPFXsp02").GetComponent<ParticleSystem>().Clear();
				appfx00.transform.FindChild("APPFXsp02").GetComponent<ParticleSystem>().Play();
				PointSpec.SetActive(true);
				//特效
				PointSpec.GetComponent<UISpriteAnimation>().Reset();
				PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-blue";
			}
			else if(DianDianMgr.Instance.combo_num<40)
			{
				appfx01.SetActive(true);
				appfx01.transform.FindChild("APPFXsp11").GetComponent<ParticleSystem>().Clear();
				appfx01.transform.FindChild("APPFXsp11").GetComponent<ParticleSystem>().Play();
				appfx01.transform.FindChild("APPFXsp12").GetComponent<ParticleSystem>().Clear();
				appfx01.transform.FindChild("APPFXsp12").GetComponent<ParticleSystem>().Play();
				PointSpec.SetActive(true);
				//特效
				PointSpec.GetComponent<UISpriteAnimation>().Reset();
				PointSpec.GetComponent<UISpriteAnimation>().namePrefix = "level-green";
			}
			else if(DianDianMgr.Instance.combo_num<60)
			{
				appfx02.SetActive(true);
				appfx02.transform.FindChild("APPFXsp21").GetComponent<ParticleSystem>().Clear();
				appfx02.transform.FindChild("APPFXsp21").GetComponent<ParticleSystem>().Play();
				appfx02.transform.FindChild("APPFXsp22").GetComponent<ParticleSystem>().Clear();
				appfx02.transform.FindChild("APPFXsp22").GetComponent<ParticleSystem>().Play();
				PointSpec2.SetActive(true);
				//特效
				PointSpec2.GetComponent<UISpriteAnimation>().Reset();
				PointSpec2.GetComponent<UISpriteAnimation>().namePrefix = "level-red";
			}
			else
			{
				appfx03.SetActive(true);
				appfx03.transform.FindChild("APPFXsp31").GetComponent<ParticleSystem>().Clear();
				appfx03.transform.FindChild("APPFXsp31").GetComponent<ParticleSystem>().Play();
				appfx03.transform.FindChild("APPFXsp32").GetComponent<ParticleSystem>().Clear();
				appfx03.transform.FindChild("APPFXsp32").GetComponent<ParticleSystem>().Play();
				PointSpec2.SetActive(true);
				//特效
				PointSpec2.GetComponent<UISpriteAnimation>().Reset();
				PointSpec2.GetComponent<UISpriteAnimation>().namePrefix = "level-color";
			}
		}
		else	//Miss范围
		{
			// A miss only shows the rank sprite: no particles, sprite animation or score.
			PointRank.GetComponent<UISprite>().spriteName = "Rank-Miss";
		DianDianMgr.Instance.AddMissNum();
		}
		
		// The combo continues for Cool or better and resets on Bad or Miss. ComboAni is updated
		// only when the combo grows.
		if(f_sum<CoolTime_front && f_sum >CoolTime_after)
		{	
			DianDianMgr.Instance.combo_num++;
			DianDianMgr.Instance.ComboAni.SetCombo(DianDianMgr.Instance.combo_num);
		}else
			DianDianMgr.Instance.combo_num = 0;
    }
	
	/// <summary>
	/// 重新设置点、框的状态和位置
	/// </summary>
    public void InitPointData(Vector2 pos)
    {
		// Resets every per-lifetime flag so a reused circle is judged again from the start.
		PointAlpha = false;
		Autohit = DianDianMgr.Instance.AutoHit;
		preload_ = false;
		PointAndFrame.SetActive(true);
		PointObj.SetActive(true);

		PointSpec.SetActive(false);
		PointSpec2.SetActive(false);
        PointRank.SetActive(false);

        // Uses the same position mapping as CreatePoint.
        PointObj.transform.localPosition = new Vector3(pos.x*2.5f+65f-320,-pos.y*2.5f+480-190,0);
        // Restarting the frame tween sets a new ideal moment 1.5 times the come-out time from now.
        PointAndFrame.transform.FindChild("Frame").GetComponent<TweenScale>().Reset();
        PointAndFrame.transform.FindChild("Frame").transform.GetComponent<TweenScale>().Play(true);

		if(DianDianMgr.Instance.ChangeColor)
		{
			switch(DianDianMgr.Instance.ColorNow)
			{
			case 0:
				PointAndFrame.transform.FindChild("Point").GetComponent<UISprite>().spriteName = "SoloColor-a01";
				PointAndFrame.transform.FindChild("Frame").GetComponent<UISprite>().spriteName = "SoloColor-a02";
				break;
			case 1:
				PointAndFrame.transform.FindChild("Point").GetComponent<UISprite>().spriteName = "SoloColor-b01";
				PointAndFrame.transform.FindChild("Frame").GetComponent<UISprite>().spriteName = "SoloColor-b02";
				break;
			case 2:
				PointAndFrame.transform.FindChild("Point").GetComponent<UISprite>().spriteName = "SoloColor-c01";
				PointAndFrame.transform.FindChild("Frame").GetComponent<UISprite>().spriteName = "SoloColor-c02";
				break;
			case 3:
				PointAndFrame.transform.FindChild("Point").GetComponent<UISprite>().spriteName = "SoloColor-d01";
				PointAndFrame.transform.FindChild("Frame").GetComponent<UISprite>().spriteName = "SoloColor-d02";
				break;
			}
			
		}

		// Point is set only in Start, so this needs Start to have run. The colour tween waits for
		// Update, while the alpha fade-in restarts now.
		Point.GetComponent<UISprite>().color = new Color(0.7f, 0.7f, 0.7f, 0.2f);
		Point.GetComponent<TweenColor>().enabled = false;
		Point.GetComponent<TweenAlpha>().enabled = true;
		Point.GetComponent<TweenAlpha>().Reset();
		Point.GetComponent<TweenAlpha>().Play(true);
		// Same formula as in Awake, which keeps the countdown in step with the restarted frame
		// tween.
		Lifetime = DianDianMgr.Instance.fPointComeoutTime*3/2 + Math.Abs(MissTime_after)/1000;
		Animated = false;
    }
	
	/// <summary>
	/// Runs before the first Update: it caches Point and the effect roots, and hides the effects
	/// until a hit is judged.
	/// </summary>
	void Start(){
		Point = PointAndFrame.transform.FindChild("Point").gameObject;
		Point.GetComponent<UISprite>().color = new Color(0.7f, 0.7f, 0.7f, 0.2f);
		appfx00 = gameObject.transform.FindChild("appfx00").gameObject;
		appfx01 = gameObject.transform.FindChild("appfx01").gameObject;
		appfx02 = gameObject.transform.FindChild("appfx02").gameObject;
		appfx03 = gameObject.transform.FindChild("appfx03").gameObject;
		appfx00.SetActive(false);
		appfx01.SetActive(false);
		appfx02.SetActive(false);
		appfx03.SetActive(false);
	}
	
	void Update(){
		// Lifetime only decreases while the circle is active and the game is not paused.
		if(PointObj.activeSelf&&!DianDianMgr.Instance.paused){
			Lifetime = Lifetime-Time.deltaTime;
			Vector3 tpos;
			tpos = new Vector3();
			//x y不变，z轴往后
			tpos = PointObj.transform.localPosition;
			// Depth follows the countdown: 2.1 s left gives z -25.8, and 0 s left gives z -30.
			tpos.z = -30+Lifetime*2;
			PointObj.transform.localPosition = tpos;
			//如果特效播放完毕，销毁自身
			if(PointSpec.activeSelf && PointSpec.GetComponent<UISpriteAnimation>().isPlaying==false)
			{
				DetroySelf();
			}
			if(PointSpec2.activeSelf && PointSpec2.GetComponent<UISpriteAnimation>().isPlaying==false)
			{
				DetroySelf();
			}
			// Timing out unjudged calls SpecAnimation, which always rates it Miss.
			if(Lifetime<0 && !Animated)
			{

				SpecAnimation();
			}
			// The point's colour tween starts once when the circle enters the early Cool window,
			// for example 400 ms before the ideal moment at fast BPM.
			if((Lifetime*1000+MissTime_after)<CoolTime_front && !PointAlpha)
			{
				
				Point.GetComponent<TweenColor>().enabled = true;
				Point.GetComponent<TweenColor>().Reset();
				Point.GetComponent<TweenColor>().Play(true);
				PointAlpha = true;
			}

       	}
		// The frame tween is disabled during a pause and re-enabled afterwards, so it stays
		// aligned with Lifetime, which also stops counting.
		if(PointAndFrame.transform.FindChild("Frame").GetComponent<TweenScale>().enabled == false && DianDianMgr.Instance.paused == false )
		{
			PointAndFrame.transform.FindChild("Frame").GetComponent<TweenScale>().enabled = true;
		}
		else if(PointAndFrame.transform.FindChild("Frame").GetComponent<TweenScale>().enabled == true && DianDianMgr.Instance.paused == true )
		{
			PointAndFrame.transform.FindChild("Frame").GetComponent<TweenScale>().enabled = false;
		}
	}
	
	/// <summary>
	/// Shows the number on the circle's label, but only while HitNum is set; a byte allows 0 to
	/// 255.
	/// </summary>
	public void SetNumInCurrentSection(byte num)
	{
		PointAndFrame.transform.FindChild("PointNum").GetComponent<UILabel>().text = num.ToString();
		if (!DianDianMgr.Instance.HitNum)
		{
			PointAndFrame.transform.FindChild("PointNum").gameObject.SetActive(false);
		}else
		{
			PointAndFrame.transform.FindChild("PointNum").gameObject.SetActive(true);
		}
	}
}
