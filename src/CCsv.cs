using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Base of the table readers. A table is comma-separated text, one row a line (\r\n, \n or \r);
/// blank lines are not rows. OpenTxt takes the text itself, Open the path of a Resources TextAsset.
/// ParseHeader reads the first row and drops it; ParseNext moves to the next row, whose cells
/// the getters read by column index from 0.
/// The number getters read a cell as C's atoi/atof do: leading spaces, a sign and the digits up to
/// the first other character, so "12abc" gives 12 and a cell that does not start with a number
/// gives 0. A column past the end of the row, or no current row, gives "" and 0.
/// </summary>
public class CCsv
{
    private List<string[]> m_oRowList = null;
    private int m_iRow = -1;

    /// <summary>
    /// Clears any open table. bufSize, the expected number of cells a row, needs no buffer here.
    /// </summary>
    public void Init(int bufSize)
    {
        Close();
    }

    /// <summary>
    /// Opens the TextAsset at a Resources path such as "Data/MessageTable". False when there is
    /// none.
    /// </summary>
    public bool Open(string fileName)
    {
        TextAsset oText = Resources.Load(fileName) as TextAsset;
        if (oText == null)
        {
            Debug.LogError("CCsv Open fail: " + fileName);
            return false;
        }
        return OpenTxt(oText.text);
    }

    /// <summary>
    /// Splits the text into rows. False only for null text; an empty text opens with no rows.
    /// </summary>
    public bool OpenTxt(string text)
    {
        Close();
        if (text == null)
        {
            return false;
        }

        m_oRowList = new List<string[]>();
        foreach (string sLine in text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            m_oRowList.Add(sLine.Split(','));
        }
        return true;
    }

    /// <summary>
    /// Reads the first row, the column titles, and drops it. False when the table has no row.
    /// </summary>
    public bool ParseHeader()
    {
        return ParseNext();
    }

    /// <summary>
    /// Moves to the next row. False when there is none left (or no table is open).
    /// </summary>
    public bool ParseNext()
    {
        if (m_oRowList == null)
        {
            return false;
        }
        if (m_iRow < m_oRowList.Count)
        {
            ++m_iRow;
        }
        return m_iRow < m_oRowList.Count;
    }

    public void Close()
    {
        m_oRowList = null;
        m_iRow = -1;
    }

    public string GetStr(ushort col)
    {
        if (m_oRowList == null || m_iRow < 0 || m_iRow >= m_oRowList.Count)
        {
            return string.Empty;
        }
        string[] oRow = m_oRowList[m_iRow];
        if (col >= oRow.Length)
        {
            return string.Empty;
        }
        return oRow[col];
    }

    public int GetNum(ushort col)
    {
        return (int)ParseInteger(GetStr(col));
    }

    public uint GetUint(ushort col)
    {
        return (uint)ParseInteger(GetStr(col));
    }

    public short GetShort(ushort col)
    {
        return (short)ParseInteger(GetStr(col));
    }

    public ushort GetUshort(ushort col)
    {
        return (ushort)ParseInteger(GetStr(col));
    }

    public byte GetByte(ushort col)
    {
        return (byte)ParseInteger(GetStr(col));
    }

    public float GetFloat(ushort col)
    {
        return (float)ParseReal(GetStr(col));
    }

    public double GetDouble(ushort col)
    {
        return ParseReal(GetStr(col));
    }

    /// <summary>
    /// Any number but 0 is true.
    /// </summary>
    public bool GetBool(ushort col)
    {
        return ParseInteger(GetStr(col)) != 0;
    }

    // Leading spaces, an optional sign, then decimal digits; the rest of the cell is ignored.
    private static long ParseInteger(string sCell)
    {
        int i = SkipSpaces(sCell, 0);
        bool bNegative = false;
        if (i < sCell.Length && (sCell[i] == '+' || sCell[i] == '-'))
        {
            bNegative = sCell[i] == '-';
            ++i;
        }

        long lValue = 0;
        for (; i < sCell.Length && sCell[i] >= '0' && sCell[i] <= '9'; ++i)
        {
            lValue = unchecked(lValue * 10 + (sCell[i] - '0'));
        }
        return bNegative ? -lValue : lValue;
    }

    // The longest leading part made of a sign, digits and a decimal point, read as a number; 0 when
    // that part does not read as one.
    private static double ParseReal(string sCell)
    {
        int iStart = SkipSpaces(sCell, 0);
        int i = iStart;
        if (i < sCell.Length && (sCell[i] == '+' || sCell[i] == '-'))
        {
            ++i;
        }
        while (i < sCell.Length && ((sCell[i] >= '0' && sCell[i] <= '9') || sCell[i] == '.'))
        {
            ++i;
        }

        double dValue;
        double.TryParse(sCell.Substring(iStart, i - iStart), NumberStyles.Float, CultureInfo.InvariantCulture, out dValue);
        return dValue;
    }

    private static int SkipSpaces(string sCell, int i)
    {
        while (i < sCell.Length && char.IsWhiteSpace(sCell[i]))
        {
            ++i;
        }
        return i;
    }
}
