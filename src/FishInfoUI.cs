/*
 * Timed info panel for one fish. ShowFishInfo stores the fish ID, sets the growth-period icon,
 * name and image, hides the top bar and slides the panel in with its TweenPosition. Update then
 * refreshes the feed and spawn bars and time labels every frame for DISPLAY_TIME seconds, after
 * which it plays the tween backward and sets m_bIsHiding. HideFishInfoDone deactivates the panel
 * and restores the top bar only while that flag is set; ForceHideFishInfo sets the flag and hides
 * at once.
 */
using UnityEngine;
using System;

public class FishInfoUI : MonoBehaviour {

    private const float DISPLAY_TIME = 6.0f;       // 设定一个固定的显示时间，持续这么多秒之后收回。

    private uint m_uiFishID;

    /// <summary>
    /// Starts at -1 with m_bIsHiding true, so Update does nothing until ShowFishInfo arms the
    /// timer.
    /// </summary>
    private float m_fTimePass = -1.0f;     // 已经过去的时间，负数为未激活状态，到0的时候停止运算，判断是否需要收起来

    private bool m_bIsHiding = true;        // 是否已经收起来了，是的话就要隐藏显示出来的panel了。

    private GameObject m_poFishInfoObj;
    private Transform m_poFishInfoUITfm;
    private UISprite m_poFishPeriodSprite;

    private string m_sFishAtlasName;
    private string m_sFishSpriteName;

    private UIFilledSprite m_poFeedBarSprite;
    private UIFilledSprite m_poSpawnBarSprite;
    private UILabel m_poFeedTimeLabel;
    private UILabel m_poSpawnTimeLabel;
    private UILabel m_poFishNameLabel;
    private TweenPosition m_poTweenPosition;
    FishImgLoader m_oFishImgLoader;
    void Awake()
    {
        m_poFishInfoObj = this.gameObject;
        m_poFishInfoUITfm = this.transform;
        m_poTweenPosition = transform.GetComponent<TweenPosition>();
        m_poFishNameLabel = m_poFishInfoUITfm.FindChild("fishName").GetComponent<UILabel>();
        m_oFishImgLoader = m_poFishInfoUITfm.FindChild("fishImg").GetComponent<FishImgLoader>();
        m_poFishPeriodSprite = m_poFishInfoUITfm.FindChild("fishPeriod").GetComponent<UISprite>();
        m_poFeedBarSprite = m_poFishInfoUITfm.FindChild("feedInfo").FindChild("feedBar").GetComponent<UIFilledSprite>();
        m_poFeedTimeLabel = m_poFishInfoUITfm.FindChild("feedInfo").FindChild("feedTime").GetComponent<UILabel>();
        m_poSpawnBarSprite = m_poFishInfoUITfm.FindChild("spawnInfo").FindChild("spawnBar").GetComponent<UIFilledSprite>();
        m_poSpawnTimeLabel = m_poFishInfoUITfm.FindChild("spawnInfo").FindChild("spawnTime").GetComponent<UILabel>();

        // Forward play moves the panel from y 100 to y -100; the backward play at expiry returns
        // it to y 100.
        m_poTweenPosition.from = new Vector3(0, 100, 0);
        m_poTweenPosition.to = new Vector3(0, -100, 0);

        m_poFishInfoObj.SetActive(false);
    }

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        // 在活动状态的情况下运算
	    if(m_fTimePass <= 0)
        {
            // “等待隐藏”状态为是的情况下，不运行Update中后面的操作，如果为否则进行隐藏操作。
            if (m_bIsHiding) return;

            // Runs once per expiry: after the flag is set, later frames return early until
            // ShowFishInfo clears it.
            m_poTweenPosition.Play(false);
            m_bIsHiding = true;
        }
        else
        {
            // Progress and remaining times are read from the aquarium manager by fish ID on each
            // frame, so they follow live values while the panel is shown.
            UpdateFishInfo();
            m_fTimePass -= Time.deltaTime;
        }
	}

    /// <summary>
    /// 刷新界面数据, 对FishInfoFrame与FishAdvancePage对象重置时间，设置为激活状态
    /// </summary>
    public void ShowFishInfo(uint uiFishID, uint uiFishKind)
    {
        m_uiFishID = uiFishID;
        SetupFishPeriodSprite();
        CAquariumUIMgr.Instance.HideTopBar();

        // 设置显示时间
        m_fTimePass = DISPLAY_TIME;
        // Clearing the flag makes HideFishInfoDone do nothing until the next expiry or forced
        // hide.
        m_bIsHiding = false;

        //设置界面
        m_poFishInfoObj.SetActive(true);
        m_poTweenPosition.Play(true);

        //设置文字和鱼图像
        m_poFishNameLabel.text = Libs.AquariumMgr_.GetFishNameByFishKind(uiFishKind);
        m_oFishImgLoader.SetFishImg(uiFishKind);
    }

    /// <summary>
    /// 隐藏FishInfoFrame与FishAdvancePage对象
    /// </summary>
    public void HideFishInfoDone()
    {
        // 需要再次确认是否已经可以隐藏，因为TweenScale支持强制隐藏
        if (m_bIsHiding)
        {
            m_poFishInfoObj.SetActive(false);
            CAquariumUIMgr.Instance.ShowTopBar();
        }
    }

    /// <summary>
    /// 强制隐藏Fish info。
    /// </summary>
    public void ForceHideFishInfo()
    {
        m_bIsHiding = true;
        HideFishInfoDone();
    }

    /// <summary>
    /// 设置鱼成长周期图标
    /// </summary>
    void SetupFishPeriodSprite()
    {
        // Periods outside these four cases leave the previous sprite name in place.
        eAQUARIUM_FISH_PERIOD enPeriod = (eAQUARIUM_FISH_PERIOD)Libs.AquariumMgr_.GetFishPeriod(m_uiFishID);
        switch (enPeriod)
        {
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CHILDHOOD:
                m_poFishPeriodSprite.spriteName = "Period-Baby";
                break;
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_ADULTHOOD:
                m_poFishPeriodSprite.spriteName = "Period-Strong";
                break;
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CROWN:
                m_poFishPeriodSprite.spriteName = "Period-King";
                break;
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_DIAMOND:
                m_poFishPeriodSprite.spriteName = "Period-Diamond";
                break;
        }
    }

    /// <summary>
    /// 不断更新喂食及繁殖进度条，当点击显示了菜单的时候才需要进行这些更新.
    /// </summary>
    void UpdateFishInfo()
    {
        // 刷新进度条和时间字符串
        m_poFeedBarSprite.fillAmount = Libs.AquariumMgr_.GetFishFeedProgress(m_uiFishID);
        m_poSpawnBarSprite.fillAmount = Libs.AquariumMgr_.GetFishSpawnProgress(m_uiFishID);

        m_poFeedTimeLabel.text = ConvertTimeString(Libs.AquariumMgr_.GetFishFeedTime(m_uiFishID));
        m_poSpawnTimeLabel.text = ConvertTimeString(Libs.AquariumMgr_.GetFishSpawnTime(m_uiFishID));

    }

    /// <summary>
    /// 将秒计时时间转化为 小时:分钟:秒 的样式
    /// </summary>
    /// <returns>格式化后的字符串</returns>
    /// <param name="secs">秒计时时间</param>
    private string ConvertTimeString(uint secs)
    {
        TimeSpan t = TimeSpan.FromSeconds(secs);
        // Hours excludes whole days: 3725 seconds gives 01:02:05, while 90000 seconds (one day and
        // one hour) gives 01:00:00.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
    }
}
