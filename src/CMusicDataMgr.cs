using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The song list, read once from the text asset Resources "Data/MusicTable" when Instance is first
/// read. Indexes wrap around the list, so any int names a song.
/// </summary>
public class CMusicDataMgr
{
    private const string MUSIC_TABLE_PATH = "Data/MusicTable";

    private static CMusicDataMgr _Instance = null;

    /// <summary>
    /// Sorted as CMusicData.CompareTo orders them.
    /// </summary>
    private CMusicData[] m_aoMusicData = new CMusicData[0];
    private Dictionary<uint, CMusicData> m_oMusicMap = new Dictionary<uint, CMusicData>();

    private CMusicDataMgr()
    {
        LoadCsv();
    }

    public static CMusicDataMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new CMusicDataMgr();
            }
            return _Instance;
        }
    }

    private void LoadCsv()
    {
        TextAsset oText = Resources.Load(MUSIC_TABLE_PATH) as TextAsset;
        if (oText == null)
        {
            Debug.LogError("Load " + MUSIC_TABLE_PATH + " fail on CMusicDataMgr LoadCsv");
            return;
        }

        CMusicDataCsv Csv = new CMusicDataCsv();
        if (!Csv.LoadMusicDataCsv(oText.text, ref m_aoMusicData, ref m_oMusicMap))
        {
            Debug.LogError("Load data fail on CMusicDataMgr LoadCsv");
        }
    }

    /// <summary>
    /// The index brought into 0..Count-1: -1 is the last song and Count the first.
    /// </summary>
    public int GetStandIndex(int iIndex)
    {
        int iCount = m_aoMusicData.Length;
        iIndex %= iCount;
        if (iIndex < 0)
        {
            iIndex += iCount;
        }
        return iIndex;
    }

    /// <summary>
    /// The song at the index, wrapping around the list.
    /// </summary>
    public CMusicData GetMusicData(int iIndex)
    {
        return m_aoMusicData[GetStandIndex(iIndex)];
    }

    /// <summary>
    /// Forgets every song's stars, which belong to the player who earned them.
    /// </summary>
    public void ClearData()
    {
        foreach (CMusicData oData in m_aoMusicData)
        {
            oData.ClearData();
        }
    }

    /// <summary>
    /// The song with this ID, or null when the table has none (or hides it).
    /// </summary>
    public CMusicData GetMusicDataByID(uint uiID)
    {
        CMusicData oData = null;
        m_oMusicMap.TryGetValue(uiID, out oData);
        return oData;
    }
}
