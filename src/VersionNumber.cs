using System.Collections.Generic;

/// <summary>
/// A dotted version such as "1.2.10", compared part by part as numbers; a missing part counts as
/// 0, so "1.2" equals "1.2.0". A null version is lower than any other and equals only null.
/// </summary>
public class VersionNumber
{
    private int[] m_aiPart;

    private VersionNumber(int[] aiPart)
    {
        m_aiPart = aiPart;
    }

    /// <summary>
    /// Each part is read from its leading digits; a part without any gives 0.
    /// </summary>
    public static VersionNumber Parse(string s)
    {
        string[] asPart = s.Split('.');
        List<int> oPartList = new List<int>();
        foreach (string sPart in asPart)
        {
            string sDigits = sPart.Trim();
            int iValue = 0;
            for (int i = 0; i < sDigits.Length && sDigits[i] >= '0' && sDigits[i] <= '9'; ++i)
            {
                iValue = unchecked(iValue * 10 + (sDigits[i] - '0'));
            }
            oPartList.Add(iValue);
        }
        return new VersionNumber(oPartList.ToArray());
    }

    private static int Compare(VersionNumber a, VersionNumber b)
    {
        if (ReferenceEquals(a, b))
        {
            return 0;
        }
        if (ReferenceEquals(a, null))
        {
            return -1;
        }
        if (ReferenceEquals(b, null))
        {
            return 1;
        }

        int iCount = a.m_aiPart.Length > b.m_aiPart.Length ? a.m_aiPart.Length : b.m_aiPart.Length;
        for (int i = 0; i < iCount; ++i)
        {
            int iA = i < a.m_aiPart.Length ? a.m_aiPart[i] : 0;
            int iB = i < b.m_aiPart.Length ? b.m_aiPart[i] : 0;
            if (iA != iB)
            {
                return iA < iB ? -1 : 1;
            }
        }
        return 0;
    }

    public static bool operator >(VersionNumber a, VersionNumber b)
    {
        return Compare(a, b) > 0;
    }

    public static bool operator <(VersionNumber a, VersionNumber b)
    {
        return Compare(a, b) < 0;
    }

    public static bool operator ==(VersionNumber a, VersionNumber b)
    {
        return Compare(a, b) == 0;
    }

    public static bool operator !=(VersionNumber a, VersionNumber b)
    {
        return Compare(a, b) != 0;
    }

    public override bool Equals(object obj)
    {
        return Compare(this, obj as VersionNumber) == 0;
    }

    public override int GetHashCode()
    {
        // Trailing zero parts do not change the hash, as they do not change equality.
        int iLast = m_aiPart.Length - 1;
        while (iLast >= 0 && m_aiPart[iLast] == 0)
        {
            --iLast;
        }
        int iHash = 17;
        for (int i = 0; i <= iLast; ++i)
        {
            iHash = unchecked(iHash * 31 + m_aiPart[i]);
        }
        return iHash;
    }

    public override string ToString()
    {
        return string.Join(".", System.Array.ConvertAll(m_aiPart, delegate(int i) { return i.ToString(); }));
    }
}
