using System.Collections.Generic;

/// <summary>
/// The list of asset bundles, read from the text asset "BundleInfo" of the bundle of the same name.
/// After a title row, one row a bundle: name, version, type (ENUM_BUNDLE_TYPE as a number: 0
/// normal, 1 static, 2 preload, 3 preload without cache). The preload types make the preload list
/// that login waits for. A bundle not listed has version 0 and type eNormal.
/// </summary>
public class BundleInfoCsv : CCsv
{
    public static string BUNDLE_NAME = "BundleInfo";

    private Dictionary<string, int> m_oMapVersion = new Dictionary<string, int>();
    private Dictionary<string, ENUM_BUNDLE_TYPE> m_oMapType = new Dictionary<string, ENUM_BUNDLE_TYPE>();
    private List<string> m_oPreloadList = new List<string>();

    public void LoadCsv(string text)
    {
        Init(64);
        if (!OpenTxt(text))
        {
            return;
        }

        ParseHeader();
        while (ParseNext())
        {
            string sName = GetStr(0);
            ENUM_BUNDLE_TYPE eType = (ENUM_BUNDLE_TYPE)GetNum(2);
            m_oMapVersion[sName] = GetNum(1);
            m_oMapType[sName] = eType;
            if (eType == ENUM_BUNDLE_TYPE.ePreload || eType == ENUM_BUNDLE_TYPE.ePreloadNoCache)
            {
                m_oPreloadList.Add(sName);
            }
        }
        Close();
    }

    public int GetVersion(string bundleName)
    {
        int iVersion;
        if (m_oMapVersion.TryGetValue(bundleName, out iVersion))
        {
            return iVersion;
        }
        return 0;
    }

    public ENUM_BUNDLE_TYPE GetBundletype(string bundleName)
    {
        ENUM_BUNDLE_TYPE eType;
        if (m_oMapType.TryGetValue(bundleName, out eType))
        {
            return eType;
        }
        return ENUM_BUNDLE_TYPE.eNormal;
    }

    /// <summary>
    /// The preload bundles in table order.
    /// </summary>
    public List<string> GetPreloadBundleList()
    {
        return m_oPreloadList;
    }
}
