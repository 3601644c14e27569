/*
 * Lazily creates one shared filter instance that asks the resource manager for the "FilterData"
 * asset; the load callback parses it into two word lists and then unloads the asset. IsBlock runs
 * the substring list first and then the whole-word list. Until the callback has filled the lists,
 * both arrays are null and every check returns false.
 */
using UnityEngine;

public class CFilterMgr
{
    private static CFilterMgr _Instance = null;

    private CFilterMgr()
    {
        LoadCsv();
    }

    public static CFilterMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new CFilterMgr();
            }

            return _Instance;
        }
    }

    private void LoadCsv()
    {
        CResourceMgr.Instance.LoadAsset("FilterData", OnLoadFinish );
    }

    private void OnLoadFinish(ResourcePack Res)
    {
        // Load fills both lists by ref; on failure the error is only logged, and the asset is
        // unloaded either way.
        CFilterDataCsv Csv = new CFilterDataCsv();
        bool bRet = Csv.Load(Res.GetText("FilterData"), ref m_asIdentifyFilthy, ref m_asPortionFilthy);
        if (!bRet)
        {
            Debug.LogError("Load data fail on CFilterMgr LoadCsv");
        }

        CResourceMgr.Instance.UnloadAsset("FilterData", true);
    }

    /// <summary>
    /// Characters that count as word boundaries in IsInIdentifyFilthy; the leading space makes
    /// space-separated words match.
    /// </summary>
    static string SPECIAL_CHAR = " ~!@#$%^&*()-_+=|/\\\"{}[];:'<>?,.`";

    string[] m_asIdentifyFilthy;
    string[] m_asPortionFilthy;

    public bool IsBlock(string Word)
    {
        if( this.IsInPortionFilthy(Word) )
        {
            return true;
        }

        if (this.IsInIdentifyFilthy(Word))
        {
            return true;
        }

        return false;
    }

    public bool IsInPortionFilthy(string rWord)
    {
        if (rWord == null || rWord.Length == 0)
        {
            return false;
        }

        // Only the input is uppercased, so this check matches only entries stored in uppercase;
        // IsInIdentifyFilthy compares case-sensitively instead.
        string Word = rWord.ToUpper();
        if (m_asPortionFilthy == null)
        {
            return false;
        }

        for (int i = 0; i < m_asPortionFilthy.Length; ++i)
        {
            if (Word.Contains(m_asPortionFilthy[i]))
            {
                return true;
            }
        }

        return false;
    }

    public bool IsInIdentifyFilthy(string rWord)
    {
        if (rWord == null || rWord.Length == 0)
        {
            return false;
        }

        int iWordLength = rWord.Length;
        if (m_asIdentifyFilthy == null)
        {
            return false;
        }

        for (int i = 0; i < m_asIdentifyFilthy.Length; ++i)
        {
            int iCur = -1;
            while (true)
            {
                // Searching from iCur + 1 visits every occurrence, overlapping ones included, so a
                // later bounded hit can still block after an earlier unbounded one.
                iCur = rWord.IndexOf(m_asIdentifyFilthy[i], iCur + 1);
                if (iCur == -1)
                {
                    break;
                }

                if (m_asIdentifyFilthy[i].Length == iWordLength)
                {
                    return true;
                }

                // A hit passes when a boundary character sits next to it: "bad" in "badge" has 'g'
                // on the right and nothing on the left, so it is not blocked, while "bad!" is
                // blocked by '!'.
                int iTestRight = iCur + m_asIdentifyFilthy[i].Length;
                if (iTestRight < iWordLength)
                {
                    if (SPECIAL_CHAR.IndexOf(rWord[iTestRight]) != -1)
                    {
                        return true;
                    }
                }

                int iTestLeft = iCur - 1;
                if (iTestLeft >= 0)
                {
                    if (SPECIAL_CHAR.IndexOf(rWord[iTestLeft]) != -1)
                    {
                        return true;
                    }
                }

                // The hit ends the word and has a left neighbour, and that neighbour equals the
                // word's first character.
                if (iTestRight >= iWordLength && iTestLeft >= 0)
                {
                    if (rWord[iTestLeft] == rWord[0])
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
}
