/*
 * Holds one song's table values and the player's best star count per difficulty. The star setters
 * only raise a stored record. When this song's ID matches MD.SelectMusicMgr.ID, they also ask
 * UIMgr to refresh the song list's stars. CompareTo supplies the order used when the loaded song
 * array is sorted.
 */
using System;
using UnityEngine;

public class CMusicData : IComparable
{
    //MusicTable.csv中的內容
    public readonly uint ID;            //歌曲ID(根據此id可獲知下載和讀取的資訊)
    public readonly string Name;        //歌曲名稱
    public readonly string SingerName;  //歌手名稱
    public readonly short BPM;          //歌曲BPM
    public readonly ENUM_MUSICSHOW Type;

    //記錄
    private byte m_yEasyStar;           //玩家在簡單難度中達成的最高星數
    private byte m_yHardStar;           //玩家在困難難度中達成的最高星數

    //--Function--
    public CMusicData(uint uiID, string rName, string rSingerName, short sBPM, ENUM_MUSICSHOW eType)
    {
        ID = uiID;
        Name = rName;
        SingerName = rSingerName;
        BPM = sBPM;
        Type = eType;
        m_yEasyStar = 0;
        m_yHardStar = 0;        
    }

    //設定難度星數
    public void SetStar(byte yEasyStar, byte yHardStar)
    {
        // Each difficulty rises only on a higher value, so passing 0 keeps a record; the refresh
        // below runs even if nothing changed.
        if (yEasyStar > m_yEasyStar)
        {
            m_yEasyStar = yEasyStar;
        }

        if (yHardStar > m_yHardStar)
        {
            m_yHardStar = yHardStar;
        }

        if (MD.SelectMusicMgr.ID == ID)
            UIMgr.Refresh(ENUM_UI.SongList, ENUM_UI_UPDATE.SongList_ChangeStar);
    }

    //設定難度星數
    public void SetStar(ENUM_LEVEL eLevel, byte yStar)
    {
        if (eLevel == ENUM_LEVEL.EASY)
        {
            // An equal value passes, is stored again and still triggers the refreshes; levels
            // other than EASY and HARD return with no refresh.
            if (m_yEasyStar > yStar)
                return;

            m_yEasyStar = yStar;
        }
        else if (eLevel == ENUM_LEVEL.HARD)
        {
            if (m_yHardStar > yStar)
                return;

            m_yHardStar = yStar;
        }
        else
            return;

        UIMgr.Refresh(ENUM_UI.Result);

        if (MD.SelectMusicMgr.ID == ID)
            UIMgr.Refresh(ENUM_UI.SongList, ENUM_UI_UPDATE.SongList_ChangeStar);
    }

    //取得難度星數
    public byte GetStar(ENUM_LEVEL eLevel)
    {
        if (eLevel == ENUM_LEVEL.EASY)
        {
            return m_yEasyStar;
        }
        else if (eLevel == ENUM_LEVEL.HARD)
        {
            return m_yHardStar;
        }

        // Any level other than EASY or HARD reads as zero stars.
        return 0;
    }

    public void ClearData()
    {
        m_yEasyStar = 0;
        m_yHardStar = 0;
    }

    public bool IsNew()
    {
        return (Type == ENUM_MUSICSHOW.NEW || Type == ENUM_MUSICSHOW.NEW_FIRST);
    }

    public int CompareTo(System.Object Obj)
    {
        if (Obj is CMusicData)
        {
            // Higher Type sorts first: the other song's Type 2 against this song's Type 0 gives 2,
            // so this song goes after it.
            int iTemp = (int)((Obj as CMusicData).Type) - (int)Type;

            if (iTemp != 0)
                return iTemp;

            // Ties use ID as an unsigned difference cast to int: this 5 against other 3 wraps to
            // -2, so the larger ID comes first.
            return (int)((Obj as CMusicData).ID - ID);
        }
   
        throw new ArgumentException("Object is not a CMusicData");
    }
};
