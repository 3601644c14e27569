/*
 * Shared string table loaded once from MESSAGE_TABLE_PATH when first accessed. GetString looks up
 * an ID, rewrites each "%s" in order to "{0}", "{1}" and so on, then formats with the given
 * arguments, so "%s got %s" with ("A", 5) becomes "A got 5".
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class CStringMgr
{
    private StringCsv StringCsvReader = new StringCsv();
    
    //単一インスタンス
    private static CStringMgr _Instance = null;
    private CStringMgr()
    {
        LoadStringCsv();
    }
    public static CStringMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new CStringMgr();
            }
            return _Instance;
        }
    }
    public string GetTimeOfWeek(DayOfWeek eIndex)
    {
        const uint StringPreFix = 1000; //これについてはクライアントとサーバーの合意で作る
        // Adds the DayOfWeek value to 1000, so Sunday (0) reads ID 1000 and Saturday (6) reads
        // 1006.
        uint uiIndex = (uint)(StringPreFix + (uint)eIndex);
        return StringCsvReader.GetString(uiIndex);
    }

    public void LoadStringCsv()
    {
        StringCsvReader.LoadCsv(MESSAGE_TABLE_PATH);
    }

    public const string MESSAGE_TABLE_PATH = "Data/MessageTable";

    //存在していない場合はそのまま、存在する場合は記載された順に沿って（ClientString.cs項目記載の順番に注意）
    //置き換えを行う。
    public string GetString(uint uiStringID, params object[] sExtraStringList)
    {
        string sRet = StringCsvReader.GetString(uiStringID);
        // An empty lookup result is returned without formatting.
        if(sRet == string.Empty)
        {
            return sRet;
        }
        //連番を振れるように置き換えておく。
        //正規表現は処理が重いのでここでは0ガベを気にする必要はない
        Regex r = new Regex("%s");
        // Each pass replaces only the first remaining "%s", so placeholders are numbered left to
        // right; surplus "%s" stay literal and surplus arguments go unused.
        for (int i = 0; i < sExtraStringList.Length;++i )
        {
            string sReturn = "{" + i.ToString() + "}";
            sRet = r.Replace(sRet, sReturn, 1);
        }

        return String.Format(sRet, sExtraStringList);
    }

    public string GetString(ENUM_STRING eStringID, params object[] sExtraStringList)
    {
        // Same formatting as the uint overload, with the enum value used as the ID.
        string sRet = StringCsvReader.GetString((uint)eStringID);
        if (sRet == string.Empty)
        {
            return sRet;
        }
        //連番を振れるように置き換えておく。
        //正規表現は処理が重いのでここでは0ガベを気にする必要はない
        Regex r = new Regex("%s");
        for (int i = 0; i < sExtraStringList.Length; ++i)
        {
            string sReturn = "{" + i.ToString() + "}";
            sRet = r.Replace(sRet, sReturn, 1);
        }

        return String.Format(sRet, sExtraStringList);
    }
}
