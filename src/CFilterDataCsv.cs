/*
 * Reads delimited text into two arrays of filter words by way of the CCsv parser base. Load walks
 * the rows looking for a marker row whose GetStr(0) is "FilterString"; GetNum(1) on that row gives
 * how many data rows follow. Past one skipped row, LoadFilterData reads exactly that many rows.
 * GetNum(2) on each row sorts its GetStr(1) text into the identify array (0) or the portion array
 * (1, or 2 uppercased). The two arrays reach the caller through ref parameters.
 */
using UnityEngine;
using System.Collections.Generic;

public class CFilterDataCsv : CCsv
{
    #region Public MemberMethods

    public CFilterDataCsv()
        : base()
	{

	}

    ~CFilterDataCsv()
	{

	}

    /// <summary>
    /// Returns false if the text cannot be opened or any section ends early, and true otherwise,
    /// including when no marker row is found; in that case the ref arrays keep whatever the caller
    /// passed in.
    /// </summary>
    public bool Load(string rData, 
        ref string[] asIdentifyFilthy, 
        ref string[] asPortionFilthy)
	{
        Init(64);

        if (!OpenTxt(rData))
		{
            Debug.LogError("CFilterDataCsv Open file fail");
            return false;
		}

		while(ParseNext())
		{
			string strData = GetStr(0);
			int iRow = GetNum(1);

            // The comparison is case-sensitive, so "filterstring" is not treated as a marker.
            // Example: a marker row with 3 in field 1 is followed by one skipped row and then
            // three data rows.
            if (string.Compare(strData, "FilterString", false) == 0)
			{
                //Skip Sheet Name Row
                ParseNext();

                // With several marker rows, each section overwrites both arrays, so only the last
                // section's words remain.
                if (!LoadFilterData(iRow, ref asIdentifyFilthy, ref asPortionFilthy))
				{
					return false;
				}
			}
		}
		
		Close();

		return true;
	}

    /// <summary>
    /// Builds the lists locally and writes them to the ref arrays only after every row is read. An
    /// early return therefore leaves the caller's arrays unchanged.
    /// </summary>
    bool LoadFilterData( int iRow, ref string[] asIdentifyFilthy, ref string[] asPortionFilthy)
    {
        List<string> asIdentifyList = new List<string>();
        List<string> asPortionList = new List<string>();

        for (int i = 0; i < iRow; i++)
        {
            // Running out of rows before iRow are read fails the whole load.
            if (!ParseNext())
            {
                Debug.LogError("CFilterDataCsv parse data fail in Row " + i);
                return false;
            }

            string strTemplate = GetStr(1);

            // A row with empty text is skipped but still counts toward iRow.
            if (strTemplate.Length == 0)
            {
                Debug.LogError(string.Format("Token length is 0 when CFilterDataCsv LoadFilterData in Row {0}", iRow));

                continue;
            }

            switch (GetNum(2))
            {
                case 0:
                    {
                        asIdentifyList.Add(strTemplate);
                    }
                    break;
                case 1:
                    {
                        asPortionList.Add(strTemplate);
                    }
                    break;
                // Type 2 goes into the same portion array as type 1, but with its text uppercased
                // first.
                case 2:     // Which be updated for the PVE story. America version.
                    {
                        asPortionList.Add(strTemplate.ToUpper());
                    }
                    break;

                // Unknown types are logged and dropped without failing the load.
                default:
                    Debug.LogError(string.Format("Unsupport Filter type {0} when CFilterDataCsv LoadFilterData in Row {1}", GetNum(2), iRow));
                    break;
            }
        }

        asIdentifyFilthy = asIdentifyList.ToArray();
        asPortionFilthy = asPortionList.ToArray();

        return true;
    }

    /// <summary>
    /// Logs each array's length followed by its entries, with a separator line after each array.
    /// </summary>
    void Print(string[] asIdentifyFilthy, string[] asPortionFilthy)
    {
        Debug.Log("asIdentifyFilthy:" + asIdentifyFilthy.Length);
        foreach (string tmp in asIdentifyFilthy)
        {
            Debug.Log(tmp);
        }
        Debug.Log("---------------------------------------");

        Debug.Log("PortionFilthy:" + asPortionFilthy.Length);
        foreach (string tmp in asPortionFilthy)
        {
            Debug.Log(tmp);
        }
        Debug.Log("---------------------------------------");
    }
    #endregion

}
