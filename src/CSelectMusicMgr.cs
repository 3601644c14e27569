using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The song and level chosen in the song list, and the result of the last song played. A result
/// stays in ScoreData until the result screen is left (OnFinishResultUI), so SelectSong shows it on
/// its next load. A result made while the game server was disconnected is kept and uploaded by
/// CheckUploadRecord once the player is back.
/// </summary>
public class CSelectMusicMgr
{
    private const string COMMENT_PREFS_KEY = "MD_AskGiveComment";
    private const string MARKET_URL = "market://details?id=com.example.musicgame";

    private static CSelectMusicMgr _Instance = null;

    private int m_iIndex = 0;
    private ENUM_LEVEL m_eLevel = ENUM_LEVEL.EASY;

    public CMusicScoreData ScoreData = null;
    /// <summary>
    /// The last result beat the player's best score on that song and level.
    /// </summary>
    public bool IsBetter = false;
    /// <summary>
    /// The game server was lost since the player last entered the game from Central.
    /// </summary>
    public bool IsDisconnect = false;

    private CMusicScoreData m_oUploadData = null;
    private bool m_bAskComment = false;

    /// <summary>
    /// The player's best score per song and level; the key is ID * 2 + level.
    /// </summary>
    private Dictionary<uint, uint> m_oBestScoreMap = new Dictionary<uint, uint>();

    private CSelectMusicMgr()
    {
        SceneMgr.SetDisconnectCallback(OnDisconnect);
        SceneMgr.SetChangeSceneCallback(OnChangeScene);
    }

    public static CSelectMusicMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new CSelectMusicMgr();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// Position of the chosen song in CMusicDataMgr's list. A change is shown by the song list and
    /// by the score ranking.
    /// </summary>
    public int Index
    {
        get { return m_iIndex; }
        set
        {
            if (m_iIndex == value)
            {
                return;
            }
            m_iIndex = value;
            UIMgr.Refresh(ENUM_UI.SongList, ENUM_UI_UPDATE.SongList_ChangeIndex);
            UIMgr.Refresh(ENUM_UI.Record, ENUM_UI_UPDATE.Record_SetSongIndex);
        }
    }

    /// <summary>
    /// ID of the song at Index.
    /// </summary>
    public uint ID
    {
        get { return MD.MusicDataMgr.GetMusicData(m_iIndex).ID; }
    }

    public ENUM_LEVEL Level
    {
        get { return m_eLevel; }
        set
        {
            m_eLevel = value;
            UIMgr.Refresh(ENUM_UI.SongList, ENUM_UI_UPDATE.SongList_ChangeLevel);
        }
    }

    /// <summary>
    /// Called when a song ends: keeps the result for the result screen, raises the song's stars and
    /// uploads the result.
    /// </summary>
    public void CC_SetSongScore(int iScore, int iPerfect, int iGreat, int iCool, int iBad, int iMiss, int iMaxCombo, int iTotalPoint)
    {
        ScoreData = new CMusicScoreData(ID, m_eLevel, iScore, iPerfect, iGreat, iCool, iBad, iMiss, iMaxCombo, iTotalPoint);

        IsBetter = ScoreData.Score > GetBestScore(ScoreData.ID, ScoreData.Level);
        if (IsBetter)
        {
            SetBestScore(ScoreData.ID, ScoreData.Level, ScoreData.Score);
            // A new best is the moment to ask for a comment, once per install.
            m_bAskComment = !PlayerPrefs.HasKey(COMMENT_PREFS_KEY);
        }

        MD.MusicDataMgr.GetMusicData(m_iIndex).SetStar(ScoreData.Level, ScoreData.Star);

        m_oUploadData = ScoreData;
        CheckUploadRecord();
    }

    /// <summary>
    /// Uploads the result still waiting for the game server, if the player is connected.
    /// </summary>
    public void CheckUploadRecord()
    {
        if (m_oUploadData == null || IsDisconnect)
        {
            return;
        }

        MD.PacketMgr.CS_UploadScore(m_oUploadData);
        m_oUploadData = null;
    }

    /// <summary>
    /// Called whenever the result screen closes: after a new best, asks once whether the player
    /// will comment on the game in the store.
    /// </summary>
    public void AskShowComment()
    {
        if (!m_bAskComment)
        {
            return;
        }
        m_bAskComment = false;
        PlayerPrefs.SetInt(COMMENT_PREFS_KEY, 1);

        CMsgBoxUI.CreateMessageBox(CStringMgr.Instance.GetString(ENUM_STRING.ASK_GIVE_COMMENT), MessageBoxType.eCrossCheck, OnGiveComment);
    }

    /// <summary>
    /// The result has been seen; the next SelectSong load shows the song list.
    /// </summary>
    public void OnFinishResultUI()
    {
        ScoreData = null;
        IsBetter = false;
    }

    private uint GetBestScore(uint uiID, ENUM_LEVEL eLevel)
    {
        uint uiScore = 0;
        m_oBestScoreMap.TryGetValue(uiID * 2 + (uint)eLevel, out uiScore);
        return uiScore;
    }

    /// <summary>
    /// Keeps the higher of the stored and the given score.
    /// </summary>
    public void SetBestScore(uint uiID, ENUM_LEVEL eLevel, uint uiScore)
    {
        if (uiScore > GetBestScore(uiID, eLevel))
        {
            m_oBestScoreMap[uiID * 2 + (uint)eLevel] = uiScore;
        }
    }

    private void OnGiveComment(CMsgBoxData MsgData)
    {
        Application.OpenURL(MARKET_URL);
    }

    /// <summary>
    /// The player's stars and best scores go with the connection; the next login sends them again.
    /// </summary>
    private void OnDisconnect()
    {
        IsDisconnect = true;
        m_oBestScoreMap.Clear();
        MD.MusicDataMgr.ClearData();
    }

    private void OnChangeScene(ENUM_SCENE eSourceScene, ENUM_SCENE eTargetScene)
    {
        // Moving from Central to Home means the game server was just joined, as in ICC.
        if (eSourceScene == ENUM_SCENE.Central && eTargetScene == ENUM_SCENE.Home)
        {
            IsDisconnect = false;
        }
    }
}
