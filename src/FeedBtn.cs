/*
 * Controls the feed button and its pop-up panel of per-fodder use buttons. SetFeedInfo lazily
 * creates one FeedUseBtn per fodder ID. It shows that button in the grid when its amount is
 * positive, or parks it under this object when the amount is zero. Every show or hide resizes the
 * panel from the number of buttons holding a positive amount. ExpandUI, ForceExpandUI, HideUI and
 * OnOpenFeedPanel open and close the panel and coordinate with other aquarium UI through
 * CAquariumUIMgr, while UpdateFeedMode restyles the main button for feed mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class FeedBtn : MonoBehaviour {

    private const string SPRITE_NORMAL = "Button-Feed";
    private const string SPRITE_INUSE = "Button-FeedInUsed";

    private const float FEED_PANEL_HEIGHT = 150.0f;     // feed window容器的base高度
    private const float FEED_BTN_HEIGHT = 95.0f;        // 单个feedBtn的高度
    private const float FEED_GRID_OFFSET = 135.0f;      // feedBtn相对于feed window的偏移量

    /// <summary>
    /// True while the panel is open; OnOpenFeedPanel reads it to choose between expanding and
    /// hiding.
    /// </summary>
    private bool bIsExpending = false; // 是否伸展开来                       
    /// <summary>
    /// Time.time of the last expansion; HideUI ignores calls made within Const.UI_DELAY_TIME of it.
    /// </summary>
    private float m_fLastTrigger = 0.0f; // 上次触发伸展时的时间

    private FeedAmount m_oFeedAmount;
    private GameObject m_oFeedPanel;
    private Transform m_tfmFeedPanelBG;
    private Transform m_tfmFeedWindowGrid;
    private UISprite m_oFeedBtnSprite;

    /// <summary>
    /// Both dictionaries are filled together in CreateFodderBtn, so they always share the same
    /// keys; no entry is ever removed.
    /// </summary>
    private Dictionary<uint, GameObject> m_dictFeedUseBtnObjDict = new Dictionary<uint, GameObject>();
    private Dictionary<uint, FeedUseBtn> m_dictFeedUseBtnDict = new Dictionary<uint, FeedUseBtn>();

    void Awake()
    {
        m_oFeedAmount = transform.Find("Btn_OpenFeedPanel/FeedAmount").GetComponent<FeedAmount>();
        m_oFeedPanel = transform.Find("FeedPanel").gameObject;
        m_tfmFeedPanelBG = transform.Find("FeedPanel/Sprite_Panel");
        m_tfmFeedWindowGrid = transform.Find("FeedPanel/Grid_FeedUseBtn");
        m_oFeedBtnSprite = transform.Find("Btn_OpenFeedPanel/Background").GetComponent<UISprite>();
        m_fLastTrigger = 0.0f;
    }

    // Use this for initialization
    void Start()
    {
        // Starts with an empty amount badge and asks HideUI to collapse the panel, subject to its
        // delay check.
        m_oFeedAmount.SetFeedAmount(0);
        HideUI();
    }

    /// <summary>
    /// 根据需求，设置喂食按钮上的图片和数量显示
    /// </summary>
    /// <param name="uiFeedID">鱼食Id</param>
    /// <param name="uiAmount">鱼食数量</param>
    public void SetFeedInfo(uint uiFeedID, uint uiAmount)
    {
        if (!m_dictFeedUseBtnDict.ContainsKey(uiFeedID))         // 如果还没有创建过这种食物对应的button就要先创建
        {
            CreateFodderBtn(uiFeedID);
        }
        // The amount is stored before the show/hide branch because AdjustFeedPanel counts shown
        // kinds from these stored amounts.
        m_dictFeedUseBtnDict[uiFeedID].SetFeedAmount(uiAmount);         // 设置按钮的喂食数量
        if (uiAmount > 0)                                              // 如果数量大于0的话就要让它显示出来
        {
            ShowFodderBtn(uiFeedID, uiAmount);
        }
        else                                                          // 等于0的话就要隐藏起来
        {
            HideFodderBtn(uiFeedID);
        }
    }

    /// <summary>
    /// 创建喂食按钮
    /// </summary>
    /// <param name="uiFeedID">鱼食Id</param>
    private void CreateFodderBtn(uint uiFeedID)
    {
        // The instance is created with no parent and only joins the grid when ShowFodderBtn
        // reparents it.
        GameObject o = Instantiate(Resources.Load("Prefabs/Aquarium/feedUseBtn")) as GameObject;
        FeedUseBtn b = o.GetComponent<FeedUseBtn>();
        b.SetFeedID(uiFeedID);
        m_dictFeedUseBtnObjDict.Add(uiFeedID, o);
        m_dictFeedUseBtnDict.Add(uiFeedID, b);
    }

    /// <summary>
    /// 显示喂食按钮, 会根据数量自行调整台面的大小
    /// </summary>
    /// <param name="uiFeedID">喂食按钮Id</param>
    /// <param name="uiAmount">鱼食数量</param>
    private void ShowFodderBtn(uint uiFeedID, uint uiAmount)
    {
        if (m_dictFeedUseBtnObjDict.ContainsKey(uiFeedID))       // 如果已经创建过喂食按钮
        {
            // Moving the button under the grid and activating it before Reposition lets UIGrid lay
            // it out with the other visible buttons.
            m_dictFeedUseBtnObjDict[uiFeedID].transform.parent = m_tfmFeedWindowGrid;          // 先把父对象设置为喂食按钮的容器
            m_dictFeedUseBtnObjDict[uiFeedID].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            m_dictFeedUseBtnObjDict[uiFeedID].SetActive(true);              // 设置成活动对象
            m_tfmFeedWindowGrid.GetComponent<UIGrid>().Reposition();
        }
        if (m_dictFeedUseBtnDict.ContainsKey(uiFeedID))
        {
            m_dictFeedUseBtnDict[uiFeedID].SetFeedAmount(uiAmount);         // 更新一下鱼食的数量
        }
        AdjustFeedPanel();                              // 调整喂食容器的大小
    }

    /// <summary>
    /// 隐藏喂食按钮的显示，会根据数量自行调整台面的大小
    /// </summary>
    /// <param name="uiFeedID">鱼食按钮Id</param>
    private void HideFodderBtn(uint uiFeedID)
    {
        if (m_dictFeedUseBtnObjDict.ContainsKey(uiFeedID))                 // 如果已经创建过喂食按钮
        {
            // Reparenting out of the grid before Reposition lets UIGrid lay out only the buttons
            // still shown; the button is then deactivated but kept for reuse.
            m_dictFeedUseBtnObjDict[uiFeedID].transform.parent = transform;          // 先把父对象设置为自身
            m_tfmFeedWindowGrid.GetComponent<UIGrid>().Reposition();
            m_dictFeedUseBtnObjDict[uiFeedID].SetActive(false);              // 设置成非活动对象
        }
        AdjustFeedPanel();                              // 调整喂食容器的大小
    }

    /// <summary>
    /// 调整喂食按钮容器的大小
    /// </summary>
    private void AdjustFeedPanel()
    {
        Vector3 v3CurrentScale = m_tfmFeedPanelBG.localScale;   // 获取当前的缩放
        int iKindCnt = 0;
        foreach (var pair in m_dictFeedUseBtnDict)          // 如果数量大于0，说明有显示按钮，就要调整父底板的高度
        {
            if (pair.Value.GetFeedAmount() > 0)
            {
                iKindCnt++;
            }
        }
        // Example: two kinds with positive amounts give a background height of 150 + 2 × 95 = 340
        // and a grid y of 135 + 2 × 95 = 325; with none shown the height stays at the base 150.
        float fNewHeight = FEED_PANEL_HEIGHT + iKindCnt * FEED_BTN_HEIGHT;        // 按照当前显示出来的种类数量调整容器的大小
        m_tfmFeedPanelBG.localScale = new Vector3(v3CurrentScale.x, fNewHeight, 1.0f);

        float fLocPosY = FEED_GRID_OFFSET + iKindCnt * FEED_BTN_HEIGHT;           // 按照当前显示出来的种类数量调整喂食按钮的偏移位置
        m_tfmFeedWindowGrid.localPosition = new Vector3(0.0f, fLocPosY, 0.0f);
    }

    /// <summary>
    /// Opens the panel regardless of layout, stamps the trigger time used by HideUI's delay and
    /// requests fresh feed data. It clears the FeedUI TweenPosition's finish callback so that
    /// tween's completion calls nothing. When the buy-fish button is visible, it also toggles the
    /// small fish UI.
    /// </summary>
    public void ForceExpandUI()
    {
        m_fLastTrigger = Time.time;
        bIsExpending = true;
        m_oFeedPanel.SetActive(true);

        Libs.AquariumMgr_.RequestFeedData();
        CAquariumUIMgr.Instance.FeedUI.GetComponent<TweenPosition>().eventReceiver = null;
        CAquariumUIMgr.Instance.FeedUI.GetComponent<TweenPosition>().callWhenFinished = string.Empty;

        if (CAquariumUIMgr.Instance.BtnBuyFish.activeSelf)
        {
            CAquariumUIMgr.Instance.ScaleFishSmallUIBtn.GetComponent<ScaleFishSmallUI>().SwitchUI();
        }
    }

    /// <summary>
    /// Same steps as ForceExpandUI. When LightBtn's local y is below 51, it delegates to
    /// ForceExpandUI. Otherwise it proceeds only if ScaleUIBtn.flag is set.
    /// </summary>
    public void ExpandUI()
    {
        if (CAquariumUIMgr.Instance.LightBtn.transform.localPosition.y < 51f)
        {
            ForceExpandUI();
            return;
        }
        if (!ScaleUIBtn.flag)
        {
            return;
        }
        m_fLastTrigger = Time.time;
        bIsExpending = true;
        m_oFeedPanel.SetActive(true);

        Libs.AquariumMgr_.RequestFeedData();
        CAquariumUIMgr.Instance.FeedUI.GetComponent<TweenPosition>().eventReceiver = null;
        CAquariumUIMgr.Instance.FeedUI.GetComponent<TweenPosition>().callWhenFinished = string.Empty;

        if (CAquariumUIMgr.Instance.BtnBuyFish.activeSelf)
        {
            CAquariumUIMgr.Instance.ScaleFishSmallUIBtn.GetComponent<ScaleFishSmallUI>().SwitchUI();
        }
    }

    /// <summary>
    /// Closes the panel without the delay check that HideUI applies.
    /// </summary>
    public void ForceHideUI()
    {
        bIsExpending = false;
        m_oFeedPanel.SetActive(false);

    }

    public void HideUI()
    {
        // Example: after an expansion at Time.time 10, a HideUI call arriving before 10 +
        // Const.UI_DELAY_TIME returns without closing anything.
        if (Time.time - m_fLastTrigger < Const.UI_DELAY_TIME)
        {
            return;
        }
        bIsExpending = false;
        m_oFeedPanel.SetActive(false);
    }

    /// <summary>
    /// Outside feed mode the badge is reset to 0, whatever amount is passed.
    /// </summary>
    public void UpdateFeedMode(bool IsFeedMode, uint uiFeedAmount)
    {
        if (!IsFeedMode)
        {
            m_oFeedBtnSprite.spriteName = SPRITE_NORMAL;
            m_oFeedAmount.SetFeedAmount(0);
        }
        else
        {
            m_oFeedBtnSprite.spriteName = SPRITE_INUSE;
            m_oFeedAmount.SetFeedAmount(uiFeedAmount);
        }
    }

    /// <summary>
    /// While feed mode is on, a press only leaves feed mode by passing 0. It may also replay the
    /// FeedUI tween forward, when FeedUI is above y 100 and LightBtn below y 100; the panel's open
    /// state is untouched. Otherwise the press toggles the panel, and closing it also passes 0 to
    /// SetFeedMode.
    /// </summary>
    void OnOpenFeedPanel()
    {
        if(Libs.AquariumMgr_.GetFeedMode())
        {
            Libs.AquariumMgr_.SetFeedMode(0);
            if(CAquariumUIMgr.Instance.FeedUI.transform.localPosition.y > 100f)
            {
                if (CAquariumUIMgr.Instance.LightBtn.transform.localPosition.y < 100f)
                {
                    CAquariumUIMgr.Instance.FeedUI.GetComponent<TweenPosition>().Play(true);
                }
            }
            return;
        }

        if (!bIsExpending)
        {
            ExpandUI();
        }
        else
        {
            HideUI();
            Libs.AquariumMgr_.SetFeedMode(0);
        }
    }

}
