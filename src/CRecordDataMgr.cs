using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the rankings the record screen shows: each song's score ranking and the star ranking.
/// A list younger than RECORD_KEEP_TIME seconds is handed out as it is; otherwise the getter asks
/// the server again and returns null, and the reply is passed to the record screen through
/// Record_GetTopData / Record_GetStarData.
/// </summary>
public class CRecordDataMgr
{
    private const float RECORD_KEEP_TIME = 60f;

    private static CRecordDataMgr _Instance = null;

    private Dictionary<uint, CTopRecordData> m_oTopRecordMap = new Dictionary<uint, CTopRecordData>();
    private CStarRecordData m_oStarRecord = null;

    /// <summary>
    /// Set when a getter returned null, so that only the reply the screen waits for refreshes it,
    /// once; the screen does not clear its rows before a data refresh.
    /// </summary>
    private bool m_bWaitTopRecord = false;
    private uint m_uiWaitTopSongID = 0;
    private bool m_bWaitStarRecord = false;

    private CRecordDataMgr()
    {
    }

    public static CRecordDataMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new CRecordDataMgr();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// The song's ranking, best first, or null while it is being asked for.
    /// </summary>
    public ScoreDataItem[] GetTopRecordContent(uint uiSongID)
    {
        CTopRecordData oData = null;
        if (m_oTopRecordMap.TryGetValue(uiSongID, out oData) && Time.time - oData.Time < RECORD_KEEP_TIME)
        {
            m_bWaitTopRecord = false;
            return oData.DataList;
        }

        m_bWaitTopRecord = true;
        m_uiWaitTopSongID = uiSongID;
        MD.PacketMgr.CS_GetSongScore(uiSongID);
        return null;
    }

    /// <summary>
    /// The star ranking, most stars first, or null while it is being asked for.
    /// </summary>
    public StarDataItem[] GetStarRecordContent()
    {
        if (m_oStarRecord != null && Time.time - m_oStarRecord.Time < RECORD_KEEP_TIME)
        {
            m_bWaitStarRecord = false;
            return m_oStarRecord.DataList;
        }

        m_bWaitStarRecord = true;
        MD.PacketMgr.CS_GetAllStar();
        return null;
    }

    public void SetTopRecordContent(uint uiSongID, ScoreDataItem[] aoData)
    {
        m_oTopRecordMap[uiSongID] = new CTopRecordData(Time.time, ref aoData);

        if (m_bWaitTopRecord && m_uiWaitTopSongID == uiSongID && MD.SelectMusicMgr.ID == uiSongID)
        {
            m_bWaitTopRecord = false;
            // The array itself is the params array, as CRecordUI reads it.
            UIMgr.Refresh(ENUM_UI.Record, ENUM_UI_UPDATE.Record_GetTopData, aoData);
        }
    }

    public void SetStarRecordContent(StarDataItem[] aoData)
    {
        m_oStarRecord = new CStarRecordData(Time.time, ref aoData);

        if (m_bWaitStarRecord)
        {
            m_bWaitStarRecord = false;
            UIMgr.Refresh(ENUM_UI.Record, ENUM_UI_UPDATE.Record_GetStarData, aoData);
        }
    }

    /// <summary>
    /// Drops the song's ranking and the star ranking after a score of the player's was stored, so
    /// that they are asked for again.
    /// </summary>
    public void ClearRecord(uint uiSongID)
    {
        m_oTopRecordMap.Remove(uiSongID);
        m_oStarRecord = null;
    }
}
