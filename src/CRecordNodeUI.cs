/*
 * Provides pooled rows for the record list. CRecordUIPoolMgr creates nodes through
 * CRecordNodeUI.CreateNewNode, which instantiates a lazily loaded prefab and calls Init.
 * Destroying the pool also clears the cached prefab and parent, so both are looked up again later.
 * Each row reparents itself in Awake under the Record UI's grid and lays out its children from
 * screen width. It is then filled by one of two OnSetData overloads: a uint score with a
 * difficulty icon, or a ushort star count without one.
 */
using System;
using UnityEngine;
using static MD;

public class CRecordUIPoolMgr : CUIPoolMgr
{
    public CRecordUIPoolMgr(int iDefaultSize = 0, int iAddRange = -5, int iMaxSize = int.MaxValue)
        :base(iDefaultSize, iAddRange, iMaxSize)
    {

    }

    public override CUIPoolNode CreateNewNode(int iIndex)
    {
        return CRecordNodeUI.CreateNewNode(iIndex);
    }

    public override void Destroy()
    {
        base.Destroy();
        CRecordNodeUI.ClearStaticData();
    }
}

[RequireComponent(typeof(BoxCollider))]
public class CRecordNodeUI : CUIPoolNode
{
    /// <summary>
    /// Child names are shared with CMyRecordNodeUI, which looks up the same children.
    /// </summary>
    public static string RANK = "Rank";                 //排名
    public static string NAME = "Name";                 //玩家名字
    public static string RECORD = "Record";             //记录
    public static string LEVEL = "Level";               //难度
    public static string TYPE = "Type";                 //类型(分数、BEAT)
    public static string SEPERATE = "Seperate";         //分割线
    
    private static Transform _PARENT = null;
    /// <summary>
    /// Looked up lazily from the Record UI. While that UI is not registered it stays null and is
    /// retried on every access.
    /// </summary>
    public static Transform PARENT
    {
        get
        {
            if (_PARENT == null)
            {
                BaseUI ui = UIMgr.GetUI(ENUM_UI.Record);
                if (ui != null)
                {
                    _PARENT = ui.transform.FindChild("Anchor_Top/DataPanel/Grid");
                }
            }
            return _PARENT;
        }
    }

    //以下皆为OnSetData()数据的背景图片。
    private static string TYPE_TOP_PIC_PATH = "Pic-Score";
    private static string TYPE_STAR_PIC_PATH = "Pic-Star";
    public static string LEVEL_EASY_PIC_PATH = "Pic-Easy";
    public static string LEVEL_HARD_PIC_PATH = "Pic-Hard";
    private static Vector3 TYPE_TOP_SIZE = new Vector3(49, 23, 1);
    private static Vector3 TYPE_STAR_SIZE = new Vector3(74, 23, 1);

    /// <summary>
    /// Loaded from Resources on first use; a failed load leaves it null and it is tried again.
    /// </summary>
    private static UnityEngine.Object _PREFAB = null;
    public static UnityEngine.Object PREFAB
    {
        get
        {
            if (_PREFAB == null)
            {
                _PREFAB = Resources.Load("Prefabs/Record/DataRecord");
            }
            return _PREFAB;
        }
    }

    public static CUIPoolNode CreateNewNode(int Index)
    {
        // Instantiate runs the new row's Awake, so if the prefab is active the row is already
        // parented and laid out before Init.
        GameObject obj = (GameObject)Instantiate(PREFAB);

        CRecordNodeUI list = obj.GetComponent<CRecordNodeUI>();
        list.Init(Index);
        return list;
    }

    public static void ClearStaticData()
    {
        _PREFAB = null;
        _PARENT = null;
    }


    private UILabel m_RankLabel = null;            //名次
    private UILabel m_NameLabel = null;            //玩家名字
    private UILabel m_RecordLabel = null;          //记录
    private UISprite m_LevelSprite = null;         //难度

    private UISprite m_TypeSprite = null;          //记录类型

    private void Awake()
    {
        Transform child = null;

        // With a null PARENT the row ends up at the scene root.
        transform.parent = PARENT;
        transform.localPosition = new Vector3(0, 0, 0);
        transform.localScale = new Vector3(1, 1, 1);

        //设置碰撞区域
        BoxCollider collider = GetComponent<BoxCollider>();
        // The click area spans the full UI width and 70 units of height.
        collider.size = new Vector3(UIMgr.GetWidth(), 70, 0);

        float fHalfScreen = UIMgr.GetWidth() / 2f;

        child = transform.FindChild(RANK);
        child.localPosition = new Vector3(100f - fHalfScreen, 0, -1);
        m_RankLabel = child.GetComponent<UILabel>();

        child = transform.FindChild(NAME);
        child.localPosition = new Vector3(110f - fHalfScreen, 0, -1);
        m_NameLabel = child.GetComponent<UILabel>();

        child = transform.FindChild(LEVEL);
        child.localPosition = new Vector3(fHalfScreen - 10f, 0, 0);
        m_LevelSprite = child.GetComponent<UISprite>();

        child = transform.FindChild(RECORD);
        child.localPosition = new Vector3(fHalfScreen-95, 0, -1);
        m_RecordLabel = child.GetComponent<UILabel>();

        m_TypeSprite = transform.FindChild(TYPE).GetComponent<UISprite>();

        transform.FindChild(SEPERATE).localScale = new Vector3(UIMgr.GetWidth()-18f, 4f, 0); 
    }

    public override void OnDestroy()
    {
        m_RankLabel = null;
        m_NameLabel = null;
        m_RecordLabel = null;
        m_LevelSprite = null;

        m_TypeSprite = null;
    }

    public void OnSetData(int iRank, string rName, uint uiValue, ENUM_LEVEL eLevel)
    {
        if (Visible == false) { return; }
        // Zero-padding makes names compare in rank order for ranks up to 9999, e.g. 7 becomes
        // "0007".
        gameObject.name = iRank.ToString("D4");

        m_RankLabel.text = iRank.ToString();
        m_NameLabel.text = rName;
        m_RecordLabel.text = uiValue.ToString();

        m_TypeSprite.spriteName = TYPE_TOP_PIC_PATH;
        m_TypeSprite.transform.localScale = TYPE_TOP_SIZE;

        m_LevelSprite.gameObject.SetActive(true);
        // Level 0 maps to easy and every other value to hard.
        m_LevelSprite.spriteName = (int)eLevel == 0 ? LEVEL_EASY_PIC_PATH : LEVEL_HARD_PIC_PATH;
    }

    public void OnSetData(int iRank, string rName, ushort usValue)
    {
        if (Visible == false) { return; }
        gameObject.name = iRank.ToString("D4");

        m_RankLabel.text = iRank.ToString();
        m_NameLabel.text = rName;
        m_RecordLabel.text = usValue.ToString();

        m_TypeSprite.spriteName = TYPE_STAR_PIC_PATH;
        m_TypeSprite.transform.localScale = TYPE_STAR_SIZE;

        m_LevelSprite.gameObject.SetActive(false);
    }
}
