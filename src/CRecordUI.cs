/*
 * Shows a ranked list for the selected song's score records (TOP) or for star counts (STAR), and
 * two tabs switch between them. Awake sizes the screen, the tabs and the list grid from UIMgr's
 * width and height. The first Open then computes static panel layouts for both modes, because they
 * depend on CAlbumUI.CameraPosYEnd. OnChangeType moves the data panel and the no-friend notice to
 * the chosen layout, while OnShowTopRecord and OnShowStarRecord return all pooled rows and refill
 * from cached data. Data that arrives later through Refresh is dropped unless it matches the mode
 * now shown. Escape and back go to the song list or the result screen, depending on Open's flag.
 */
using UnityEngine;

public class CRecordUI : BaseUI
{
    /// <summary>
    /// Per-mode layout, filled once by Init on the first Open. Clip ranges are (centre x, centre y,
    /// width, height). TOP values sit lower by CAlbumUI.CameraPosYEnd; STAR values use fixed
    /// offsets.
    /// </summary>
    private static Vector3 TOP_DATA_PANEL_POS;
    private static Vector4 TOP_DATA_PANEL_SIZE;
    private static Vector3 STAR_DATA_PANEL_POS;
    private static Vector4 STAR_DATA_PANEL_SIZE;
    private static Vector3 TOP_NOFRINEDUI_POS;
    private static Vector3 STAR_NOFRINEDUI_POS;

    private CRecordUIPoolMgr m_RecordUIPoolMgr;

    private UIPanel m_DataPanel;
    private UIGrid m_GridUI;
    private CSelectTabUI m_TabTopUI;
    private CSelectTabUI m_TabStarUI;
    private CMyRecordNodeUI m_MyRecordUI;
    private GameObject m_NoFriendUI;

    /// <summary>
    /// Mode currently shown. The parameterless Open reuses it, so it keeps the enum's default value
    /// until a mode is passed in or a tab is pressed.
    /// </summary>
    private ENUM_RECORD m_eType;
    /// <summary>
    /// True until Init has run; both Open overloads check it, so the layout is computed only once.
    /// </summary>
    private bool m_bInit = true;
    /// <summary>
    /// Picks the back target: true returns to the song list, false to the result screen. It is also
    /// passed to the album view when TOP is shown. The parameterless Open keeps the last value.
    /// </summary>
    private bool m_bIsSongListUI = true;

    void Awake()
    {
        base.m_eTag = ENUM_UI.Record;
        UIMgr.Register(base.m_eTag, this);

        Transform obj =null;
        // Moves the whole panel down by half the screen height. The clip range covers the full
        // screen, and the background is stretched to the same size.
        base.transform.localPosition = new Vector3(0, -UIMgr.GetHeight() / 2, 0f);
        base.gameObject.GetComponent<UIPanel>().clipRange = new Vector4(0f, 0f, UIMgr.GetWidth(), UIMgr.GetHeight());
        base.transform.FindChild("Background").localScale = new Vector3(UIMgr.GetWidth(), UIMgr.GetHeight(), 0f);

        // Each tab is half the screen wide minus 10, for example 470 on a 960-wide screen. The
        // right tab's collider is centred at -fWidth/2 and the left one's at +fWidth/2, so each
        // extends inward from its anchored corner, and both reach 94 units down (centre -47).
        float fWidth = UIMgr.GetWidth() / 2f - 10;
        obj = base.transform.FindChild("Anchor_TopRight/TabStarUI");
            m_TabStarUI = obj.GetComponent<CSelectTabUI>();
            BoxCollider collider = obj.GetComponent<BoxCollider>();
            collider.size = new Vector3(fWidth, 94f, 0);
            collider.center = new Vector3(-fWidth / 2f, -47f, 0);
            obj.FindChild("Background").localScale = new Vector3(fWidth, 94f, 0f);

        obj = base.transform.FindChild("Anchor_TopLeft/TabTopUI");
            m_TabTopUI = obj.GetComponent<CSelectTabUI>();
            collider = obj.GetComponent<BoxCollider>();
            collider.size = new Vector3(fWidth, 94f, 0);
            collider.center = new Vector3(fWidth / 2f, -47f , 0);
            obj.FindChild("Background").localScale = new Vector3(fWidth, 94f, 0f);

        obj = base.transform.FindChild("Anchor_TopRight/TabStarUI");
        m_MyRecordUI = base.transform.FindChild("Anchor_Bottom/MyRecordUI").GetComponent<CMyRecordNodeUI>();

        obj = base.transform.FindChild("Anchor_Top");
        m_NoFriendUI = obj.FindChild("NoFriendUI").gameObject;
        m_NoFriendUI.SetActive(false);

        obj = obj.FindChild("DataPanel");
        m_DataPanel = obj.GetComponent <UIPanel>();
        m_GridUI = obj.FindChild("Grid").GetComponent<UIGrid>();
        // Grid cells are as wide as the screen.
        m_GridUI.cellWidth = UIMgr.GetWidth();

        // Pool of row nodes, which are cast to CRecordNodeUI when taken. OnDestroy destroys it.
        m_RecordUIPoolMgr = new CRecordUIPoolMgr(5, -5, int.MaxValue);
        // Starts hidden until UIMgr opens it.
        Visible = false;
    }

    /// <summary>
    /// Computes the data-panel positions, the clip ranges and the no-friend notice positions for
    /// both modes.
    /// </summary>
    private void Init()
    {
        m_bInit = false;

        TOP_DATA_PANEL_POS = new Vector3(0f, -CAlbumUI.CameraPosYEnd, -1f);
        // TOP panel height leaves CameraPosYEnd above and 100 below. With height 640 and
        // CameraPosYEnd 200, the panel sits at y -200, is 340 high and clips around centre y -170;
        // STAR gives 640 - 300 = 340 as well.
        float fHeight = UIMgr.GetHeight() - CAlbumUI.CameraPosYEnd - 100f;
        TOP_DATA_PANEL_SIZE = new Vector4(0f, -fHeight / 2f, UIMgr.GetWidth(), fHeight);
        TOP_NOFRINEDUI_POS = new Vector3(0f, -140f - CAlbumUI.CameraPosYEnd, 0f);

        STAR_DATA_PANEL_POS = new Vector3(0f, -200f, -1f);
        fHeight = UIMgr.GetHeight() - 300f;
        STAR_DATA_PANEL_SIZE = new Vector4(0f, -fHeight / 2f, UIMgr.GetWidth(), fHeight);
        STAR_NOFRINEDUI_POS = new Vector3(0f, -280f, 0);
    }

    public override void OnDestroy()
    {
        // Unregisters from UIMgr first, then drops references. The pool is destroyed before its
        // reference is cleared.
        UIMgr.Register(base.m_eTag, null);
        m_DataPanel = null;
        m_GridUI = null;
        m_TabTopUI = null;
        m_TabStarUI = null;
        m_MyRecordUI = null;
        m_NoFriendUI = null;
        m_RecordUIPoolMgr.Destroy();
        m_RecordUIPoolMgr = null;
    }

    void Update()
    {
        // Escape acts like the back button; m_bIsSongListUI picks the screen to open.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (m_bIsSongListUI)
            {
                UIMgr.Open(ENUM_UI.SongList);
            }
            else
            {
                UIMgr.Open(ENUM_UI.Result);
            }
        }
    }

    /// <summary>
    /// Reopens with the previous mode and back target. It closes the song list and result screens,
    /// hides the bottom menu and rebuilds the current mode's list.
    /// </summary>
    public override void Open()
    {
        if (m_bInit)
        {
            Init();
        }
        Visible = true;
        UIMgr.Close(ENUM_UI.SongList);
        UIMgr.Close(ENUM_UI.Result);
        UIMgr.BottomMenuUI.HideUI();
        OnChangeType(m_eType);
    }

    /// <summary>
    /// ObjList[0] must be an ENUM_RECORD and ObjList[1] a bool; fewer items or other types throw on
    /// the index or the cast. CResultUI opens this screen with (TOP, false), so back returns to the
    /// result screen.
    /// </summary>
    public override void Open(params object[] ObjList)
    {
        if (m_bInit)
        {
            Init();
        }
        Visible = true;
        m_eType = (ENUM_RECORD)ObjList[0];
        m_bIsSongListUI = (bool)ObjList[1];
        UIMgr.Close(ENUM_UI.SongList);
        UIMgr.Close(ENUM_UI.Result);
        UIMgr.BottomMenuUI.HideUI();
        OnChangeType(m_eType);
    }

    /// <summary>
    /// The two data cases cast the params array itself. Callers must therefore pass the typed
    /// ScoreDataItem[] or StarDataItem[] as the whole argument list, not as one element.
    /// </summary>
    public override void Refresh(ENUM_UI_UPDATE eType, params object[] ObjList)
    {
        switch (eType)
        {
            case ENUM_UI_UPDATE.Record_ChangeType:
               // Sent by a CSelectTabUI press, carrying that tab's Type.
               OnChangeType((ENUM_RECORD)ObjList[0]);
                break;
            case ENUM_UI_UPDATE.Record_SetSongIndex:
                // Reloads the TOP list for the current song; OnShowTopRecord ignores this while
                // STAR is shown.
                OnShowTopRecord();
                break;
            case ENUM_UI_UPDATE.Record_GetTopData:
               OnSetTopData((ScoreDataItem[])ObjList);
               break ;
            case ENUM_UI_UPDATE.Record_GetStarData:
                OnSetStarData((StarDataItem[])ObjList);
                break;
            default:
                Debug.LogError(string.Format("Unsupport update type {0} when CRecorUI Refresh", eType));
                break;
        }
    }

    /// <summary>
    /// Updates both tabs' sprites. For TOP it opens the album view and loads the selected song's
    /// records; for any other mode it closes the album view and loads star records. Each branch
    /// then moves the data panel and the no-friend notice to that mode's layout. The notice is
    /// shown only when ICC.FriendMgr.Number is zero.
    /// </summary>
    private void OnChangeType(ENUM_RECORD eType)
    {
        m_eType = eType;
        m_TabTopUI.OnChangeType(m_eType);
        m_TabStarUI.OnChangeType(m_eType);
        if( m_eType == ENUM_RECORD.TOP)
        {
            UIMgr.Open(ENUM_UI.Album, m_bIsSongListUI);
            OnShowTopRecord();

            m_DataPanel.transform.localPosition = TOP_DATA_PANEL_POS;
            m_DataPanel.clipRange = TOP_DATA_PANEL_SIZE;
            if (ICC.FriendMgr.Number == 0)
            {
                m_NoFriendUI.transform.localPosition = TOP_NOFRINEDUI_POS;
                m_NoFriendUI.SetActive(true);
            }
            else
            {
                m_NoFriendUI.SetActive(false);
            }
        }
        else
        {
            UIMgr.Close(ENUM_UI.Album);
            OnShowStarRecord();

            m_DataPanel.transform.localPosition = STAR_DATA_PANEL_POS;
            m_DataPanel.clipRange = STAR_DATA_PANEL_SIZE;
            if (ICC.FriendMgr.Number == 0)
            {
                m_NoFriendUI.transform.localPosition = STAR_NOFRINEDUI_POS;
                m_NoFriendUI.SetActive(true);
            }
            else
            {
                m_NoFriendUI.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns early outside TOP. Otherwise it frees all rows, clears the own-record strip and
    /// fills from cached data. When the cache returns null, the list stays empty until
    /// Record_GetTopData delivers it.
    /// </summary>
    private void OnShowTopRecord()
    {
        if (m_eType != ENUM_RECORD.TOP)
        {
            return;
        }

        m_RecordUIPoolMgr.FreeAll();
        m_MyRecordUI.OnClearData(m_eType);

        m_DataPanel.transform.localPosition = TOP_DATA_PANEL_POS;
        m_DataPanel.clipRange = TOP_DATA_PANEL_SIZE;

        ScoreDataItem[] _DataList = MD.RecordDataMgr.GetTopRecordContent(MD.SelectMusicMgr.ID);
        if( _DataList != null )
            OnSetTopData(_DataList);
    }

    /// <summary>
    /// Builds one row per entry, ranked by array position, with index 0 as rank 1. The player's own
    /// entry fills m_MyRecordUI once, from its first occurrence, and still gets a row. Skipped
    /// entries still use up a rank: if the second of three entries is unknown, the rows show ranks
    /// 1 and 3.
    /// </summary>
    private void OnSetTopData(ScoreDataItem[] DataList)
    {
       // Also drops data that arrives after the view has switched to STAR.
       if( m_eType != ENUM_RECORD.TOP || DataList == null)
       {
           return;
       }

       ScoreDataItem _Data = null;
       bool isMyself = false;
       for (int i = 0; i < DataList.Length; ++i)
       {
           _Data = DataList[i];

           // MemberID is cast to int before it is compared with the avatar ID and passed to the
           // name lookups.
           int _ID = (int)_Data.MemberID;
           string _Name = string.Empty;
           if (_ID == ICC.Avatar.ID)
           {
               _Name = ICC.Avatar.Name;
               if (!isMyself)
               {
                   m_MyRecordUI.OnSetData(i + 1, _Data.Score, _Data.Level);
                   isMyself = true;
               }
           }
           else
           {
               _Name = ICC.FriendMgr.GetFriendNameByID(_ID);
               // An empty string means not found. The friend list is tried first, then the lover
               // list; an ID found in neither is logged and gets no row.
               if (_Name == string.Empty)
               {
                   _Name = ICC.LoverMgr.GetLoverNameByID(_ID);
               }

               if (_Name == string.Empty)
               {
                   Debug.LogError(string.Format("cant find ID {0} in CRecordUI OnSetTopData", _ID));
                   continue;
               }
           }
           // Rows are only taken from the pool here. The caller must free earlier rows first, as
           // OnShowTopRecord does, or new rows are added after the old ones.
           CRecordNodeUI _RecordUI = (CRecordNodeUI)m_RecordUIPoolMgr.GetFreeNode();
           _RecordUI.OnSetData(i + 1, _Name, _Data.Score, _Data.Level);
        }
        // Makes the grid lay out the newly filled rows.
        m_GridUI.repositionNow = true;
    }

    /// <summary>
    /// Has no mode check. It frees rows and clears the own-record strip, and OnSetStarData then
    /// fills the list only if STAR is current.
    /// </summary>
    private void OnShowStarRecord()
    {
        m_RecordUIPoolMgr.FreeAll();
        m_MyRecordUI.OnClearData(m_eType);

        StarDataItem[] _DataList = MD.RecordDataMgr.GetStarRecordContent();
        if(_DataList != null)
            OnSetStarData(_DataList);
    }

    /// <summary>
    /// Same ranking, own-entry and naming rules as OnSetTopData, but each row carries only the star
    /// count.
    /// </summary>
    private void OnSetStarData(StarDataItem[] DataList)
    {
        if (m_eType != ENUM_RECORD.STAR || DataList == null)
        {
            return;
        }

        StarDataItem _Data = null;
        bool isMyself = false;
        for (int i = 0; i < DataList.Length; ++i)
        {
            _Data = DataList[i];

            int _ID = (int)_Data.MemberID;
            string _Name = string.Empty;
            if (_ID == ICC.Avatar.ID)
            {
                _Name = ICC.Avatar.Name;
                if (!isMyself)
                {
                    m_MyRecordUI.OnSetData(i + 1, _Data.StarNumber);
                    isMyself = true;
                }
            }
            else
            {
                _Name = ICC.FriendMgr.GetFriendNameByID(_ID);
                if (_Name == string.Empty)
                {
                    _Name = ICC.LoverMgr.GetLoverNameByID(_ID);
                }
                if (_Name == string.Empty)
                {
                    Debug.LogError(string.Format("cant find ID {0} in CRecordUI OnSetStarData", _ID));
                    continue;
                }
            }
            CRecordNodeUI _RecordUI = (CRecordNodeUI)m_RecordUIPoolMgr.GetFreeNode();
            _RecordUI.OnSetData(i + 1, _Name, _Data.StarNumber);
        }
        m_GridUI.repositionNow = true;
    }


    /// <summary>
    /// Back button: same destinations as Escape in Update.
    /// </summary>
    void OnClickBack()
    {
        if (m_bIsSongListUI)
        {
            UIMgr.Open(ENUM_UI.SongList);
        }
        else
        {
            UIMgr.Open(ENUM_UI.Result);
        }
    }
}
