/*
 * Parses the song table text through the CCsv row reader and hands back, through the ref
 * parameters, a lookup of visible songs keyed by ID and a sorted array of the same objects.
 * LoadMusicDataCsv scans for a SongHeader row whose fifth column gives the song row count, then
 * LoadMusicData reads exactly that many rows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CMusicDataCsv : CCsv
{
    public int SelectMusicIndex;
    //--Function--
    public CMusicDataCsv()
    {
    }

    ~CMusicDataCsv()
    {

    }

    public bool LoadMusicDataCsv(string rData, ref CMusicData[] aoMusicData, ref Dictionary<uint, CMusicData> FastMatchMap)
    {
        Init(64);

        if (!OpenTxt(rData)) 
            return false;

        while (ParseNext())
        {
            string sItemName = GetStr(0);
            int iItemCount = GetNum(4);

            if (string.Compare(sItemName, "SongHeader", false) == 0)
            {
                //讀取歌曲首表單
                ParseNext(); ParseNext();

                if (!LoadMusicData(iItemCount, ref aoMusicData, ref FastMatchMap))
                    return false;
            }
        }

        Close();
        return true;
    }

    private bool LoadMusicData(int iRow, ref CMusicData[] aoMusicData, ref Dictionary<uint, CMusicData> FastMatchMap)
    {
        // A fresh map replaces the caller's at once, so if rows run out the caller keeps this
        // partial map and an unchanged array.
        FastMatchMap = new Dictionary<uint, CMusicData>();

        uint uiNewFirst = 0;

        //FastMatchMap新增資料
        for (int i = 0; i < iRow; ++i)
        {
            if (!ParseNext())
            {
                return false;
            }

            ENUM_MUSICSHOW eType = (ENUM_MUSICSHOW)GetNum(49);

            // Hidden songs go into neither the map nor the array.
            if (eType == ENUM_MUSICSHOW.HIDE)
                continue;

            uint ID = (uint)GetNum(48);

            // Columns are 48 ID, 2 name, 1 singer and 3 BPM, read as float and truncated to short;
            // Add throws if an ID repeats.
            FastMatchMap.Add(ID, new CMusicData(
                ID,
                GetStr(2),
                GetStr(1),
                (short)GetFloat(3),
                eType));

            if (eType == ENUM_MUSICSHOW.NEW_FIRST || eType == ENUM_MUSICSHOW.OLD_FIRST)
            {
                uiNewFirst = ID;
            }
        }

        //複製FastMatchMap裡的資料到aoMusicData裡
        aoMusicData = new CMusicData[FastMatchMap.Count];
        int iIndex = 0;

        foreach (var kvp in FastMatchMap)
        {
            aoMusicData[iIndex] = kvp.Value;
            ++iIndex;
        }

        //進行排序(NEW_FIRST -> NEW -> ALL(大量的已隱藏曲目))
        Array.Sort<CMusicData>(aoMusicData);

        return true; 
    }
}
