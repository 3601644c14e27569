/*
 * The player's own row on the record screen. Awake lays out its children relative to screen width,
 * and Start writes the avatar's name. OnClearData shows dashes and the type icon for the chosen
 * record kind. The uint OnSetData overload fills rank and score and shows a difficulty icon. The
 * ushort overload fills only rank and value and leaves both icons as they are. Every update is
 * ignored while the row is not Visible.
 */
using UnityEngine;
using static MD;

public class CMyRecordNodeUI : BaseUI
{
    private UILabel m_RankLabel = null;            //名次
    private UILabel m_NameLabel = null;            //玩家名字
    private UILabel m_RecordLabel = null;          //记录
    private UISprite m_LevelSprite = null;         //难度

    private UISprite m_TypeSprite = null;          //记录类型

    private static string EMPTY_RANK = "--";
    private static string EMPTY_SCORE = "------";

    //以下皆为OnSetData()数据的背景图片。
    private static string TYPE_TOP_PIC_PATH = "Pic-MyScore";
    private static string TYPE_STAR_PIC_PATH = "Pic-MyStar";
    private static Vector3 TYPE_TOP_SIZE = new Vector3(55, 29, 1);
    private static Vector3 TYPE_STAR_SIZE = new Vector3(80, 29, 1);

    private void Awake()
    {
        Transform child = null;
        // Children are placed from the row's centre. For example, width 640 gives half 320, so
        // rank sits at -220, name at -210, level at 310 and record at 225.
        float fHalfScreen = UIMgr.GetWidth() / 2f;

        child = transform.FindChild(CRecordNodeUI.RANK);
        child.localPosition = new Vector3(100f - fHalfScreen, -20f, -1);
        m_RankLabel = child.GetComponent<UILabel>();

        child = transform.FindChild(CRecordNodeUI.NAME);
        child.localPosition = new Vector3(110f - fHalfScreen, -20f, -1);
        m_NameLabel = child.GetComponent<UILabel>();

        child = transform.FindChild(CRecordNodeUI.LEVEL);
        child.localPosition = new Vector3(fHalfScreen - 10f, -15f, 0);
        m_LevelSprite = child.GetComponent<UISprite>();

        child = transform.FindChild(CRecordNodeUI.RECORD);
        child.localPosition = new Vector3(fHalfScreen - 95, -20f, -1);
        m_RecordLabel = child.GetComponent<UILabel>();

        m_TypeSprite = transform.FindChild(CRecordNodeUI.TYPE).GetComponent<UISprite>();

        // The separator spans the full width and the background 40 units less.
        transform.FindChild(CRecordNodeUI.SEPERATE).localScale = new Vector3(UIMgr.GetWidth(), 12f, 0);
        transform.FindChild("Background").localScale = new Vector3(UIMgr.GetWidth() - 40, 56, 0);
    }

    private void Start()
    {
        m_NameLabel.text = ICC.Avatar.Name;
    }

    public override void OnDestroy()
    {
        m_RankLabel = null;
        m_NameLabel = null;
        m_RecordLabel = null;
        m_LevelSprite = null;

        m_TypeSprite = null;
    }

    public void OnClearData(ENUM_RECORD eType)
    {
        if (Visible == false) { return; }

        // TOPRECORD picks the score icon; any other kind gets the star icon and its wider size.
        if (eType == ENUM_RECORD.TOPRECORD)
        {
            m_TypeSprite.spriteName = TYPE_TOP_PIC_PATH;
            m_TypeSprite.transform.localScale = TYPE_TOP_SIZE;
        }
        else
        {
            m_TypeSprite.spriteName = TYPE_STAR_PIC_PATH;
            m_TypeSprite.transform.localScale = TYPE_STAR_SIZE;
        }

        m_RankLabel.text = EMPTY_RANK;
        m_RecordLabel.text = EMPTY_SCORE;

        m_LevelSprite.gameObject.SetActive(false);
    }

    public void OnSetData(int iRank, uint uiValue, ENUM_LEVEL eLevel)
    {
        if (Visible == false) { return; }

        m_RankLabel.text = iRank.ToString();
        m_RecordLabel.text = uiValue.ToString();

        // Level 0 shows the easy icon and any other value the hard icon.
        m_LevelSprite.spriteName = (int)eLevel == 0 ? CRecordNodeUI.LEVEL_EASY_PIC_PATH : CRecordNodeUI.LEVEL_HARD_PIC_PATH;
        m_LevelSprite.gameObject.SetActive(true);
    }

    public void OnSetData(int iRank, ushort usValue)
    {
        if (Visible == false) { return; }

        m_RankLabel.text = iRank.ToString();
        m_RecordLabel.text = usValue.ToString();
    }
}
