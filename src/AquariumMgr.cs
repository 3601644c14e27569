/*
 * Keeps the client-side state of an aquarium scene: the host's tank data, the fish split between
 * the visible tank and the hidden depot, pooled feed pellets, dropped prizes and a fish speech
 * bubble. Server replies flow in through setters such as SetAquarium, SetLevelUpData, SetFryData,
 * FishUpDate and SetFeedAmount. Touch, shake and swipe callbacks turn player input into feed
 * requests, scares and prize pickups. Update moves fish, feed, prizes and the dialog each frame,
 * but only while the aquarium scene is current. CheckIdentity must run on entry: it resets the
 * state, stores the host ID and sends the data requests whose replies rebuild the tank. Fish, feed
 * and prize objects are hidden and reused rather than destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using static Libs;
using muse;

public class AquariumMgr : MonoBehaviour
{
    /* member variables */
    tagAQUARIUM_HOST_DATA m_tAquariumData = new tagAQUARIUM_HOST_DATA();
    /// <summary>
    /// Public fields with no reader in this class; other code may set or read them directly.
    /// </summary>
    public List<tagAQUARIUM_FISH_DATA> oAQUARIUM_FISH_DATA_List = new List<tagAQUARIUM_FISH_DATA>();
    public List<GameObject> oFish_Data_UI = new List<GameObject>();

    public tagAQUARIUM_LEVEL_UP_ACK _tagAQUARIUM_LEVEL_UP_ACK = new tagAQUARIUM_LEVEL_UP_ACK();
    public tagAQUARIUM_BUY_REQ _tagAQUARIUM_BUY_REQ = new tagAQUARIUM_BUY_REQ();

    /* Delete List */
    List<CAquariumFish> m_oListDeadFish = new List<CAquariumFish>();
    /* 魚列表 */
    Dictionary<uint, CAquariumFish> m_oMapFish = new Dictionary<uint, CAquariumFish>();
    /* 販賣中魚列表 */
    Dictionary<uint, CAquariumFish> m_oListTankFish = new Dictionary<uint, CAquariumFish>();
    /* 庫存中魚列表 */
    Dictionary<uint, CAquariumFish> m_oListDepotFish = new Dictionary<uint, CAquariumFish>();

    // 升級資料 
    Dictionary<byte, tagAQUARIUM_LEVEL_UP_ACK> m_oMapLevelData = new Dictionary<byte, tagAQUARIUM_LEVEL_UP_ACK>();
    // 魚苗列表
    Dictionary<int, tagAQUARIUM_FISH_DATA> m_oMapBuyFry = new Dictionary<int, tagAQUARIUM_FISH_DATA>();
    // 特價魚苗列表
    Dictionary<int, tagAQUARIUM_FISH_DATA> m_oMapBuyFry_OnSale = new Dictionary<int, tagAQUARIUM_FISH_DATA>();
    //  已擁有寶物
    Dictionary<uint, tagAQUARIUM_USER_TREASURE_DATA> m_oMapUserTreasure = new Dictionary<uint, tagAQUARIUM_USER_TREASURE_DATA>(); 
    /* 購買飼料列表 */
    List<tagAQUARIUM_FODDER_SETTING_DATA> m_oListBuyFeed = new List<tagAQUARIUM_FODDER_SETTING_DATA>();
    /* 玩家擁有飼料量 */
    Dictionary<uint, ushort> m_oMapFeedAmount = new Dictionary<uint, ushort>();
    /* 飼料列表 */
    List<CAquariumFeed> m_oListFeed = new List<CAquariumFeed>();
    /* 餵食的飼料種類 */
    uint m_uiFeedingID = 0;
    /* 已點擊餵食的飼料種類 */
    uint m_uiFeededID = 0;
    /* 飼料列表索引 */
    static byte s_ucAquaFeedID = 0;

    /* 掉寶列表 */
    List<CPrize> m_oListPrize = new List<CPrize>();

    /// <summary>
    /// Written nowhere in this class.
    /// </summary>
    bool m_bPlaying;

    /* for Aquarium Visitor */
    tagAQUARIUM_VISITOR_COPY m_tAquariumVisitorCopy;

    /* 魚缸是否點亮 */
    bool m_IsBright;
    /* 返回按鈕點擊flag */
    bool m_bClickFlag;

    /* 魚缸系統資源載入是否完成 */
    bool m_bIsReady;

    /* 對白畫面 */
    float m_fDialogTime;
    GameObject m_poDialogObj;
    UILabel m_poDialogLabel;
    CAquariumFish m_poDialogFish;

    /* 玩家ID */
    uint m_uiPlayerID;

    /* 魚缸主人ID */
    uint m_uiHostID;


    /// <summary>
    /// Experience value held just before the first rise seen since the last reset. It stays fixed
    /// until Init or Reset clears it to 0.
    /// </summary>
    uint m_uiExpLag = 0;

    /* Register callbacks */
    static muse.Muse.runnable bt;

    CAquariumCsv m_poAquaCsv;
    CAquariumPicCsv m_poAquaPicCsv;
    
    #region Singleton
    private static AquariumMgr _Instance = null;

    /// <summary>
    /// Lazy singleton. The first access creates a GameObject kept across scene loads, attaches the
    /// component and runs Init, so Init must not read Instance itself.
    /// </summary>
    public static AquariumMgr Instance
    {
		get
        {
			if(_Instance == null)
            {
                GameObject poAquaMgerObj = new GameObject("AquariumMgr");
				DontDestroyOnLoad(poAquaMgerObj);
				_Instance = poAquaMgerObj.AddComponent<AquariumMgr>();
                _Instance.Init();
			}
			return _Instance;
		}
	}
    #endregion

    #region public APIs
    /// <summary>
    /// Starts the asynchronous CSV load, rebuilds every container and registers the device, scene
    /// and purchase callbacks. GetAquariumCsv returns null until LoadComplete has run.
    /// </summary>
    public void Init()
    {
        StaticMethods.DebugLog("Init AquaMgr");

        LoadResource();
        /* tankInfo List and Dictionary Initialized */
        m_oListDeadFish = new List<CAquariumFish>();
        m_oMapFish = new Dictionary<uint, CAquariumFish>();
        m_oListTankFish = new Dictionary<uint, CAquariumFish>();
        m_oListDepotFish = new Dictionary<uint, CAquariumFish>();
        m_oListFeed = new List<CAquariumFeed>();
        m_oMapLevelData = new Dictionary<byte, tagAQUARIUM_LEVEL_UP_ACK>();
        m_oMapBuyFry = new Dictionary<int, tagAQUARIUM_FISH_DATA>();
        m_oMapBuyFry_OnSale = new Dictionary<int, tagAQUARIUM_FISH_DATA>();
        m_oMapUserTreasure = new Dictionary<uint, tagAQUARIUM_USER_TREASURE_DATA>();
        m_oListBuyFeed = new List<tagAQUARIUM_FODDER_SETTING_DATA>();
        m_oMapFeedAmount = new Dictionary<uint, ushort>();
        m_oListPrize = new List<CPrize>();

        /* variable initialized and data is requested */
        m_IsBright = true;
        m_bClickFlag = true;
        m_uiFeedingID = 0;

        m_uiPlayerID = ConnectionDataMgr.Instance.Info.idx;

        m_uiExpLag = 0;

        m_fDialogTime = 0;
        m_poDialogObj = null;
        m_poDialogFish = null;

        /* CallBcak */
        DeviceInputMgr.SetShakeCallback(OnShakeTank);
        DeviceInputMgr.SetSwipeTrackCallback(OnSwipeTrack);
        SceneMgr.SetLeaveSceneCallback(OnLeaveScene);
        // Purchase awards arrive through this listener, which refreshes the tank data from the
        // server.
        Muse.setOnGetAwardListener(OnInAppPurchaseComplete);
    }

    /// <summary>
    /// Clears per-visit state and hides the scene's recharge button. m_oMapLevelData and
    /// m_tAquariumData are not cleared, so level settings and the last host data survive a reset.
    /// Only the leave-scene callback is registered again here.
    /// </summary>
    public void Reset()
    {
        Debug.Log("Reset Aquarium~~~~");
        m_IsBright = true;
        m_bClickFlag = true;
        m_uiFeedingID = 0;

        m_uiPlayerID = ConnectionDataMgr.Instance.Info.idx;

        m_uiExpLag = 0;

        m_fDialogTime = 0;
        m_poDialogObj = null;
        m_poDialogFish = null;

        /* tankInfo List and Dictionary Initialized */
        m_oListDeadFish.Clear();
        m_oMapFish.Clear();
        m_oListTankFish.Clear();
        m_oListDepotFish.Clear();
        m_oMapBuyFry.Clear();
        m_oMapBuyFry_OnSale.Clear();
        m_oMapUserTreasure.Clear();
        m_oListBuyFeed.Clear();
        m_oMapFeedAmount.Clear();
        m_oListFeed.Clear();
        m_oListPrize.Clear();

        /* callback reset */
        SceneMgr.SetLeaveSceneCallback(OnLeaveScene); 
        // The loading page stays up until SetReady sets this flag again.
        m_bIsReady = false;

        ScaleUIBtn.flag = true;

        if(GameObject.Find("Btn_Recharge") != null)
            GameObject.Find("Btn_Recharge").SetActive(false);

        if(GameObject.Find("Label_ShellNumber") != null)
            GameObject.Find("Label_ShellNumber").transform.localPosition = new Vector3(42.5f, -1.5f, -80f);
    }

    void OnInAppPurchaseComplete()
    {
        // The listener may fire off the main thread, so the request is queued onto Unity's main
        // thread.
        muse.Muse.runOnMainThread(delegate()
        {
            Libs.NetPacket_.C2SOCIAL_AQUARIUM_REFRESH_REQ((byte)3);
            return;
        });
    }

    public void OnLeaveScene(ENUM_SCENE eSourceScene)
    {
        // RecycleFeed must run before Reset. Reset empties m_oListFeed, and after that any pellets
        // still in the water could no longer be reported to the server.
        if(ENUM_SCENE.Aquarium == eSourceScene)
        {
            RecycleFeed();
            Reset();
        }
    }

    void LoadResource()
    {
        StaticMethods.DebugLog("LoadResource-------------------------------------------");
        // Asynchronous: LoadComplete receives the pack later, so the CSV readers are null until
        // then.
        CResourceMgr.Instance.LoadAsset("Aqua_Data", LoadComplete);
    }

    public void LoadComplete(ResourcePack res)
    {
        StaticMethods.DebugLog("LoadComplete-------------------------------------------");

        /* Load Csv */
        m_poAquaCsv = new CAquariumCsv();
        m_poAquaPicCsv = new CAquariumPicCsv();

        m_poAquaCsv.LoadAquariumCsv(res.GetText("AquariumData"));
        m_poAquaPicCsv.LoadAquariumPicCsv(res.GetText("AquariumPic"));
    }

    // Update is called once per frame
    void Update()
    {
        /* 不在魚缸畫面，則下面的狀態都不再需要執行 */
        if (SceneMgr.GetCurrentScene() != ENUM_SCENE.Aquarium)
            return;

        // One frame's delta is shared by all refreshes. Fish are refreshed first so they can pick
        // targets from the feed positions of the previous frame.
        float fTimePass = Time.deltaTime;

        if (m_oListTankFish.Count > 0)
        {
            RefreshFish(fTimePass);
        }

        if (m_oListFeed.Count > 0)
        {
            RefreshFeedPos(fTimePass);
        }

        if (m_oListPrize.Count > 0)
        {
            RefreshPrize(fTimePass);
        }

        RefreshDialogUI(fTimePass);
    }

    public CAquariumCsv GetAquariumCsv()
    {
        return m_poAquaCsv;
    }

    public CAquariumPicCsv GetAquariumPicCsv()
    {
        return m_poAquaPicCsv;
    }

    /// <summary>
    /// The loading page is hidden only once both this manager and CAquariumUIMgr report ready. If
    /// the UI is not ready yet, this call leaves the page up.
    /// </summary>
    public void SetReady()
    {
        m_bIsReady = true;
        if (CAquariumUIMgr.Instance.IsReady())
        {
            UIMgr.HideLoadingPage();
        }
        // Each call appends another 32 pellets, so calling SetReady twice without a Reset in
        // between doubles the pool.
        PreCreateFeed();
    }

    public bool IsReady()
    {
        return m_bIsReady;
    }

    public uint GetPlayerID()
    {
        return m_uiPlayerID;
    }

    public uint GetHostID()
    {
        return m_uiHostID;
    }

    public void SetHostID(uint uiHostID)
    {
        m_uiHostID = uiHostID;
    }

    /// <summary>
    /// Fills the feed pool with 32 hidden pellets. s_ucAquaFeedID is static and never reset, so
    /// indexes keep rising across visits and wrap from 255 to 0. Because 256 is a multiple of 32, a
    /// single batch never repeats an index.
    /// </summary>
    public void PreCreateFeed()
    {
        for (int i = 0; i < 32; ++i)
        {
            CAquariumFeed oFeed = CAquariumFeed.CreateFeed();
            oFeed.ucIndex = s_ucAquaFeedID;
            s_ucAquaFeedID++;
            m_oListFeed.Add(oFeed);
        }
    }

    /// <summary>
    /// Ignored outside the aquarium scene. A pooled fish is re-initialised if one is available;
    /// otherwise a new one is built. Dictionary.Add throws ArgumentException if the fish ID is
    /// already in m_oMapFish, so the caller must not create the same ID twice.
    /// </summary>
    public void CreateFish(tagAQUARIUM_FISH_DATA ptFish, bool bOpening)
    {
        if (SceneMgr.GetCurrentScene() != ENUM_SCENE.Aquarium)
            return;

        CAquariumFish oFish = null;
        if (m_oListDeadFish.Count > 0)
        {
            oFish = m_oListDeadFish[0];
            m_oListDeadFish.Remove(oFish);
            oFish.InitFishData(ptFish, bOpening);
        }
        else
        {
            oFish = CAquariumFish.CreateFish(ptFish, bOpening);
        }

        m_oMapFish.Add(ptFish.uiFishID, oFish);

        /* 寄售中的魚 */
        if (ptFish.bPosition_bCoinType)
        {
            /* 放入寄售中的魚列表 */
            if (!m_oListDepotFish.ContainsKey(ptFish.uiFishID))
            {
                m_oListDepotFish.Add(ptFish.uiFishID, oFish);

                /* 寄售中的魚無需顯示 */
                oFish.SetVisible(false);
            }
        }
        /* 不是寄售中的魚，則是販賣中的魚 */
        else
        {
            if (!m_oListTankFish.ContainsKey(ptFish.uiFishID))
            {
                /* 放入販賣中的魚列表 */
                m_oListTankFish.Add(ptFish.uiFishID, oFish);

                /* 販賣中的魚則需要顯示 */
                oFish.SetVisible(true);
            }
        }

    }

    /// <summary>
    /// Unknown IDs are ignored. The fish's current data flag decides which map it leaves, then it
    /// is hidden and pooled for CreateFish to reuse.
    /// </summary>
    public void DeleteFish(uint uiIndex)
    {
        if (m_oMapFish.ContainsKey(uiIndex))
        {
            /* 寄售中的魚 */
            if (m_oMapFish[uiIndex].GetFishData().bPosition_bCoinType)
            {
                /* 移出寄售中魚列表 */
                m_oListDepotFish.Remove(uiIndex);
            }
            /* 不是寄售中的魚，則是販賣中的魚 */
            else
            {
                /* 移出販賣中魚列表 */
                m_oListTankFish.Remove(uiIndex);
            }

            CAquariumFish oFish = m_oMapFish[uiIndex];

            /* 移出魚列表 */
            m_oMapFish.Remove(uiIndex);

            oFish.SetVisible(false);
            m_oListDeadFish.Add(oFish);
        }
    }

    /// <summary>
    /// Target selection runs before movement, so a fish switched to chase this frame moves toward
    /// its pellet in the same frame.
    /// </summary>
    void RefreshFish(float fTimePass)
    {
        OnTheFishScope(fTimePass);
        foreach (KeyValuePair<uint, CAquariumFish> pair in m_oListTankFish)
        {
            CAquariumFish oFish = pair.Value;
            oFish.Refresh(fTimePass);
        }
    }

    /// <summary>
    /// Shows one pooled pellet at the touch point, tagged with the fodder kind saved by
    /// CheckMouseOnClick. With no break, the last hidden pellet in list order is chosen. Returns
    /// false when every pellet is visible.
    /// </summary>
    public bool CreateFeed()
    {
        CAquariumFeed oFeed = null;

        foreach (CAquariumFeed oTempFeed in m_oListFeed)
        {
            if (!oTempFeed.IsVisible())
            {
                oFeed = oTempFeed;
            }
        }

        if (oFeed == null)
        {
            return false;
        }

        oFeed.SetFeedID(m_uiFeededID);

        float x = UIMgr.GetInputPosition().x;
        float y = UIMgr.GetInputPosition().y;

        // Input Y is measured from the bottom, while aquarium positions use a top-left origin, so
        // Y is flipped. Subtracting half the picture size then centres the pellet. For example, a
        // 40 by 40 picture touched at x 300 gets fPosX 280.
        y = AquariumConst.AQUA_SCREEN_PIXELS_H - y;
        //Aqua式座標系轉換 原點改到左上角


        float fX = x - oFeed.ptFeedInfo.usPicW / 2;
        oFeed.fPosX = fX;

        float fY = y - oFeed.ptFeedInfo.usPicH / 2;
        oFeed.fPosY = fY;

        oFeed.SetVisible(true);

        return true;
    }

    /// <summary>
    /// Returns true when the pool is below 32 entries or holds at least one hidden pellet.
    /// </summary>
    public bool CheckCreateFeed()
    {
        /* 飼料列表沒有滿時，可以創建新飼料 */
        if (m_oListFeed.Count < 32)
        {
            return true;
        }

        /* 飼料已經滿了，有可回收飼料也視同可以創建新飼料 */
        foreach (CAquariumFeed oFeed in m_oListFeed)
        {
            if (!oFeed.IsVisible())
            {
                return true;
            }
        }

        /* 無法創建新飼料 */
        return false;
    }

    /// <summary>
    /// Hides every pellet with this index; more than one can match once the static index counter
    /// has wrapped.
    /// </summary>
    public void DeleteFeed(byte FeedID)
    {
        foreach (CAquariumFeed oFeed in m_oListFeed)
        {
            if (oFeed.ucIndex == FeedID)
            {
                oFeed.SetVisible(false);
            }
        }
    }

    /// <summary>
    /// Only visible pellets count, so a pellet that has been eaten or has sunk returns null even
    /// though its index still exists.
    /// </summary>
    public CAquariumFeed GetFeed(byte FeedID)
    {
        foreach (CAquariumFeed oFeed in m_oListFeed)
        {
            if (oFeed.ucIndex == FeedID && oFeed.IsVisible())
            {
                return oFeed;
            }
        }

        return null;
    }

    /// <summary>
    /// In top-left coordinates a larger Y is lower on screen. A pellet whose Y passes the screen
    /// height has sunk out of view, so it is hidden and reported as eaten with fish ID and fish
    /// kind 0.
    /// </summary>
    void RefreshFeedPos(float fTimePass)
    {
        foreach (CAquariumFeed oFeed in m_oListFeed)
        {
            if (!oFeed.IsVisible())
                continue;

            oFeed.Refresh(fTimePass);
            if (oFeed.fPosY > AquariumConst.AQUA_SCREEN_PIXELS_H)
            {
                oFeed.SetVisible(false);

                tagAQUARIUM_FEED_DATA ptFeed = new tagAQUARIUM_FEED_DATA();
                ptFeed.uiFishID = 0;
                ptFeed.uiHostID = m_uiHostID;
                ptFeed.uiFishKind = 0;
                ptFeed.uiFodderKind = oFeed.uiKind;
                NetPacket.Instance.SendC2SOCIAL_AQUARIUM_EAT_FEED_REQ(ptFeed);
                
            }
        }
    }
        
    /// <summary>
    /// Lets hungry fish pick the nearest visible pellet within their vision.
    /// </summary>
    void OnTheFishScope(float fTimePass)
    {
        /* 檢查是否有飼料 */
        if (!CheckVisibleFeed())
            return;

        foreach (KeyValuePair<uint, CAquariumFish> pair in m_oListTankFish)
        {
            CAquariumFish oFish = pair.Value;
            if (!oFish.IsVisible())
                continue;

            /* 計算飽和度 */
            float fSaturation = (((float)oFish.GetFishData().usLastHP)/((float) oFish.GetFishData().usMaxHP));

            /* 魚若是飽和時，則不做視野判斷 */
            if (fSaturation < 0.9f)
            {
                if (oFish.GetActID() == eAquaFishAction.AQUA_JOYFUL
                    || oFish.GetActID() == eAquaFishAction.AQUA_SWIM
                    || oFish.GetActID() == eAquaFishAction.AQUA_CHASE
                    || oFish.GetActID() == eAquaFishAction.AQUA_SLEEP_ACT)
                {
                    int FishChaseAIrate = 1;
                    if (oFish.GetActID() == eAquaFishAction.AQUA_CHASE)
                    {
                        // Random.Range with int bounds excludes the maximum, so this returns 0 or
                        // 1. A fish already chasing re-targets on about half of the frames.
                        FishChaseAIrate = UnityEngine.Random.Range(0, 2);
                    }
                    if (FishChaseAIrate == 1)
                    {
                        // Stored as a short so that -1 can mean no pellet found while every byte
                        // index 0 to 255 still fits. Starting fShortDis at 1000 also excludes
                        // pellets 1000 or more away, even when they are within vision.
                        short usFoodId = -1;
                        float fShortDis = 1000;

                        foreach (CAquariumFeed oFeed in m_oListFeed)
                        {
                            // The pool's hidden feed is not in the water.
                            if (!oFeed.IsVisible())
                                continue;

                            float fDistance = oFish.CalDistance(oFish.GetFishPosX(), oFish.GetFishPosY(),
                                                                        oFeed.fPosX, oFeed.fPosY);
                            if (fShortDis > fDistance
                                &&
                                (float)oFish.GetFishInfo().usVision >= fDistance)
                            {
                                fShortDis = fDistance;
                                usFoodId = oFeed.ucIndex;
                            }
                        }

                        if (usFoodId != -1)
                        {
                            oFish.SetTargetFeed((byte)usFoodId);
                            oFish.SetActID(eAquaFishAction.AQUA_CHASE);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides every visible pellet and reports each one to the server as eaten, in the same form
    /// RefreshFeedPos uses.
    /// </summary>
    void RecycleFeed()
    {
        /* 在進場前先將魚缸內的飼料都回收 */
        foreach (CAquariumFeed oFeed in m_oListFeed)
        {
            if (!oFeed.IsVisible())
                continue;

            oFeed.SetVisible(false);

            tagAQUARIUM_FEED_DATA ptFeed = new tagAQUARIUM_FEED_DATA();
            ptFeed.uiFishID = 0;
            ptFeed.uiHostID = m_uiHostID;
            ptFeed.uiFishKind = 0;
            ptFeed.uiFodderKind = oFeed.uiKind;
            NetPacket.Instance.SendC2SOCIAL_AQUARIUM_EAT_FEED_REQ(ptFeed);
        }
    }

    // to prevent double click
    IEnumerator DisableClickFlag()
    {
        // Re-enables clicks 0.15 seconds after a click. Clicks that arrive in between are dropped
        // by CheckMouseOnClick.
        yield return new WaitForSeconds(0.15f);
        m_bClickFlag = true;       
    }

    /// <summary>
    /// Handles one tap on the tank. While a popup is open, the tap only restarts the debounce.
    /// Otherwise, in feed mode with a pellet slot free, it sends a use-feed request; outside feed
    /// mode it shows a ripple and scares every tank fish.
    /// </summary>
    public void CheckMouseOnClick()
    {
        /* 如果是在有UI popup時都是disable click */
        if (CAquariumUIMgr.Instance.IsAnyUIPopup())
        {
            m_bClickFlag = false;
            // The coroutine is started by name, so renaming DisableClickFlag would silently stop
            // clicks from being re-enabled.
            StartCoroutine("DisableClickFlag");
            return;
        }

        if (m_bClickFlag == true)
        {
            m_bClickFlag = false;
            StartCoroutine("DisableClickFlag");
        }
        else
        {
            return;
        }

        /* 是否為餵食模式 */
        if (m_uiFeedingID != 0 && CheckCreateFeed())
        {
            // The fodder kind is saved separately because CreateFeed reads m_uiFeededID, not
            // m_uiFeedingID, when it places the pellet.
            m_uiFeededID = m_uiFeedingID;

            tagAQUARIUM_FEED_DATA oData = new tagAQUARIUM_FEED_DATA();
            oData.uiHostID = m_uiHostID;
            oData.uiFodderKind = m_uiFeedingID;
            NetPacket.Instance.SendC2SOCIAL_AQUARIUM_USE_FEED_REQ(oData);
        }
        else
        {
            float x = UIMgr.GetInputPosition().x;
            float y = UIMgr.GetInputPosition().y;

            // The ripple takes the raw input position; only the scare test uses the flipped Y
            // below.
            CAquariumUIMgr.Instance.ShowRipple(x, y);

            y = AquariumConst.AQUA_SCREEN_PIXELS_H - y;

            /* 判斷魚是否受驚嚇 */
            foreach (KeyValuePair<uint, CAquariumFish> pair in m_oListTankFish)
            {
                CAquariumFish oFish = pair.Value;
                oFish.ScareFish(x, y);
            }
        }
    }

    bool CheckVisibleFeed()
    {
        if (m_oListFeed.Count < 1)
        {
            return false;
        }

        foreach (CAquariumFeed oFeed in m_oListFeed)
        {
            /* 有顯示中的飼料時回傳true */
            if (oFeed.IsVisible())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns a default-constructed record when the kind is unknown, so callers get empty values
    /// rather than an exception.
    /// </summary>
    public tagAQUARIUM_FISH_DATA GetFryData(int uiFishKind)
    {
        /* 使用魚種類index來回傳購買魚苗資料 */
        if (m_oMapBuyFry.ContainsKey(uiFishKind))
            return m_oMapBuyFry[uiFishKind];
        else
            return new tagAQUARIUM_FISH_DATA();
    }

    /* 掉寶 */
    public void SetPrize(tagAQUARIUM_PRIZE_DATA tPrize)
    {
        // Prizes are only spawned from fish in the visible tank; depot fish and unknown IDs
        // produce nothing.
        if (!m_oListTankFish.ContainsKey(tPrize.uiFishID))
        {
            return;
        }

        /* 經驗值獎勵 */
        if (tPrize.usExperience > 0)
        {
            CreatePrize(m_oListTankFish[tPrize.uiFishID], 
                eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_EXPERIENCE,
                tPrize.usExperience);
        }

        /* 貝殼獎勵 */
        if (tPrize.usShellMoney > 0)
        {
            CreatePrize(m_oListTankFish[tPrize.uiFishID],
                eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_SHELL_MONEY,
                tPrize.usShellMoney);
        }
        /* 寶物獎勵 */
        else if (tPrize.bIsTreasure)
        {
            CreatePrize(m_oListTankFish[tPrize.uiFishID],
                eAQUARIUM_BONUS_TYPE.AQUARIUM_BONUS_TYPE_TREASURE, 1);
        }
    }

    /// <summary>
    /// Spawns a prize at the fish's current position. The first hidden prize in the pool is reused;
    /// if none is hidden, a new one is created and added, so the pool only grows.
    /// </summary>
    public void CreatePrize(CAquariumFish poFish, eAQUARIUM_BONUS_TYPE ucPrizeType, ushort usAmount)
    {
        uint uiKind = poFish.GetFishKind();
        uint uiIndex = poFish.GetFishIndex();
        string strLog = string.Format("魚缸系統-新增魚掉寶 魚種類:{0} 魚ID:{1} 寶物類型:{2} 數量:{3}", 
            uiKind, uiIndex, ucPrizeType, usAmount);
        
        StaticMethods.DebugLog(strLog);

        CPrize oPrize = null;
        foreach(CPrize oTempPrize in m_oListPrize)
        {
            if(!oTempPrize.IsVisible())
            {
                oPrize = oTempPrize;
                break;
            }
        }

        if (oPrize == null)
        {
            oPrize = CPrize.CreatePrize(poFish.GetFishPosX(), poFish.GetFishPosY(), 
                uiKind, uiIndex, ucPrizeType, usAmount);
            m_oListPrize.Add(oPrize);
        }
        else
        {
            oPrize.Init(poFish.GetFishPosX(), poFish.GetFishPosY(), 
                uiKind, uiIndex, ucPrizeType, usAmount);
        }
    }

    public void RefreshPrize(float fTimePass)
    {
        foreach (CPrize oPrize in m_oListPrize)
        {
            if(oPrize.IsVisible())
            {
                oPrize.RefreshPrize(fTimePass);
            }
        }
    }

    /// <summary>
    /// Shows a random idle tank fish's line every 50 seconds of tank time and hides it after 5
    /// seconds. The bubble is also hidden as soon as its fish stops idling.
    /// </summary>
    public void RefreshDialogUI(float fTimePass)
    {
        /* 對白畫面不是被魚呼叫而誕生的，使用魚是否在發呆中作為清空對白的廣播 */
        if (m_poDialogFish != null 
            && m_poDialogObj != null
            && m_poDialogFish.GetFishStatus() != eAquaFishStatus.AQUA_FISH_STATUS_IDLE)
        {
            m_poDialogObj.SetActive(false);
        }

        /* 要顯示對白先有魚才有辦法說話 */
        if (m_oListTankFish.Count == 0)
            return;

        // The timer only runs while the tank has fish, and the 50-second check also waits for no
        // popup to be open.
        m_fDialogTime += fTimePass;

        /* Check for到下個可以說話的時間(魚) */
        if (m_fDialogTime >= 50f
            && !CAquariumUIMgr.Instance.IsAnyUIPopup())
        {
            // The timer is reset before the idle check. If the picked fish is busy, nothing is
            // shown and the next attempt comes 50 seconds later.
            m_fDialogTime = 0;
            List<CAquariumFish> poList = new List<CAquariumFish>(m_oListTankFish.Values);
            CAquariumFish poFish = poList[UnityEngine.Random.Range(0, poList.Count)];

            /* 都是要找發呆中的魚 */
            if (poFish.GetFishStatus() != eAquaFishStatus.AQUA_FISH_STATUS_IDLE)
            {
                return;
            }

            /* 要顯示對白的魚資料存起來 */
            m_poDialogFish = poFish;

            /* Get對白 */
            string strDialog = m_poAquaCsv.GetAquariumDialog(
                (byte)UnityEngine.Random.Range(0, (int)m_poAquaCsv.GetDialogKindsNumber()));

            /* Create/Show對白 */
            if (m_poDialogObj == null)
            {
                m_poDialogObj = Instantiate(Resources.Load("Prefabs/Aquarium/fishDialog")) as GameObject;
                m_poDialogLabel = m_poDialogObj.transform.FindChild("Label_Dialog").GetComponent<UILabel>();
            }
            // The single bubble object is re-parented to each speaking fish so that it follows
            // that fish's movement.
            m_poDialogObj.transform.parent = poFish.m_poFishObj;
            m_poDialogObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            m_poDialogObj.transform.localPosition = new Vector3(1.0f, 1.0f, 1.0f);

            /* 文字設定 */
            m_poDialogLabel.text = strDialog;
            /* 自動切底條 */
            float fLen = m_poDialogLabel.trueSize.x * m_poDialogLabel.transform.localScale.x;
            if (fLen < m_poDialogLabel.lineWidth)
            {
                Transform poBg = m_poDialogObj.transform.Find("Sprite_BG");
                poBg.localScale = new Vector3(fLen + 70, poBg.localScale.y, poBg.localScale.z);
            }

            m_poDialogObj.SetActive(true);

        }
        /* 對白固定顯示5秒後清空 */
        else if(m_fDialogTime > 5f 
            && m_poDialogObj != null)
        {
            m_poDialogObj.SetActive(false);
        }
    }

    /* Event */
    void OnShakeTank()
    {
        if (SceneMgr.GetCurrentScene() != ENUM_SCENE.Aquarium)
            return;

        foreach (KeyValuePair<uint, CAquariumFish> pair in m_oListTankFish)
        {
            CAquariumFish oFish = pair.Value;
            oFish.OnShakeTank();
        }
    }

    /// <summary>
    /// A swipe first tests every visible prize against the flipped touch point, then is handled as
    /// a tap.
    /// </summary>
    void OnSwipeTrack(Vector2 touchPosition)
    {
        if (SceneMgr.GetCurrentScene() != ENUM_SCENE.Aquarium)
            return;

        /* 如果是在有UI popup時都是disable swipe */
        if (CAquariumUIMgr.Instance.IsAnyUIPopup())
            return;

        Vector2 touchDir = new Vector2(touchPosition.x, AquariumConst.AQUA_SCREEN_PIXELS_H - touchPosition.y);

        /* 檢查是否當UpDirection正在向上時，碰到掉寶 */
        foreach (CPrize oPrize in m_oListPrize)
        {
            if (oPrize.IsVisible())
            {
                oPrize.CheckTouch(touchDir);
            }
        }

        CheckMouseOnClick();
    }

    /* 與Server的通訊 */
    public void CheckIdentity(uint uiHostID)
    {
        /* 先做transfrom物件回收 */
        Debug.Log("*******CheckIdentity*******");
        Reset();
        
        SetHostID(uiHostID);

        /* 取得本身魚缸資料 */
        if (uiHostID == ConnectionDataMgr.Instance.Info.idx)
        {
            Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_SINGLE_LEVEL_SETTING_REQ(m_tAquariumData.ucLevel);
            Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_FISH_BASE_SETTING_REQ();
            Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_USER_TREASURE_REQ();
            RequestFeedData();
        }
        /* 取得訪客魚缸資料 */
        else
        {
            // The visitor branch asks for the level held in m_tAquariumData, which Reset does not
            // clear; it is the level of the host data last received.
            byte ucLevel = m_tAquariumData.ucLevel;
            Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_SINGLE_LEVEL_SETTING_REQ(ucLevel);
        }

        /* 先更新所見魚缸實際內容 */
        Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_FISH_DATA_REQ(uiHostID);
        StaticMethods.DebugLog("after SendC2SOCIAL_AQUARIUM_FISH_DATA_REQ");
    }

    /// <summary>
    /// Same experience-lag bookkeeping as SetAquarium, but with no level-up handling. The UI
    /// refresh here depends on the loaded Unity scene name, not on SceneMgr.
    /// </summary>
    public void SetAquariumForOpenAqua(tagAQUARIUM_HOST_DATA tAquaData)
    {
        StaticMethods.DebugLog("Enter SetAquarium");
        
        if (tAquaData.uiExperience > m_tAquariumData.uiExperience && m_uiExpLag == 0)
        {
            m_uiExpLag = m_tAquariumData.uiExperience ;
        }

        m_tAquariumData = tAquaData;

        if (UnityEngine.Application.loadedLevelName == "AquariumScene")
            CAquariumUIMgr.Instance.RefreshUI();
    }

    // 本來是5分鐘更新一次，現在把它改成一有要求就馬上得回音
    public void SetAquarium(tagAQUARIUM_HOST_DATA tAquaData)
    {
        StaticMethods.DebugLog("Enter SetAquarium");
        // Records the old experience only on the first rise. For example, with lag 0 and
        // experience going from 120 to 150, the lag becomes 120; a later rise to 180 leaves it at
        // 120.
        if (tAquaData.uiExperience > m_tAquariumData.uiExperience && m_uiExpLag == 0)
        {
            m_uiExpLag = m_tAquariumData.uiExperience ;
        }
        
        /* 等級升了資料要重撈 */
        if(m_tAquariumData.ucLevel < tAquaData.ucLevel)
        {
            StaticMethods.DebugLog("魚缸系統-魚缸升到" + tAquaData.ucLevel + "級");
            // Level 0 means no host data yet (the open data had not come), so it is no level-up.
            if (m_tAquariumData.ucLevel != 0)
                CAquariumUIMgr.Instance.showLevelUPSing(tAquaData.ucLevel);
            // Settings for the new level are fetched. SetLevelUpData then refreshes the UI when
            // they arrive.
            Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_SINGLE_LEVEL_SETTING_REQ(tAquaData.ucLevel);
        }

        m_tAquariumData = tAquaData;
        
        /* 更新UI資料 */
        // RefreshUI needs the level's setting; after a level-up, SetLevelUpData refreshes when it comes.
        if(SceneMgr.GetCurrentScene() == ENUM_SCENE.Aquarium && m_oMapLevelData.ContainsKey(tAquaData.ucLevel))
            CAquariumUIMgr.Instance.RefreshUI();

    }

    public void LevelUp()
    {
        CAquariumUIMgr.Instance.AquaTank.GetComponent<AquaTank>().CheckExpand();
    }

    /// <summary>
    /// Falls back to the level-0 entry, then to an empty record, so callers always receive a value.
    /// </summary>
    public tagAQUARIUM_LEVEL_UP_ACK GetLevelUpData(byte ucLevel)
    {
        tagAQUARIUM_LEVEL_UP_ACK tData = new tagAQUARIUM_LEVEL_UP_ACK();
        if( m_oMapLevelData.ContainsKey(ucLevel) )
        {
            tData = m_oMapLevelData[ucLevel];
        }
        else if( m_oMapLevelData.ContainsKey(0) )
        {
            tData = m_oMapLevelData[0];
        }
        return tData;
    }
    
    public uint GetBackgroundID()
    {
        return m_tAquariumData.tBackground.tWallPaper.uiItemID;
    }

    public byte GetTankFishAmount()
    {
        return m_tAquariumData.ucAquariumCapacity;
    }

    public byte GetTankFishAmountMax()
    {
        return m_tAquariumData.ucMaxCapacity;
    }

    public byte GetDepotFishAmount()
    {
        return m_tAquariumData.ucStockroomCapacity;
    }

    public byte GetTankLevel()
    {
        return m_tAquariumData.ucLevel;
    }

    public int GetS_Coin()
    {
        return m_tAquariumData.iShellMoney;
    }

    public uint GetExp()
    {
        return m_tAquariumData.uiExperience;
    }

    public uint GetExpLag()
    {
        return m_uiExpLag;
    }

    public uint GetPopularity()
    {
        return m_tAquariumData.uiPopularity;
    }

    public void SetAquaAllFish(List<tagAQUARIUM_FISH_DATA> oMapFish)
    {
        if (SceneMgr.GetCurrentScene() != ENUM_SCENE.Aquarium)
            return;

        for (int i = 0; i < oMapFish.Count; ++i)
        {
            CreateFish(oMapFish[i], false);
        }
    }
    
    public void FishUpDate(uint uiIndex, tagAQUARIUM_FISH_DATA tFish)
    {
        if (SceneMgr.GetCurrentScene() != ENUM_SCENE.Aquarium)
            return;

        /* 如果有此魚，則刷新資料 */
        if (m_oMapFish.ContainsKey(uiIndex))
        {
            CAquariumFish oFish = m_oMapFish[uiIndex];

            /* 寄售中的魚 */
            if (tFish.bPosition_bCoinType)
            {
                /* 如果原本魚在販賣中魚列表，移出到寄售中魚列表 */
                if (m_oListTankFish.ContainsKey(uiIndex))
                {
                    m_oListTankFish.Remove(uiIndex);
                }

                if (!m_oListDepotFish.ContainsKey(uiIndex))
                {
                    m_oListDepotFish.Add(uiIndex, oFish);
                }
                // The data is stored before the fish is hidden, so the depot entry carries the new
                // flag that DeleteFish later checks.
                m_oMapFish[uiIndex].SetFishData(tFish);
                m_oMapFish[uiIndex].SetVisible(false);
            }
            /* 不是寄售中的魚，則是販賣中的魚 */
            else if (!tFish.bPosition_bCoinType)
            {
                m_oMapFish[uiIndex].SetVisible(true);
                /* 如果原本魚在寄售中魚列表，則移出到販賣中魚列表 */
                if (m_oListDepotFish.ContainsKey(uiIndex))
                {
                    m_oListDepotFish.Remove(uiIndex);
                }

                /* 如果此魚非新加得的 */
                if (!m_oListTankFish.ContainsKey(uiIndex))
                {
                    m_oListTankFish.Add(uiIndex, oFish);
                    oFish.SetFishOpening();
                }
                else if (oFish.GetFishData().ucFishPeriod_ucOnSale != tFish.ucFishPeriod_ucOnSale)
                {
                    StaticMethods.DebugLog("魚缸系統-魚升級 魚ID : " + uiIndex +
                        ", 魚種類: " + oFish.GetFishKind() + 
                        ", 魚狀態 : " + oFish.GetFishStatus());

                    /* 播放魚升級音 */
                    AudioClip poAudioClip = Resources.Load("Aquarium/Audio/growup") as AudioClip;           
                    Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, poAudioClip, false, 0.0f, 0, 0.7f, 1.0f);

                    tagFishGrowUp tData;
                    tData.uiFishKind = oFish.GetFishKind();
                    // Read before SetFishData below, so the popup receives the period value the
                    // fish had before this update.
                    tData.ucFishPeriod = oFish.GetFishData().ucFishPeriod_ucOnSale;
                    CAquariumUIMgr.Instance.ShowFishGrowUp(tData);
                }
    
                oFish.SetFishData(tFish);
            }
        }
        else
        {
            /* 播放魚購買音 */
            AudioClip poAudioClip = Resources.Load("Aquarium/audio/buyfish") as AudioClip;
            Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, poAudioClip, false, 0.0f, 0, 0.7f, 1.0f);
            // An ID not seen before means a newly bought fish: it plays the buy sound and is
            // created with its opening.
            CreateFish(tFish, true);
        }
    }

    /* 寶箱 */
    public void SetUserTreasure(Dictionary< uint, tagAQUARIUM_USER_TREASURE_DATA > oMap)
    {
        StaticMethods.DebugLog("SetUserTreasure");
        // Replaces the map reference with the caller's dictionary, so later changes the caller
        // makes to it are visible here.
        m_oMapUserTreasure = oMap;
    }

    /// <summary>
    /// Level settings are cached by level, and the first record for a level wins; later duplicates
    /// are ignored. The UI is refreshed when the record matches the current level or is the level-0
    /// fallback.
    /// </summary>
    public void SetLevelUpData(tagAQUARIUM_LEVEL_UP_ACK tLevelUpData)
    {
        UnityEngine.Debug.Log("tLevelUpData.tLevelSetting.ucLevel : " + tLevelUpData.tLevelSetting.ucLevel);
        if (!m_oMapLevelData.ContainsKey(tLevelUpData.tLevelSetting.ucLevel))
        {
            m_oMapLevelData.Add(tLevelUpData.tLevelSetting.ucLevel, tLevelUpData);
        }

        /* 等級升的data有收到就要更新UI */
        if (m_tAquariumData.ucLevel == tLevelUpData.tLevelSetting.ucLevel
            || tLevelUpData.tLevelSetting.ucLevel == 0)
        {
            CAquariumUIMgr.Instance.RefreshUI();
        }
    }

    /// <summary>
    /// Merges fry records by fish kind; kinds not sent keep their earlier record. Any period value
    /// above 100 is stored as 0. The on-sale map is then rebuilt from every stored fry with a
    /// nonzero value. For example, kind 5 with 120 becomes 0 and is left out, while kind 7 with 30
    /// is listed.
    /// </summary>
    public void SetFryData(List<tagAQUARIUM_FISH_DATA> oMapFish)
    {
        /* 存更新的魚苗資料 */
        if(oMapFish.Count > 0)
        {
            for (int i = 0; i < oMapFish.Count; ++i)
            {
                /* 總共魚種類 0 ~ 79，不是把全部的值都丟回來 */
                m_oMapBuyFry[(int)oMapFish[i].uiFishKind] = oMapFish[i];

                /* 只有在設定特價魚中的時間值 */
                if (m_oMapBuyFry[(int)oMapFish[i].uiFishKind].ucFishPeriod_ucOnSale > 100)
                {
                    // The entry is copied out, changed, and stored back under the same kind.
                    tagAQUARIUM_FISH_DATA tTempFish = m_oMapBuyFry[(int)oMapFish[i].uiFishKind];
                    tTempFish.ucFishPeriod_ucOnSale = 0;
                    m_oMapBuyFry[(int)oMapFish[i].uiFishKind] = tTempFish;
                }
            }
        }

        /* 改存 特價魚苗 */
        m_oMapBuyFry_OnSale.Clear();
        foreach (KeyValuePair<int, tagAQUARIUM_FISH_DATA> pair in m_oMapBuyFry)
        {
            if (pair.Value.ucFishPeriod_ucOnSale != 0)
            {
                m_oMapBuyFry_OnSale.Add((int)pair.Value.uiFishKind, pair.Value);
            }
        }
    }

    /// <summary>
    /// Appends every record; uiFeedID is not used. RequestFeedData asks for these settings only
    /// while the list is empty, which keeps the list from filling up with duplicates.
    /// </summary>
    public void SetFeedData(uint uiFeedID, tagAQUARIUM_FODDER_SETTING_DATA tFeedData)
    {
        m_oListBuyFeed.Add(tFeedData);
    }

    public List<tagAQUARIUM_FODDER_SETTING_DATA> GetFeedDataList()
    {
        return m_oListBuyFeed;
    }

    public void SetFeedAmount(tagAQUARIUM_USER_FODDER_DATA tFodderData)
    {
        if (SceneMgr.GetCurrentScene() != ENUM_SCENE.Aquarium)
            return;

        // Pairs the three counts with the first three fodder settings in arrival order.
        // m_oListBuyFeed must already hold at least three entries, or the indexer throws
        // ArgumentOutOfRangeException.
        for (int i = 0; i < 3; ++i)
        {
            m_oMapFeedAmount[m_oListBuyFeed[i].uiFodderID] = tFodderData.usNumber[i];
            CAquariumUIMgr.Instance.FeedBtnUI.SetFeedInfo(m_oListBuyFeed[i].uiFodderID, tFodderData.usNumber[i]);
        }

        if (GetFeedMode())
            CAquariumUIMgr.Instance.FeedBtnUI.UpdateFeedMode(true, m_oMapFeedAmount[m_uiFeedingID]);
    }

    public ushort GetFeedAmount(uint FodderID)
    {
        if (m_oMapFeedAmount.ContainsKey(FodderID))
        {
            return m_oMapFeedAmount[FodderID];
        }
        return 0;
    }

    public void RequestFeedData()
    {
        /* 取得飼料基本資料 */
        if (m_oListBuyFeed.Count <= 0)
            NetPacket.Instance.SendC2SOCIAL_AQUARIUM_FODDER_BASE_SETTING_REQ();

        /* 取得飼料數量資料 */
        NetPacket.Instance.SendC2SOCIAL_AQUARIUM_USER_FODDER_REQ();
    }

    /// <summary>
    /// Kind 0 leaves feed mode. Any other kind is stored even when the player has none of it; the
    /// buttons then show normal mode while m_uiFeedingID stays nonzero, and CheckMouseOnClick keeps
    /// sending feed requests. The amount lookup throws if the kind has no count yet.
    /// </summary>
    public void SetFeedMode(uint uiFeedKind)
    {
        m_uiFeedingID = uiFeedKind;

        /* 按下後飼料按鈕就會先自動隱藏 */
        CAquariumUIMgr.Instance.FeedBtnUI.HideUI();

        /* 進入一般模式 */
        if (uiFeedKind == 0)
        {
            CAquariumUIMgr.Instance.FeedBtnUI.UpdateFeedMode(false, 0);
        }
        //餵食模式
        else if (m_oMapFeedAmount[uiFeedKind] > 0)
        {
            CAquariumUIMgr.Instance.FeedBtnUI.UpdateFeedMode(true, m_oMapFeedAmount[uiFeedKind]);
        }
        else
        {
            CAquariumUIMgr.Instance.FeedBtnUI.UpdateFeedMode(false, 0);
        }
    }

    public bool GetFeedMode()
    {
        if (m_uiFeedingID == 0)
        {
            return false;
        }

        return true;
    }

    public void SetBright(bool bBright)
    {
        m_IsBright = bBright;
    }

    public bool GetBright()
    {
        return m_IsBright;
    }

    /* 存取UI用的資訊 */

    public byte GetFishTraits(uint uiFishKind)
    {
        C_AQUA_PIC ptPic = m_poAquaPicCsv.GetAquariumPicInfo(uiFishKind);
        if (ptPic != null)
        {
            return ptPic.ucTraits;
        }
        return 0;
    }

    public byte GetFishPeriod(uint uiFishID)
    {
        if (m_oMapFish.ContainsKey(uiFishID))
        {
            return m_oMapFish[uiFishID].GetFishData().ucFishPeriod_ucOnSale;
        }

        return 0;
    }

    public String GetFishNameByFishID(uint uiFishID)
    {
        if (m_oMapFish.ContainsKey(uiFishID))
        {
            return GetFishNameByFishKind(m_oMapFish[uiFishID].GetFishKind());
        }

        return String.Empty;
    }

    public String GetFishNameByFishKind(uint uiFishKind)
    {
        C_AQUA_PIC ptPic = m_poAquaPicCsv.GetAquariumPicInfo((uint)uiFishKind);
        if (ptPic != null)
        {
            return ptPic.acName;
        }

        return String.Empty;
    }

    /// <summary>
    /// Fraction of usMaxHP remaining. For example, 30 of 120 gives 0.25. Unknown fish give 0.
    /// </summary>
    public float GetFishFeedProgress(uint uiFishID)
    {
        if (m_oMapFish.ContainsKey(uiFishID))
        {
            return (float)m_oMapFish[uiFishID].GetFishData().usLastHP
                   / (float)m_oMapFish[uiFishID].GetFishData().usMaxHP;
        }

        return 0;
    }

    /* 魚的飽和度/固定消耗值 = 魚需要時間 */
    public uint GetFishFeedTime(uint uiFishID)
    {
        if (m_oMapFish.ContainsKey(uiFishID))
        {
            // Integer division truncates: usLastHP 100 with ucDeltaHP 3 gives 33. ucDeltaHP must
            // be nonzero.
            return (uint)(m_oMapFish[uiFishID].GetFishData().usLastHP 
                / m_oMapFish[uiFishID].GetFishData().ucDeltaHP);
        }

        return 0;
    }

    public float GetFishSpawnProgress(uint uiFishID)
    {
        if (m_oMapFish.ContainsKey(uiFishID))
        {
            CAquariumFish poFish = m_oMapFish[uiFishID];
            if (m_oMapBuyFry.ContainsKey((int)poFish.GetFryKind()))
            {
                /* 剩餘產卵時間 / 繁殖所需時間 ==> 就是產卵進度 */
                return ((float)poFish.GetFishData().uiRemnantBreedTime
                    / (float)m_oMapBuyFry[(int)poFish.GetFryKind()].uiRemnantBreedTime);
            }
        }

        return 0;
    }

    /* 取得魚產卵所需時間(s) */
    public uint GetFishSpawnTime(uint uiFishID)
    {
        if (m_oMapFish.ContainsKey(uiFishID))
        {
            return m_oMapFish[uiFishID].GetFishData().uiRemnantBreedTime;
        }

        return 0;
    }

    /// <summary>
    /// Checks tank fish only; depot fish are never counted.
    /// </summary>
    public bool IsAnyShellMoneyFishExist()
    {
        foreach (KeyValuePair<uint, CAquariumFish> pair in m_oListTankFish)
        {
            CAquariumFish oFish = pair.Value;
            tagAQUARIUM_FISH_DATA tData = oFish.GetFishData();
            if (tData.usHostShellMoney != 0)
            {
                return true;
            }
        }
        return false;
    }

    #region only For Get Data

    public tagAQUARIUM_HOST_DATA GetHostData()
    {
        return m_tAquariumData;
    }

    /* 升級資訊 */
    public Dictionary<byte, tagAQUARIUM_LEVEL_UP_ACK> GetLevelData()
    {
        return m_oMapLevelData;
    }

    /* 魚苗資訊 */
    public Dictionary<int, tagAQUARIUM_FISH_DATA> GetFryData()
    {
        return m_oMapBuyFry;
    }

    public Dictionary<int, tagAQUARIUM_FISH_DATA> GetFryOnSaleData()
    {
        return m_oMapBuyFry_OnSale;
    }

    public Dictionary<uint, CAquariumFish> GetTankFishData()
    {
        return m_oListTankFish;
    }

    public Dictionary<uint, CAquariumFish> GetDepotFishData()
    {
        return m_oListDepotFish;
    }
    #endregion

    #endregion //public APIs
}
