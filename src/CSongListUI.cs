using UnityEngine;

/// <summary>
/// The song list screen (ENUM_UI.SongList) of SelectSong. It opens the album carousel, where the
/// song is chosen, and shows the stars earned on the chosen level and the level buttons
/// ("Level/Easy", "Level/Hard", each a CSelectLevelUI). Its buttons start the song (OnClickStart)
/// and open the score ranking (OnClickRecord).
/// Open(index) comes from a click on the main cover.
/// </summary>
public class CSongListUI : BaseUI
{
    private GameObject m_Star1;
    private GameObject m_Star2;
    private GameObject m_Star3;

    private CSelectLevelUI m_EasyUI;
    private CSelectLevelUI m_HardUI;

    void Awake()
    {
        m_eTag = ENUM_UI.SongList;
        UIMgr.Register(m_eTag, this);

        Transform obj = transform.FindChild("Star");
        m_Star1 = obj.FindChild("Star1").gameObject;
        m_Star2 = obj.FindChild("Star2").gameObject;
        m_Star3 = obj.FindChild("Star3").gameObject;

        obj = transform.FindChild("Level");
        m_EasyUI = obj.FindChild("Easy").GetComponent<CSelectLevelUI>();
        m_HardUI = obj.FindChild("Hard").GetComponent<CSelectLevelUI>();

        Visible = false;
    }

    public override void OnDestroy()
    {
        UIMgr.Register(m_eTag, null);
        m_Star1 = null;
        m_Star2 = null;
        m_Star3 = null;
        m_EasyUI = null;
        m_HardUI = null;
    }

    public override void Open()
    {
        Visible = true;
        UIMgr.Close(ENUM_UI.Result);
        UIMgr.Close(ENUM_UI.Record);
        UIMgr.Open(ENUM_UI.Album);
        UIMgr.BottomMenuUI.ShowUI();
        OnShowData();
    }

    /// <summary>
    /// ObjList[0], when given, is the index of the song to show.
    /// </summary>
    public override void Open(params object[] ObjList)
    {
        // Set after Open has closed the ranking, so the ranking does not reload for it.
        Open();
        if (ObjList.Length > 0 && ObjList[0] is int)
        {
            MD.SelectMusicMgr.Index = (int)ObjList[0];
        }
    }

    public override void Refresh(ENUM_UI_UPDATE eType, params object[] ObjList)
    {
        switch (eType)
        {
            case ENUM_UI_UPDATE.SongList_ChangeIndex:
            case ENUM_UI_UPDATE.SongList_ChangeStar:
            case ENUM_UI_UPDATE.SongList_ChangeLevel:
                OnShowData();
                break;
            default:
                Debug.LogError(string.Format("Unsupport update type {0} when CSongListUI Refresh", eType));
                break;
        }
    }

    private void OnShowData()
    {
        ENUM_LEVEL eLevel = MD.SelectMusicMgr.Level;
        m_EasyUI.OnChangeLevel(eLevel);
        m_HardUI.OnChangeLevel(eLevel);

        byte yStar = MD.MusicDataMgr.GetMusicData(MD.SelectMusicMgr.Index).GetStar(eLevel);
        m_Star1.SetActive(yStar >= 1);
        m_Star2.SetActive(yStar >= 2);
        m_Star3.SetActive(yStar >= 3);
    }

    void OnClickStart()
    {
        SceneMgr.SwitchScene(ENUM_SCENE.DianDian);
    }

    void OnClickRecord()
    {
        UIMgr.Open(ENUM_UI.Record, ENUM_RECORD.TOP, true);
    }
}
