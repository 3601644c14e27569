/*
 * Drives the aquarium scene's on-screen interface. Awake binds scene objects by name and hides the
 * shared panel background. Start then runs a coroutine that polls AquariumMgr until its data is
 * ready, builds the ripples and the light control, and loads the tank background; that load's
 * callback marks the manager ready, starts the looping water audio and preloads images. Most
 * panels (fry shop, tank status, depot, feed and expand menus, fish info) are built lazily from
 * prefabs by the property getters at the bottom, so the first read of any of them instantiates it.
 * Update refreshes the visible status grids and countdowns every frame, and OnPressBackBtn steps
 * panels back one level or asks whether to leave the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using static Libs;

public class CAquariumUIMgr : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. Other code reaches this manager through it, and the
    /// class itself also goes through Instance in Update, OnPressBackBtn and LoadExpandMenu, so
    /// those paths need Awake to have run first.
    /// </summary>
    public static CAquariumUIMgr Instance;
    /// <summary>
    /// Vertical offset shared by the bottom-right aquarium buttons; LoadLightUI uses it as the
    /// light button's local y.
    /// </summary>
    public const float AQUA_UI_BTN_HEIGHT = 155;
    /// <summary>
    /// Together with RETRY_PERIOD this bounds the wait for AquariumMgr data: the 20th failed check
    /// sends the player home, so there are 19 waits of 2 seconds, about 38 seconds at most.
    /// </summary>
    private const uint RETRY_MAX = 20;
    private const int RETRY_PERIOD = 2;
    /// <summary>
    /// Counts failed readiness checks across restarts of LoadFromPrefab; nothing in this class
    /// resets it, so it only grows for the life of the component.
    /// </summary>
    private uint m_uiRetry;

    public GameObject ShellMoney;
    public GameObject Experience;
    public GameObject AquaTank;
    public GameObject UIBG;
    public GameObject UIBG_bar;
    public GameObject ScaleFishSmallUIBtn;

    public GameObject BtnBuyFish;
    public GameObject BtnTankState;
    public GameObject BtnDepot;

    private GameObject _FryGrid;
    private FeedMenu _FeedMenuUI;
    public GameObject FeedUI;
    public FeedBtn FeedBtnUI;
    private ExpandMenu _ExpendMenuUI;
    private FishInfoUI _FishInfoUI;
    /// <summary>
    /// Fixed pool of six ripple effects filled by LoadRippleUI. ShowRipple reuses the first idle
    /// one, so no more than six ripples can play at the same time.
    /// </summary>
    private CAquariumRipple[] RippleList = new CAquariumRipple[6];

    public GameObject LightUI;
    public GameObject LightBtn;
    public GameObject LightSprite;

    public GameObject FishMgrBtn;

    public GameObject LevelUp;
    public GameObject FishGrowUp;


    private GameObject _BuyFishUI;
    public GameObject FishDetailUI;
    /// <summary>
    /// Keyed by fry index. In this class it is only cleared in OnDestroy, and iFry_Data_List_Count
    /// is only set to zero in Awake.
    /// </summary>
    public Dictionary<int, GameObject> oFry_Data_UI = new Dictionary<int, GameObject>();
    public int iFry_Data_List_Count;

    private GameObject _FishStatusUI;
    public GameObject TankStatus_Grid;
    public GameObject SaleFishDetailUI;
    /// <summary>
    /// One row per tank fish, keyed by the fish-data dictionary key cast to int. Rows are created
    /// by SetTankStatusUI and updated every frame in Update while the tank panel is shown.
    /// </summary>
    public Dictionary<int, GameObject> oFishInTank_UI = new Dictionary<int, GameObject>();

    private GameObject _DepotStatusUI;
    public GameObject DepotStatus_Grid;
    public GameObject SaleFishDetailUI2;
    /// <summary>
    /// One row per depot fish, keyed the same way as oFishInTank_UI and filled by SetDepotStatusUI.
    /// </summary>
    public Dictionary<int, GameObject> oFishInDepot_UI = new Dictionary<int, GameObject>();


    public GameObject TankExpandUI;

    public GameObject FryMgrBtn;

    public GameObject HideUIBtn;

    public GameObject FishMgrBtns;

    private AudioClip clip2;

    /// <summary>
    /// Becomes true only after the background asset finishes loading and SetReady runs; IsReady
    /// reports it.
    /// </summary>
    private bool m_IsReady;
    private string m_sBGPrefabName;

    /// <summary>
    /// Guard against stacking leave-confirmation boxes. OnPressBackBtn clears it when it opens the
    /// box, and only IdontwanaLeave sets it back.
    /// </summary>
    private bool ShowMSGBox = true;

    /// <summary>
    /// Binds every fixed scene object before any other callback on this component runs.
    /// GameObject.Find returns only active objects, so all lookups here must happen while their
    /// targets are active; UI_BG is switched off last for that reason, and its Sprite_TopBar child
    /// (which LoadExpandMenu reaches through UIBG) is bound as UIBG_bar before that.
    /// </summary>
    void Awake()
    {        
        m_IsReady = false;

        // Runs before any object is bound or built, so layout measured later through
        // UIMgr.GetWidth and GetHeight should already reflect the adjusted resolution.
        UIMgr.AdjustResolution();    

        Debug.Log("Start CAquariumUIMgr!!!!!!!!");

        CAquariumUIMgr.Instance = this.GetComponent<CAquariumUIMgr>();

        this.ShellMoney = GameObject.Find("ShellMoney");
        this.Experience = GameObject.Find("ExBar");
        this.AquaTank = GameObject.Find("AquaTank");
        
        this.FishMgrBtn = GameObject.Find("OpenBuyFishBtn");
        this.FryMgrBtn = GameObject.Find("FryBtn");
        this.FishMgrBtns = GameObject.Find("Btn_FishMgr");

        this.FeedUI = GameObject.Find("Btn_Feed");
        // Looks up the same Btn_Feed object a second time to keep its FeedBtn component, which
        // ShowUIBackground uses to reset feed mode.
        this.FeedBtnUI = GameObject.Find("Btn_Feed").GetComponent<FeedBtn>();

        this.UIBG_bar = GameObject.Find("Sprite_TopBar");

        this.TankExpandUI = GameObject.Find("TankExpandUI");

        this.BtnBuyFish = GameObject.Find("Btn_BuyFish");
        this.BtnTankState = GameObject.Find("Btn_TankState");
        this.BtnDepot = GameObject.Find("Btn_Depot");

        this.ScaleFishSmallUIBtn = GameObject.Find("ScaleFishUI");
        
        // Loaded now and stored, but only played in SetReady once the scene is fully set up.
        clip2 = Resources.Load("Aquarium/Audio/BGwater(loop)") as AudioClip;

        this.UIBG = GameObject.Find("UI_BG");
        
        if (UIBG) 
        {
            // The panel background starts hidden. IsAnyUIPopup and OnPressBackBtn read its active
            // state to tell whether a panel is open.
            UIBG.SetActive(false);
        }

        this.iFry_Data_List_Count = 0;

    }
    
    // Use this for initialization
    void Start ()
    {
        // Closes any message box left open from a previous scene before the loading sequence
        // begins.
        CMsgBoxUI.CloseCurrentMessageBox();    
        CheckAquariumIsReady();        
	}

    /// <summary>
    /// Runs every frame. Reading DepotStatusUI and FishStatusUI goes through the lazy getters, so
    /// the first frame instantiates the depot and tank status prefabs if they have not been built
    /// yet.
    /// </summary>
    void Update()
    {
        // Escape is also the Android back key in Unity, so the hardware back button follows the
        // same path as the on-screen back handling.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnPressBackBtn();
        }

        // Asks the NGUI grid to lay out its rows again each frame while the depot list is open, so
        // rows added or renamed by SetDepotStatusUI get placed.
        if (DepotStatusUI.activeSelf)
        {
            Instance.DepotStatus_Grid.GetComponent<UIGrid>().repositionNow = true;
        }

        uint uiHour = 0;
        uint uiMin = 0;
        uint uiSec = 0;

        // While the tank list is shown, each row's two countdown labels and two progress bars are
        // recomputed every frame from AquariumMgr. Fish with no row yet are skipped, because rows
        // are only created by SetTankStatusUI.
        if (FishStatusUI.activeSelf)
        {
            Instance.TankStatus_Grid.GetComponent<UIGrid>().repositionNow = true;

            foreach (KeyValuePair<uint, CAquariumFish> kvp in Libs.AquariumMgr_.GetTankFishData())
            {
                if (!oFishInTank_UI.ContainsKey((int)kvp.Key))
                    continue;

                uint uiFishID = kvp.Value.GetFishData().uiFishID;

                uint uiFeedTime = Libs.AquariumMgr_.GetFishFeedTime(uiFishID);
                // Splits a seconds count into h:m:s. For example, 3725 gives sec 5, min 62 % 60 =
                // 2 and hour 1, printed as "01:02:05". Hours have no upper wrap, so 100 hours or
                // more prints with three digits.
                uiSec = uiFeedTime % 60;
                uiMin = uiFeedTime / 60 % 60;
                uiHour = uiFeedTime / 60 / 60;
                string sTime = string.Format("{0:D2}:{1:D2}:{2:D2}", uiHour, uiMin, uiSec);
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("hungryCountNum").GetComponent<UILabel>().text = sTime;

                uint uiSpawnTime = Libs.AquariumMgr_.GetFishSpawnTime(uiFishID);
                uiSec = uiSpawnTime % 60;
                uiMin = uiSpawnTime / 60 % 60;
                uiHour = uiSpawnTime / 60 / 60;
                sTime = string.Format("{0:D2}:{1:D2}:{2:D2}", uiHour, uiMin, uiSec);
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("SpawnCountNum").GetComponent<UILabel>().text = sTime;

                // Bar fill comes straight from the manager's progress values; UIFilledSprite
                // expects a fill between 0 and 1.
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("FilledSprite (TankStatus-barGreen)").GetComponent<UIFilledSprite>().fillAmount = Libs.AquariumMgr_.GetFishFeedProgress(uiFishID);
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("FilledSprite (TankStatus-barYellow)").GetComponent<UIFilledSprite>().fillAmount = Libs.AquariumMgr_.GetFishSpawnProgress(uiFishID);
            }
        }
    }

    /// <summary>
    /// Drops every cached reference, empties the row dictionaries and resets all audio, so no
    /// object keeps pointing at UI from the destroyed scene. Clearing Instance last means a later
    /// CAquariumUIMgr.Instance read returns null until a new manager wakes.
    /// </summary>
    void OnDestroy()
    {
        this.ShellMoney = null;
        this.Experience = null;
        this.AquaTank = null;
        this.FishMgrBtn = null;
        this.FryMgrBtn = null;
        this.FishMgrBtns = null;
        this.FeedUI = null;
        this.FeedBtnUI = null;
        this.UIBG_bar = null;
        this.TankExpandUI = null;
        this.BtnBuyFish = null;
        this.BtnTankState = null;
        this.BtnDepot = null;
        this.ScaleFishSmallUIBtn = null;
        _FryGrid = null;
        _FeedMenuUI = null;
        _ExpendMenuUI = null;
        _FishInfoUI = null;
        this.LightUI = null;
        this.LightBtn = null;
        this.LightSprite = null;
        this.LevelUp = null;
        this.FishGrowUp = null;

        oFry_Data_UI.Clear();
        oFishInTank_UI.Clear();
        oFishInDepot_UI.Clear();

        _BuyFishUI = null;
        this.FishDetailUI = null;
        _FishStatusUI = null;
        this.TankStatus_Grid = null;
        this.SaleFishDetailUI = null;
        _DepotStatusUI = null;
        this.DepotStatus_Grid = null;
        this.SaleFishDetailUI2 = null;
        this.HideUIBtn = null;

        Libs.AudioMgr.ResetAllAudio();

        clip2 = null;
        this.UIBG = null;
        Instance = null;
    }
    
    /// <summary>
    /// Starts a fresh coroutine each time. LoadFromPrefab calls this again after each wait, so
    /// retries run as a chain of short coroutines rather than one loop.
    /// </summary>
    private void CheckAquariumIsReady()
    {
        StartCoroutine(LoadFromPrefab());
    }
    

    /// <summary>
    /// Loading sequence with progress milestones. It waits on AquariumMgr readiness with a retry
    /// budget, builds the ripples (0.2) and the light UI (0.4), then requests the background. It
    /// ends before that load finishes: BGDownloadDone continues the sequence at 0.8 and calls
    /// SetReady.
    /// </summary>
    private System.Collections.IEnumerator LoadFromPrefab()
    {   
        UIMgr.SetLoadingProgress(0.1f);

        // Each failed check costs one retry. With RETRY_MAX at 20, checks 1 through 19 wait
        // RETRY_PERIOD seconds and restart; check 20 gives up and returns to the Home scene.
        if (AquariumMgr.Instance.IsReady() == false)        // 還沒拿到魚缸資料，再等個 2 秒
        {
            m_uiRetry++;
            if (m_uiRetry < RETRY_MAX)          // 最兩拿個 20 次
            {
                yield return new WaitForSeconds(RETRY_PERIOD);
                CheckAquariumIsReady();
            }
            else
            {
                SceneMgr.SwitchScene(ENUM_SCENE.Home);
            }

            // Ends this coroutine in both branches. After a wait, the next attempt runs in the new
            // coroutine started by CheckAquariumIsReady.
            yield break;
        }

        LoadRippleUI();
        UIMgr.SetLoadingProgress(0.2f);     

        LoadLightUI();
        UIMgr.SetLoadingProgress(0.4f);

        // Asynchronous: the ready state is only set later, from BGDownloadDone.
        LoadBG();
        
        yield break;      
    }
    
    /// <summary>
    /// Final step of the load chain, reached only from BGDownloadDone. It flags readiness, hides
    /// the loading page if the aquarium data is ready, starts the water loop on the background
    /// audio channel at 0.7 volume, and starts background preloads for prize, fish and fodder
    /// images.
    /// </summary>
    private void SetReady()
    {
        m_IsReady = true;

        // 魚缸設定都 ok 了，我們隱藏讀取圖示
        if (AquariumMgr.Instance.IsReady())
        {
            UIMgr.HideLoadingPage();
        }

        // 播放魚缸背景音樂
        Libs.AudioMgr.PlayAudio(eAudioType.eAT_BGSource2, clip2, true, 0.0f, 0, 0.7f);

        // These preloads pass NullCallBack, so their results are not handled here and readiness
        // does not wait for them.
        PreloadPrizeImg();

        PreloadAllFishImg();

        PreloadFodderImg();
    }

    public bool IsReady()
    {
        return m_IsReady;
    }

    void PreloadPrizeImg()
    {
        CResourceMgr.Instance.LoadAsset("Aqua_Prize", NullCallBack);
    }

    void PreloadAllFishImg()
    {
        CResourceMgr.Instance.LoadAsset("Fish_All", NullCallBack);
    }

    /// <summary>
    /// Preloads one feed image asset per fodder entry, named "Feed_" plus that fodder's picture
    /// index from the picture table. Entries with no picture info are skipped.
    /// </summary>
    void PreloadFodderImg()
    {
        List<tagAQUARIUM_FODDER_SETTING_DATA> kFeedDataList = Libs.AquariumMgr_.GetFeedDataList();

        foreach( tagAQUARIUM_FODDER_SETTING_DATA kTag in kFeedDataList )
        {
            C_AQUA_PIC kPicInfo = Libs.AquariumMgr_.GetAquariumPicCsv().GetAquariumPicInfo(kTag.uiFodderID);

            if (null == kPicInfo)
                continue;

            string sFoodPrefabPath = "Feed_" + kPicInfo.iPicIndex;

            CResourceMgr.Instance.LoadAsset(sFoodPrefabPath, NullCallBack);
        }
    }
    
    /// <summary>
    /// Empty completion callback for the preload requests, where nothing needs to happen once an
    /// asset arrives.
    /// </summary>
    private void NullCallBack(ResourcePack res)
    {

    }

    /// <summary>
    /// The background asset name is "BG_" followed by the background ID from AquariumMgr; for
    /// example, ID 3 requests "BG_3". The name is kept in m_sBGPrefabName.
    /// </summary>
    void LoadBG()
    {
        uint bgID = AquariumMgr.Instance.GetBackgroundID();
        m_sBGPrefabName = "BG_"+bgID.ToString();
        CResourceMgr.Instance.LoadAsset(m_sBGPrefabName, BGDownloadDone);
    }
    
    /// <summary>
    /// Completion of the background load. It hands the background ID to the BGImgLoader on Aqua_BG
    /// and then finishes setup through SetReady.
    /// </summary>
    private void BGDownloadDone(ResourcePack res)
    {
        UIMgr.SetLoadingProgress(0.8f);

        GameObject.Find("Aqua_BG").GetComponent<BGImgLoader>().SetBGID(AquariumMgr.Instance.GetBackgroundID());

        SetReady();
        
    }
    
    /// <summary>
    /// Builds the grow-up popup under GrowUpPanel with unit scale at the panel origin, and leaves
    /// it hidden until ShowFishGrowUp activates it.
    /// </summary>
    void LoadFishGrowUp()
    {
        FishGrowUp = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/FishGrowUp")) as GameObject;
        FishGrowUp.transform.parent = GameObject.Find("GrowUpPanel").transform;
        FishGrowUp.transform.localScale = new Vector3(1, 1, 1);
        FishGrowUp.transform.localPosition = new Vector3(0, 0, 0);
        if(FishGrowUp)
            FishGrowUp.SetActive(false);
    }


    /// <summary>
    /// Builds the fry shop prefab. This single call sets both _BuyFishUI and _FryGrid, so the
    /// BuyFishUI and FryGrid getters share it. The panels are found by name while still active and
    /// are deactivated only at the end, because GameObject.Find skips inactive objects.
    /// </summary>
    void LoadFryUI()
    {
        GameObject kUI = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/FryUI")) as GameObject;
        kUI.transform.parent = GameObject.Find("UIPanel").transform;
        kUI.transform.localScale = new Vector3(1, 1, 1);
        kUI.transform.localPosition = new Vector3(0, 0, 0);

        _BuyFishUI = GameObject.Find("BuyFishUI");
        // Anchors the close button and title to the top bar sprite so they follow it whatever the
        // screen size.
        _BuyFishUI.transform.FindChild("CloseFryUIBtn_anchor").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();
        _BuyFishUI.transform.FindChild("Sprite (Title-BuyFry)").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();

        FishDetailUI = GameObject.Find("FishDetailUI");
        FishDetailUI.transform.FindChild("CloseFryUIBtn_anchor").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();
        FishDetailUI.transform.FindChild("FishFrame").FindChild("Sprite (Title-BuyFry)").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();

        _FryGrid = GameObject.Find("Fry_Grid");
  
        // Makes the scroll area's clip height the screen height minus 253; for example, 960 gives
        // 707.
        float fTmpHeight = UIMgr.GetHeight();
        
        fTmpHeight = fTmpHeight - 253;        
        
        Vector4 clipRange = new Vector4();
        clipRange = _FryGrid.transform.parent.GetComponent<UIPanel>().clipRange;
        clipRange.w = fTmpHeight;
        _FryGrid.transform.parent.GetComponent<UIPanel>().clipRange = clipRange;

        // Places the grid so that its first cell's centre sits half a cell below the top of the
        // clip area. With clip height 707 and cellHeight 100, y = 353.5 - 50 = 303.5; x is moved
        // left by half a cell width.
        Vector3 vPos = _FryGrid.GetComponent<UIGrid>().transform.localPosition;                    
        vPos.x = -_FryGrid.GetComponent<UIGrid>().cellWidth / 2;
        vPos.y = _FryGrid.transform.parent.GetComponent<UIPanel>().clipRange.w / 2 - _FryGrid.GetComponent<UIGrid>().cellHeight / 2;               
        _FryGrid.GetComponent<UIGrid>().transform.localPosition = vPos;

        if (_BuyFishUI)
            _BuyFishUI.SetActive(false);
        
        if (FishDetailUI)
            FishDetailUI.SetActive(false);
        
    }

    /// <summary>
    /// Builds the tank status prefab and binds its list panel, sale detail panel and grid. It sizes
    /// the list to the screen height minus 254, anchors titles and close buttons to the top bar,
    /// and leaves both panels hidden.
    /// </summary>
    void LoadTankStatusUI()
    {
        GameObject kUI = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/TankStatusUI")) as GameObject;
        kUI.transform.parent = GameObject.Find("UIPanel").transform;
        kUI.transform.localScale = new Vector3(1, 1, 1);
        kUI.transform.localPosition = new Vector3(0, 0, 0);

        _FishStatusUI = GameObject.Find("FishStatusUI");

        SaleFishDetailUI = GameObject.Find("SaleFishDetailUI");
        
        TankStatus_Grid = GameObject.Find("TankStatus_Grid");
  
        float fTmpHeight = UIMgr.GetHeight();
        
        fTmpHeight = fTmpHeight - 254;        
        
        Vector4 clipRange = new Vector4();
        // The starting clip rectangle is read from FryGrid's panel, not from TankStatus_Grid's
        // panel. Reading FryGrid also runs LoadFryUI if the fry shop has not been built yet, and
        // only the height is then replaced before it is written to the tank grid's panel.
        clipRange = FryGrid.transform.parent.GetComponent<UIPanel>().clipRange;
        clipRange.w = fTmpHeight;
        TankStatus_Grid.transform.parent.GetComponent<UIPanel>().clipRange = clipRange;

        Vector3 vPos = TankStatus_Grid.GetComponent<UIGrid>().transform.localPosition;                    
        // Same top alignment as the fry grid: first row centred half a cell below the top of the
        // clip area. The x position is left as the prefab set it.
        vPos.y = TankStatus_Grid.transform.parent.GetComponent<UIPanel>().clipRange.w / 2 - TankStatus_Grid.GetComponent<UIGrid>().cellHeight / 2;               
        TankStatus_Grid.GetComponent<UIGrid>().transform.localPosition = vPos;

        _FishStatusUI.transform.FindChild("CloseFryUIBtn").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();
        _FishStatusUI.transform.FindChild("Sprite (Title-BuyFry)").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();
        SaleFishDetailUI.transform.FindChild("CloseFryUIBtn").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();
        SaleFishDetailUI.transform.FindChild("Sprite (Title-BuyFry)").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();

        if (_FishStatusUI)
            _FishStatusUI.SetActive(false);
        
        if (SaleFishDetailUI)
            SaleFishDetailUI.SetActive(false);
        
    }

    /// <summary>
    /// Builds the depot prefab in the same way as the tank status UI: binds the panels and grid,
    /// anchors titles and close buttons to the top bar, sizes the list to the screen height minus
    /// 253, top-aligns the grid, and hides both panels.
    /// </summary>
    void LoadDepotStatusUI()
    {
        GameObject kUI = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/DepotUI")) as GameObject;
        kUI.transform.parent = GameObject.Find("UIPanel").transform;
        kUI.transform.localScale = new Vector3(1, 1, 1);
        kUI.transform.localPosition = new Vector3(0, 0, 0);

        _DepotStatusUI = GameObject.Find("DepotStatusUI");

        SaleFishDetailUI2 = GameObject.Find("SaleFishDetailUI2");
        
        DepotStatus_Grid = GameObject.Find("DepotStatus_Grid");

        _DepotStatusUI.transform.FindChild("CloseFryUIBtn_anchor").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();
        _DepotStatusUI.transform.FindChild("Sprite (Title-BuyFry)").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();
        SaleFishDetailUI2.transform.FindChild("CloseFryUIBtn_anchor").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();
        SaleFishDetailUI2.transform.FindChild("Sprite (Title-BuyFry)").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();
  
        float fTmpHeight = UIMgr.GetHeight();
        
        fTmpHeight = fTmpHeight - 253;        
        
        Vector4 clipRange = new Vector4();
        clipRange = DepotStatus_Grid.transform.parent.GetComponent<UIPanel>().clipRange;
        clipRange.w = fTmpHeight;
        DepotStatus_Grid.transform.parent.GetComponent<UIPanel>().clipRange = clipRange;

        Vector3 vPos = DepotStatus_Grid.GetComponent<UIGrid>().transform.localPosition;                    
        vPos.y = DepotStatus_Grid.transform.parent.GetComponent<UIPanel>().clipRange.w / 2 - DepotStatus_Grid.GetComponent<UIGrid>().cellHeight / 2;               
        DepotStatus_Grid.GetComponent<UIGrid>().transform.localPosition = vPos;

        if (_DepotStatusUI)
            _DepotStatusUI.SetActive(false);
        
        if (SaleFishDetailUI2)
            SaleFishDetailUI2.SetActive(false);
        
    }

    /// <summary>
    /// Builds the feed menu under UIPanel and keeps its FeedMenu component. Its back button is
    /// anchored through the Camera object's UICamera, and its title to the top bar.
    /// </summary>
    void LoadFeedMenu()
    {
        GameObject kUI = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/feedMenu")) as GameObject;
        kUI.transform.parent = GameObject.Find("UIPanel").transform;
        kUI.transform.localScale = new Vector3(1, 1, 1);
        kUI.transform.localPosition = new Vector3(0, 0, 0);
        _FeedMenuUI = kUI.GetComponent<FeedMenu>();
        kUI.transform.FindChild("backBtn_anchor").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").GetComponent<UICamera>().camera;
        kUI.transform.FindChild("title").GetComponent<UIAnchor>().widgetContainer = UIBG_bar.GetComponent<UISprite>();
    }
    
    /// <summary>
    /// Builds the expand menu. Its title is anchored to the bottom side of the Sprite_TopBar under
    /// UIBG, and the transform lookup still works while UI_BG is inactive.
    /// </summary>
    void LoadExpandMenu()
    {
        GameObject kUI = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/expandMenu")) as GameObject;
        kUI.transform.parent = GameObject.Find("UIPanel").transform;
        kUI.transform.localScale = new Vector3(1, 1, 1);
        kUI.transform.localPosition = new Vector3(0, 0, 0);
        _ExpendMenuUI = kUI.GetComponent<ExpandMenu>();
        kUI.transform.FindChild("backBtn_anchor").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").GetComponent<Camera>();
        kUI.transform.FindChild("title_anchor").GetComponent<UIAnchor>().widgetContainer = Instance.UIBG.transform.FindChild("Sprite_TopBar").GetComponent<UISprite>();
        kUI.transform.FindChild("title_anchor").GetComponent<UIAnchor>().side = UIAnchor.Side.Bottom;
    }

    /// <summary>
    /// Attaches the fish info popup under the top anchor, raised by half the screen height from
    /// that anchor.
    /// </summary>
    void LoadFishInfoUI()
    {
        GameObject kUI = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/fishInfoUI")) as GameObject;
        kUI.transform.parent = GameObject.Find("UIAnchor_Top").transform;
        kUI.transform.localScale = new Vector3(1, 1, 1);
        kUI.transform.localPosition = new Vector3(0, UIMgr.GetHeight() / 2, 0); 
        _FishInfoUI = kUI.GetComponent<FishInfoUI>();
    }
    
    /// <summary>
    /// Fills the six ripple slots from one prefab under AquaContent and hides each one until
    /// ShowRipple reuses it.
    /// </summary>
    void LoadRippleUI()
    {
        for (int idx = 0; idx < RippleList.Length; ++idx)
        {
            GameObject kRipple = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/ripple")) as GameObject;
            kRipple.transform.parent = GameObject.Find("AquaContent").transform;
            kRipple.transform.localScale = new Vector3(1, 1, 1);
            RippleList[idx] = kRipple.GetComponent<CAquariumRipple>();
            RippleList[idx].SetVisible(false);
        }
    }

    /// <summary>
    /// Instantiates the light UI under Panel, then moves its button out to the bottom-right anchor
    /// at (-180, 155) so it lines up with the other bottom-right buttons. The sprite stays under
    /// the light UI.
    /// </summary>
    void LoadLightUI()
    {
        this.LightUI = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/lightUI")) as GameObject;
        LightUI.transform.parent = GameObject.Find("Panel").transform;
        LightUI.transform.localScale = new Vector3(1, 1, 1);

        this.LightBtn = this.LightUI.transform.FindChild("lightBtn").gameObject;
        this.LightSprite = this.LightUI.transform.FindChild("lightSprite").gameObject;  

        this.LightBtn.transform.parent = GameObject.Find("Anchor_BottomRight").transform;

        this.LightBtn.transform.localPosition = new Vector3(-180, AQUA_UI_BTN_HEIGHT, -49);
        this.LightSprite.transform.localPosition = new Vector3(0, 0, -20);

    }

    /// <summary>
    /// Tap feedback on the tank; it is ignored in feed mode. Screen coordinates are turned into
    /// coordinates centred on the screen: x = 100 on a 640-wide screen becomes -220. Only the first
    /// idle ripple is used, so if all six are playing no ripple appears, though the tap sound still
    /// plays.
    /// </summary>
    public void ShowRipple( float x,  float y)
    {
        if( Libs.AquariumMgr_.GetFeedMode() )
            return;

        // Calls SetFeedMode with 0 after the feed-mode check, before the sound and the ripple.
        Libs.AquariumMgr_.SetFeedMode( 0 );

        AudioClip _myClip = Resources.Load("Aquarium/Audio/pressTank") as AudioClip;            
        Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, _myClip, false, 0.0f, 0, 0.7f);

        foreach ( CAquariumRipple kRipple in RippleList)
        {

            if (kRipple == null)
                continue;

            if (kRipple.isPlaying == false)
            {
                float fPosX = x - (UIMgr.GetWidth() / 2);
                float fPosY = y - (UIMgr.GetHeight() / 2);
                kRipple.mObj.transform.localPosition = new Vector3(fPosX, fPosY, -16);
                kRipple.Reset();
                break;
            }            
        }     
    }
        
    
    /// <summary>
    /// Lazily builds the grow-up popup and fills it for one fish kind. Period 0 shows the
    /// FromYangToStrong sprite; any other value shows FromStrongToKing.
    /// </summary>
    public void ShowFishGrowUp(tagFishGrowUp tGrowUp)
    {
        if (FishGrowUp == null)
            LoadFishGrowUp();

        FishGrowUp.SetActive(true);
        FishGrowUp.transform.FindChild("FishName").GetComponent<UILabel>().text = Libs.AquariumMgr_.GetFishNameByFishKind(tGrowUp.uiFishKind);
        if (tGrowUp.ucFishPeriod == 0)
        {
            FishGrowUp.transform.FindChild("Sprite (FromYangToStrong)").GetComponent<UISprite>().spriteName = "FromYangToStrong";
        }
        else
        {
            FishGrowUp.transform.FindChild("Sprite (FromYangToStrong)").GetComponent<UISprite>().spriteName = "FromStrongToKing";
        }
        
        FishGrowUp.transform.FindChild("Sprite_FishImg").GetComponent<FishImgLoader>().SetFishImg(tGrowUp.uiFishKind);
    }
    

    /// <summary>
    /// Lazily builds the level-up popup and passes the level to its LevelUpUI, which handles
    /// showing it.
    /// </summary>
    public void showLevelUPSing( byte ucLevel )
    {
        if(LevelUp == null)
            LoadLevelUp();

        LevelUp.GetComponent<LevelUpUI>().showLevelUPSing( ucLevel );
    }
    
    
    void LoadLevelUp()
    {
        LevelUp = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/LevelUp")) as GameObject;
        LevelUp.transform.parent = GameObject.Find("LevelupPanel").transform;
        LevelUp.transform.localScale = new Vector3(1, 1, 1);
        LevelUp.transform.localPosition = new Vector3(0, 0, -20);
        if(LevelUp)
            LevelUp.SetActive(false);
    }

    /// <summary>
    /// Opens the shared panel background. It hides fish info (which builds FishInfoUI on first
    /// use), the experience bar and the menubar, and tells the feed button to leave feed mode.
    /// HideUIBackground brings back the experience bar and menubar but does not reopen fish info or
    /// feed mode.
    /// </summary>
    public void ShowUIBackground()
    {        
        FishInfoUI.ForceHideFishInfo();

        Experience.SetActive(false);
        
        FeedBtnUI.UpdateFeedMode(false, 0);

        muse.Muse.hideMenubar();

        UIBG.SetActive(true);
    }

    public void HideUIBackground()
    {
        Experience.SetActive(true);

        UIBG.SetActive(false);

        muse.Muse.showMenubar();
    }

    public void ShowTopBar()
    {
        this.ShellMoney.SetActive(true);
        this.Experience.SetActive(true);
        this.AquaTank.SetActive(true);
    }
    
    public void HideTopBar()
    {
        this.ShellMoney.SetActive(false);
        this.Experience.SetActive(false);
        this.AquaTank.SetActive(false);
    }

    /// <summary>
    /// An active UIBG counts as a popup being open, since every panel here is shown on top of it.
    /// </summary>
    public bool IsAnyUIPopup()
    {
        if (this.UIBG.activeSelf)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Fills the shop with AquariumMgr's fry-on-sale data. The BuyFishUI getter builds the shop
    /// first if needed.
    /// </summary>
    public void SetFryUI()
    {
        this.BuyFishUI.GetComponent<SetFishItems>().SetFryUI(Libs.AquariumMgr_.GetFryOnSaleData());
    }

    /// <summary>
    /// Callback for the empty tank and empty depot notices. If the panel background is up, closing
    /// the notice also runs the back logic, which closes the empty list.
    /// </summary>
    public void OnMsgBoxClose(CMsgBoxData MsgData)
    {
        if (this.UIBG.activeSelf)
        {
            this.OnPressBackBtn();
        }
    }

    public void SureLeave(CMsgBoxData Data)
    {
        SceneMgr.SwitchScene(ENUM_SCENE.Home);
    }

    public void IdontwanaLeave(CMsgBoxData Data)
    {
        ShowMSGBox = true;
    }

    /// <summary>
    /// The back steps run as independent checks in this order: leave prompt, shop, depot, tank
    /// status, feed menu, expand menu. The getters it reads build any panel that does not exist
    /// yet. Within each pair, an open detail view returns to its list; an open list closes and
    /// hides the background.
    /// </summary>
    public void OnPressBackBtn()
    {        
        // The leave prompt appears only on the main view, with no background up, and only once
        // until IdontwanaLeave re-arms ShowMSGBox. Choosing to leave switches to Home through
        // SureLeave.
        if ((this.UIBG.activeSelf == false) && (ShowMSGBox == true))
        {
            // Clears the current input state so the key press that opened the prompt does not
            // carry into the next frame.
            Input.ResetInputAxes();
            
            ShowMSGBox = false;
            
			CMsgBoxUI.CreateMessageBox(
			    StringMgr.GetString(ENUM_STRING.SURE_TO_GO_TO_MAINPAGE),
			    MessageBoxType.eCrossCheck,
			    new MessageBoxCallback[] {SureLeave, IdontwanaLeave});
        }

        if (Instance.FishDetailUI.activeSelf || Instance.BuyFishUI.activeSelf)
        {
            // ready to close the MessageBox
            CMsgBoxUI.CloseCurrentMessageBox();

            if (Instance.FishDetailUI.activeSelf)
            {
                Instance.BuyFishUI.SetActive(true);
                Instance.FishDetailUI.SetActive(false);
            }
            else
            {
                Instance.BuyFishUI.SetActive(false);
                Instance.HideUIBackground();
            }
        }

        if (Instance.DepotStatusUI.activeSelf || Instance.SaleFishDetailUI2.activeSelf)
        {
            // ready to close the MessageBox
            CMsgBoxUI.CloseCurrentMessageBox();

            if (Instance.SaleFishDetailUI2.activeSelf)
            {
                Instance.DepotStatusUI.SetActive(true);
                Instance.SaleFishDetailUI2.SetActive(false);
            }
            else
            {
                Instance.DepotStatusUI.SetActive(false);
                Instance.HideUIBackground();
            }
        }

        if (Instance.SaleFishDetailUI.activeSelf || Instance.FishStatusUI.activeSelf)
        {
            // ready to close the MessageBox
            CMsgBoxUI.CloseCurrentMessageBox();

            if (Instance.SaleFishDetailUI.activeSelf)
            {
                Instance.FishStatusUI.SetActive(true);
                Instance.SaleFishDetailUI.SetActive(false);
            }
            else
            {
                Instance.FishStatusUI.SetActive(false);
                Instance.HideUIBackground();
            }
        }

        if (Instance.FeedMenuUI.IsVisible())
        {            
            CMsgBoxUI.CloseCurrentMessageBox();
            Instance.FeedMenuUI.OnPreviousPage();
        }

        if (Instance.ExpendMenuUI.IsVisible())
        {
            CMsgBoxUI.CloseCurrentMessageBox();
            Instance.ExpendMenuUI.OnPreviousPage();
        }
    }

    /// <summary>
    /// Builds or refreshes one row per depot fish, creating a FishInDepot row the first time a key
    /// appears. An empty depot shows a notice whose close runs OnMsgBoxClose, and the loop then
    /// does nothing.
    /// </summary>
    public void SetDepotStatusUI()
    {
        if(Libs.AquariumMgr_.GetDepotFishData().Count == 0)
        {
            CMsgBoxData oMsgData = new CMsgBoxData(
                MessageBoxStyle.Common,
                CStringMgr.Instance.GetString(ENUM_STRING.AQUA_MSG_DEPOT_EMPTY),
                MessageBoxType.eNotification,
                new MessageBoxCallback[] { OnMsgBoxClose });

            CMsgBoxUI.CreateMessageBox(oMsgData);
        }

        foreach ( KeyValuePair<uint, CAquariumFish> kvp in Libs.AquariumMgr_.GetDepotFishData())
        {
            if (!oFishInDepot_UI.ContainsKey((int)kvp.Key))
            {
                oFishInDepot_UI.Add((int)kvp.Key, (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/FishInDepot")));
                oFishInDepot_UI[(int)kvp.Key].transform.parent = DepotStatus_Grid.transform;
                oFishInDepot_UI[(int)kvp.Key].transform.localPosition = new Vector3(0, 0, 0);
                oFishInDepot_UI[(int)kvp.Key].transform.localScale = new Vector3(1, 1, 1);
                // The prefab's Tmp child is renamed to the dictionary key and the row itself to
                // the fish ID, so each row carries both identifiers in its object names.
                oFishInDepot_UI[(int)kvp.Key].transform.FindChild("Tmp").name = kvp.Key.ToString();
            }

            //Refresh
            oFishInDepot_UI[(int)kvp.Key].name = kvp.Value.GetFishData().uiFishID.ToString();
            oFishInDepot_UI[(int)kvp.Key].transform.FindChild("FishName").GetComponent<UILabel>().text = Libs.AquariumMgr_.GetFishNameByFishKind(kvp.Value.GetFishData().uiFishKind);

            // Luminous and ghost fish get the Icon-Light1 and Icon-Light2 sprites; NONE hides the
            // icon object.
            switch((eAQUA_FISH_TRAITS)Libs.AquariumMgr_.GetFishTraits(kvp.Value.GetFishData().uiFishKind))
            {
            case eAQUA_FISH_TRAITS.AQUA_TRAITS_NONE:
                oFishInDepot_UI[(int)kvp.Key].transform.FindChild("Sprite (Icon-Light1)").gameObject.SetActive(false);
                break;
            case eAQUA_FISH_TRAITS.AQUA_TRAITS_LUMINOUS:
                oFishInDepot_UI[(int)kvp.Key].transform.FindChild("Sprite (Icon-Light1)").GetComponent<UISprite>().spriteName = "Icon-Light1";
                break;
            case eAQUA_FISH_TRAITS.AQUA_TRAITS_GHOST:
                oFishInDepot_UI[(int)kvp.Key].transform.FindChild("Sprite (Icon-Light1)").GetComponent<UISprite>().spriteName = "Icon-Light2";
                break;
            }

            // The period byte picks the badge sprite. A value outside the four listed periods
            // leaves the sprite as it was.
            switch((eAQUARIUM_FISH_PERIOD)kvp.Value.GetFishData().ucFishPeriod_ucOnSale)
            {
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CHILDHOOD:
                oFishInDepot_UI[(int)kvp.Key].transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Baby";
                break;
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_ADULTHOOD:
                oFishInDepot_UI[(int)kvp.Key].transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Strong";
                break;
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CROWN:
                oFishInDepot_UI[(int)kvp.Key].transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-King";
                break;
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_DIAMOND:
                oFishInDepot_UI[(int)kvp.Key].transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Diamond";
                break;
            }

            oFishInDepot_UI[(int)kvp.Key].transform.FindChild("Sprite_FishImg").GetComponent<FishImgLoader>().SetFishImg(kvp.Value.GetFishData().uiFishKind);
        }

        // NGUI's sorted grid orders rows by object name, which here is the fish ID as text, so
        // "10" sorts before "9".
        DepotStatus_Grid.GetComponent<UIGrid>().sorted = true;
        DepotStatus_Grid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Tank counterpart of SetDepotStatusUI. Besides the name, trait and period, each row shows the
    /// fish's experience and image and a prize icon for its kind. The countdown labels and bars on
    /// these rows are filled by Update, not here.
    /// </summary>
    public void SetTankStatusUI()
    {
        if(Libs.AquariumMgr_.GetTankFishData().Count == 0)
        {
            CMsgBoxData oMsgData = new CMsgBoxData(
                MessageBoxStyle.Common,
				CStringMgr.Instance.GetString(ENUM_STRING.AQUA_MSG_TANK_EMPTY),
                MessageBoxType.eNotification,
                new MessageBoxCallback[] { OnMsgBoxClose });

            CMsgBoxUI.CreateMessageBox(oMsgData);
        }

        foreach ( KeyValuePair<uint, CAquariumFish> kvp in Libs.AquariumMgr_.GetTankFishData())
        {
            if (!oFishInTank_UI.ContainsKey((int)kvp.Key))
            {
                oFishInTank_UI.Add((int)kvp.Key, (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Aquarium/FishInTank")));
                oFishInTank_UI[(int)kvp.Key].transform.parent = TankStatus_Grid.transform;
                oFishInTank_UI[(int)kvp.Key].transform.localPosition = new Vector3(0, 0, 0);
                oFishInTank_UI[(int)kvp.Key].transform.localScale = new Vector3(1, 1, 1);
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("Tmp").name = kvp.Key.ToString();
            }
            
            //Refresh
            oFishInTank_UI[(int)kvp.Key].name = kvp.Value.GetFishData().uiFishID.ToString();
            oFishInTank_UI[(int)kvp.Key].transform.FindChild("FishName").GetComponent<UILabel>().text = Libs.AquariumMgr_.GetFishNameByFishKind(kvp.Value.GetFishData().uiFishKind);
            oFishInTank_UI[(int)kvp.Key].transform.FindChild("ExpNum").GetComponent<UILabel>().text = kvp.Value.GetFishData().usHostExperience.ToString();
            
            switch((eAQUA_FISH_TRAITS)Libs.AquariumMgr_.GetFishTraits(kvp.Value.GetFishData().uiFishKind))
            {
            case eAQUA_FISH_TRAITS.AQUA_TRAITS_NONE:
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("Sprite (Icon-Light1)").gameObject.SetActive(false);
                break;
            case eAQUA_FISH_TRAITS.AQUA_TRAITS_LUMINOUS:
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("Sprite (Icon-Light1)").GetComponent<UISprite>().spriteName = "Icon-Light1";
                break;
            case eAQUA_FISH_TRAITS.AQUA_TRAITS_GHOST:
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("Sprite (Icon-Light1)").GetComponent<UISprite>().spriteName = "Icon-Light2";
                break;
            }                

            switch((eAQUARIUM_FISH_PERIOD)kvp.Value.GetFishData().ucFishPeriod_ucOnSale)
            {
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CHILDHOOD:
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Baby";
                break;
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_ADULTHOOD:
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Strong";
                break;
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CROWN:
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-King";
                break;
            case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_DIAMOND:
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Diamond";
                break;
            }

            oFishInTank_UI[(int)kvp.Key].transform.FindChild("Sprite_FishImg").GetComponent<FishImgLoader>().SetFishImg(kvp.Value.GetFishData().uiFishKind);
            oFishInTank_UI[(int)kvp.Key].transform.FindChild("Sprite_PrizeImg").GetComponent<PrizeImgLoader>().SetPrizeIconImg(kvp.Value.GetFishData().uiFishKind);

            // The shell-money value is written into SpawnNum only for fish whose experience is
            // zero; other rows keep whatever SpawnNum already shows.
            if (kvp.Value.GetFishData().usHostExperience == 0)
            {
                oFishInTank_UI[(int)kvp.Key].transform.FindChild("SpawnNum").GetComponent<UILabel>().text = kvp.Value.GetFishData().usHostShellMoney.ToString();
            }
        }

        TankStatus_Grid.GetComponent<UIGrid>().sorted = true;
        TankStatus_Grid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Fills the tank sale detail for the fish under this key in the tank data. The key must exist
    /// there, or the dictionary lookup throws. Both name labels get the same name.
    /// </summary>
    public void SetSaleFishDetailUI(uint fishid)
    {
        SaleFishDetailUI.transform.FindChild("Fishname1").GetComponent<UILabel>().text = Libs.AquariumMgr_.GetFishNameByFishID(fishid).ToString();
        SaleFishDetailUI.transform.FindChild("Fishname2").GetComponent<UILabel>().text = Libs.AquariumMgr_.GetFishNameByFishID(fishid).ToString();
        
        float fRatio = 0;

        // Sale price ratio by growth period: childhood 0.5, adulthood 0.75, crown 1.0, diamond
        // 1.2. Any other period leaves the ratio at 0, so the price shows 0.
        switch((eAQUARIUM_FISH_PERIOD)Libs.AquariumMgr_.GetTankFishData()[fishid].GetFishData().ucFishPeriod_ucOnSale)
        {
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CHILDHOOD:
            fRatio = 0.5f;
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_ADULTHOOD:
             fRatio = 0.75f;
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CROWN:
            fRatio = 1.0f ;
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_DIAMOND:
            fRatio = 1.2f;
            break;
        }

        float fPrice = Libs.AquariumMgr_.GetTankFishData()[fishid].GetFishData().uiCost * fRatio;
        // Rounds the price up unless it is within 0.001 of a whole number. Cost 15 at 0.75 gives
        // 11.25, which shows 12; cost 20 at 0.5 gives exactly 10, which stays 10.
        uint uiPrice = (uint) fPrice;
        if (fPrice - (float)uiPrice > 0.001)
        {
            uiPrice += 1;
        }
        
        SaleFishDetailUI.transform.FindChild("SaleCostNum").GetComponent<UILabel>().text = uiPrice.ToString();

        uint FishKind = Libs.AquariumMgr_.GetTankFishData()[fishid].GetFishData().uiFishKind;
        // Unlike the list rows, this panel is reused across fish, so luminous and ghost fish turn
        // the icon back on after a NONE fish has hidden it.
        switch((eAQUA_FISH_TRAITS)Libs.AquariumMgr_.GetFishTraits(FishKind))
        {
        case eAQUA_FISH_TRAITS.AQUA_TRAITS_NONE:
            SaleFishDetailUI.transform.FindChild("Sprite (Icon-Light1)").gameObject.SetActive(false);
        break;
        case eAQUA_FISH_TRAITS.AQUA_TRAITS_LUMINOUS:
            SaleFishDetailUI.transform.FindChild("Sprite (Icon-Light1)").gameObject.SetActive(true);
            SaleFishDetailUI.transform.FindChild("Sprite (Icon-Light1)").GetComponent<UISprite>().spriteName = "Icon-Light1";
            break;
        case eAQUA_FISH_TRAITS.AQUA_TRAITS_GHOST:
            SaleFishDetailUI.transform.FindChild("Sprite (Icon-Light1)").gameObject.SetActive(true);
            SaleFishDetailUI.transform.FindChild("Sprite (Icon-Light1)").GetComponent<UISprite>().spriteName = "Icon-Light2";
            break;
        }

        switch((eAQUARIUM_FISH_PERIOD)Libs.AquariumMgr_.GetTankFishData()[fishid].GetFishData().ucFishPeriod_ucOnSale)
        {
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CHILDHOOD:
            SaleFishDetailUI.transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Baby";
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_ADULTHOOD:
            SaleFishDetailUI.transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Strong";
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CROWN:
            SaleFishDetailUI.transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-King";
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_DIAMOND:
            SaleFishDetailUI.transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Diamond";
            break;
        }

        SaleFishDetailUI.transform.FindChild("Sprite_FishImg").GetComponent<FishImgLoader>().SetFishImg(FishKind);
    }
    
    /// <summary>
    /// Depot version of SetSaleFishDetailUI: same ratios, rounding and sprites, but the fish is
    /// looked up in the depot data and the result goes into SaleFishDetailUI2.
    /// </summary>
    public void SetSaleFishDetailUI2(uint fishid)
    {
        SaleFishDetailUI2.transform.FindChild("Fishname1").GetComponent<UILabel>().text = Libs.AquariumMgr_.GetFishNameByFishID(fishid).ToString();
        SaleFishDetailUI2.transform.FindChild("Fishname2").GetComponent<UILabel>().text = Libs.AquariumMgr_.GetFishNameByFishID(fishid).ToString();

        float fRatio = 0;
        
        switch((eAQUARIUM_FISH_PERIOD)Libs.AquariumMgr_.GetDepotFishData()[fishid].GetFishData().ucFishPeriod_ucOnSale)
        {
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CHILDHOOD:
            fRatio = 0.5f;
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_ADULTHOOD:
            fRatio = 0.75f;
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CROWN:
            fRatio = 1.0f ;
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_DIAMOND:
            fRatio = 1.2f;
            break;
        }
        
        float fPrice = Libs.AquariumMgr_.GetDepotFishData()[fishid].GetFishData().uiCost * fRatio;
        uint uiPrice = (uint) fPrice;
        if (fPrice - (float)uiPrice > 0.001)
        {
            uiPrice += 1;
        }
        
        SaleFishDetailUI2.transform.FindChild("SaleCostNum").GetComponent<UILabel>().text = uiPrice.ToString();
        
        uint FishKind = Libs.AquariumMgr_.GetDepotFishData()[fishid].GetFishData().uiFishKind;
        switch((eAQUA_FISH_TRAITS)Libs.AquariumMgr_.GetFishTraits(FishKind))
        {
        case eAQUA_FISH_TRAITS.AQUA_TRAITS_NONE:
            SaleFishDetailUI2.transform.FindChild("Sprite (Icon-Light1)").gameObject.SetActive(false);
            break;
        case eAQUA_FISH_TRAITS.AQUA_TRAITS_LUMINOUS:
            SaleFishDetailUI2.transform.FindChild("Sprite (Icon-Light1)").gameObject.SetActive(true);
            SaleFishDetailUI2.transform.FindChild("Sprite (Icon-Light1)").GetComponent<UISprite>().spriteName = "Icon-Light1";
            break;
        case eAQUA_FISH_TRAITS.AQUA_TRAITS_GHOST:
            SaleFishDetailUI2.transform.FindChild("Sprite (Icon-Light1)").gameObject.SetActive(true);
            SaleFishDetailUI2.transform.FindChild("Sprite (Icon-Light1)").GetComponent<UISprite>().spriteName = "Icon-Light2";
            break;
        }

        switch((eAQUARIUM_FISH_PERIOD)Libs.AquariumMgr_.GetDepotFishData()[fishid].GetFishData().ucFishPeriod_ucOnSale)
        {
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CHILDHOOD:
            SaleFishDetailUI2.transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Baby";
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_ADULTHOOD:
            SaleFishDetailUI2.transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Strong";
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_CROWN:
            SaleFishDetailUI2.transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-King";
            break;
        case eAQUARIUM_FISH_PERIOD.AQUARIUM_FISH_PERIOD_DIAMOND:
            SaleFishDetailUI2.transform.FindChild("Sprite (Period-Baby)").GetComponent<UISprite>().spriteName = "Period-Diamond";
            break;
        }
        
        SaleFishDetailUI2.transform.FindChild("Sprite_FishImg").GetComponent<FishImgLoader>().SetFishImg(FishKind);
    }
    
    /// <summary>
    /// Fills the fry detail panel for one fry entry. The same index is used to look up the fry data
    /// and is also passed as the fish kind for the name, fry image and prize icon.
    /// </summary>
    public void SetFishDetailUI(int index)
    {     
        SetFeedMaxNum(Libs.AquariumMgr_.GetFryData()[index].usMaxHP);
        // Integer division throughout: usMaxHP 3600 with ucDeltaHP 2 gives 3600 / 2 / 60 = 30.
        SetHungryTimeNum(Libs.AquariumMgr_.GetFryData()[index].usMaxHP / Libs.AquariumMgr_.GetFryData()[index].ucDeltaHP / 60);
        // Breed time divided by 60 and truncated: 7200 shows 120, and 59 shows 0.
        SetProduceTimeNum((int)Libs.AquariumMgr_.GetFryData()[index].uiRemnantBreedTime / 60);
        SetExpNum(Libs.AquariumMgr_.GetFryData()[index].usHostExperience);        

        // Both values are widened to long before comparing, so an unsigned cost is compared
        // correctly with a signed balance, even a negative one. The "[FF0000]" prefix is NGUI
        // label colour markup: red when the player cannot afford the fry, black otherwise.
        if( (long)Libs.AquariumMgr_.GetFryData()[index].uiCost   > (long)Libs.AquariumMgr_.GetHostData().iShellMoney  )
            FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("TotalPrize").GetComponent<UILabel>().text = "[FF0000]" + Libs.AquariumMgr_.GetFryData()[index].uiCost.ToString();
        else
            FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("TotalPrize").GetComponent<UILabel>().text = "[000000]" + Libs.AquariumMgr_.GetFryData()[index].uiCost.ToString();

        // Byte arithmetic here is done as int, so the free space does not wrap. Max 10 with 10 in
        // the tank gives 0, which is below 1, so the count shows in red.
        if( 1 > Libs.AquariumMgr_.GetHostData().ucMaxCapacity - Libs.AquariumMgr_.GetHostData().ucAquariumCapacity )
            FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("TotalNumbers").GetComponent<UILabel>().text = "[FF0000]1";
        else
            FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("TotalNumbers").GetComponent<UILabel>().text = "[000000]1";
        
        FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("FishId").GetComponent<UILabel>().text = Libs.AquariumMgr_.GetFishNameByFishKind((uint)index); 
        FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("Sprite_FishImg").GetComponent<FryImgLoader>().SetFryImg((uint)index);
        FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("Sprite_PrizeImg").GetComponent<PrizeImgLoader>().SetPrizeIconImg((uint)index);
        
    }

    public void SetFeedMaxNum(int iNum)
    {
        FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("FeedMaxNum").GetComponent<UILabel>().text = iNum.ToString();
    }

    public void SetHungryTimeNum(int iNum)
    {
        FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("HungryTimeNum").GetComponent<UILabel>().text = iNum.ToString();
    }

    public void SetProduceTimeNum(int iNum)
    {
        FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("ProduceTimeNum").GetComponent<UILabel>().text = iNum.ToString();
    }

    public void SetExpNum(int iNum)
    {
        FishDetailUI.transform.FindChild("FishFrame").transform.FindChild("StarNum").GetComponent<UILabel>().text = iNum.ToString();
    }

    /// <summary>
    /// Copies the host's level, experience, shell money and tank counts from AquariumMgr into the
    /// top bar widgets. The experience bar also gets the level table entry for the host's current
    /// level, which must exist in GetLevelData.
    /// </summary>
    public void RefreshUI()
    {
        this.Experience.GetComponent<Exp>().SetExpBar(Libs.AquariumMgr_.GetHostData(), Libs.AquariumMgr_.GetLevelData()[Libs.AquariumMgr_.GetHostData().ucLevel]);
        this.Experience.GetComponent<Exp>().SetExpNum(Libs.AquariumMgr_.GetHostData().uiExperience);
        this.Experience.GetComponent<Exp>().SetLevelNum(Libs.AquariumMgr_.GetHostData().ucLevel);
        this.ShellMoney.GetComponent<ShellMoney>().SetShellNum(Libs.AquariumMgr_.GetHostData().iShellMoney);
        this.AquaTank.GetComponent<AquaTank>().SetTankCurrentNum(Libs.AquariumMgr_.GetHostData().ucAquariumCapacity);
        this.AquaTank.GetComponent<AquaTank>().SetTankMaxNum(Libs.AquariumMgr_.GetHostData().ucMaxCapacity);
    }

    /// <summary>
    /// Lazy getter: the first read builds the whole fry shop through LoadFryUI, which also sets the
    /// value behind BuyFishUI.
    /// </summary>
    public GameObject FryGrid
    {
        get 
        {   if (_FryGrid == null)
                LoadFryUI();

            return this._FryGrid;
        }
    }

    /// <summary>
    /// Lazy getter. OnPressBackBtn reads it, so the first back press builds the feed menu even if
    /// it was never opened.
    /// </summary>
    public FeedMenu FeedMenuUI
    {
        get 
        {   if (_FeedMenuUI == null)
                LoadFeedMenu();

            return this._FeedMenuUI;
        }
    }

    public ExpandMenu ExpendMenuUI
    {
        get 
        {   if (_ExpendMenuUI == null)
                LoadExpandMenu();

            return this._ExpendMenuUI;
        }
    }

    /// <summary>
    /// Lazy getter. ShowUIBackground goes through it, so opening any panel builds the fish info
    /// popup if it does not exist yet.
    /// </summary>
    public FishInfoUI FishInfoUI
    {
        get 
        {   if (_FishInfoUI == null)
                LoadFishInfoUI();

            return this._FishInfoUI;
        }
    }

    /// <summary>
    /// Shares LoadFryUI with FryGrid, so whichever getter is read first builds both.
    /// </summary>
    public GameObject BuyFishUI
    {
        get 
        {   if (_BuyFishUI == null)
                LoadFryUI();

            return this._BuyFishUI;
        }
    }

    /// <summary>
    /// Read every frame by Update, so in practice the tank status UI is built on the first frame.
    /// </summary>
    public GameObject FishStatusUI
    {
        get 
        {   if (_FishStatusUI == null)
                LoadTankStatusUI();

            return this._FishStatusUI;
        }
    }

    /// <summary>
    /// Also read every frame by Update, so the depot UI is built on the first frame, like the tank
    /// status UI.
    /// </summary>
    public GameObject DepotStatusUI
    {
        get 
        {   if (_DepotStatusUI == null)
                LoadDepotStatusUI();

            return this._DepotStatusUI;
        }
    }
    
}
