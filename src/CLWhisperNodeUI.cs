/*
 * Left-side chat row for a message from the friend, built from a pooled node prefab. Static
 * members cache the prefab and the content wrap width on first use, and ClearStaticData resets
 * them together with the base class's statics. After Awake caches the children, OnSetData fills
 * name, content and time, ReSizeUI sizes the frame, collider and time label from the rendered
 * text, and OnSetPosition places the row at the running Y and lowers that Y by the row's height.
 */
using UnityEngine;

public class CLWhisperNodeUI : CWhisperNodeUI
{
    static Object _PREFAB = null;
    public static Object PREFAB
    {
        get
        {
            if (_PREFAB == null)
            {
                _PREFAB = Resources.Load("Prefabs/ICallCall/LWhisperNodeUI");
            }
            return _PREFAB;
        }
    }

    private static float _CONTENT_MAX_WIDTH = 0;
    public static float CONTENT_MAX_WIDTH
    {
        get
        {
            if (_CONTENT_MAX_WIDTH == 0)
            {
                // Screen width minus fixed margins; for example, 720 gives 532. Zero marks the
                // value as not yet set, so a computed zero would be recomputed on every access.
                _CONTENT_MAX_WIDTH = UIMgr.GetWidth() - 126 - 62;
            }
            return _CONTENT_MAX_WIDTH;
        }
    }

    public static CUIPoolNode CreateNewNode(int Index)
    {
        GameObject Temp = (GameObject)GameObject.Instantiate(PREFAB);
        CLWhisperNodeUI Node = Temp.GetComponent<CLWhisperNodeUI>();
        Node.Init(Index);
        return Node;
    }

    public static void ClearStaticData()
    {
        CWhisperNodeUI.ClearStaticData();
        _PREFAB = null;
    }

    protected Transform m_FrameTransform = null;
    protected Transform m_TimeTransform = null;
    protected UIEmoteLabel m_ContentLabel = null;
    protected UILabel m_TimeLabel = null;
    protected UILabel m_NameLabel = null;

    protected override void Awake()
    {
        base.Awake();
        m_FrameTransform = this.transform.FindChild("Frame");
        m_TimeTransform = this.transform.FindChild("Time");
        m_ContentLabel = this.transform.FindChild("Content/Label").GetComponent<UIEmoteLabel>();
        m_TimeLabel = m_TimeTransform.GetComponent<UILabel>();
        m_NameLabel = this.transform.FindChild("Name").GetComponent<UILabel>();

        m_ContentLabel.lineWidth = (int)CONTENT_MAX_WIDTH;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_FrameTransform = null;
        m_TimeTransform = null;
        m_ContentLabel = null;
        m_TimeLabel = null;
        m_NameLabel = null;
    }

    public override void OnSetData(params string[] rData)
    {
        if (!Visible)
        {
            return;
        }
        // Expects at least three strings, in the order content, time, name; hidden nodes skip the
        // update and keep their old size.
        m_NameLabel.text = rData[2];
        m_ContentLabel.text = rData[0];
        m_TimeLabel.text = rData[1];

        ReSizeUI();
    }

    void ReSizeUI()
    {
        // Length is the text width and width is only the height beyond the first line. For
        // example, trueSize (3.5, 3) gives 112 and 64, a frame of 183 by 137, and a collider
        // height of 172.
        float length = m_ContentLabel.trueSize.x * 32;
        float width = (m_ContentLabel.trueSize.y - 1) * 32;

        m_FrameTransform.localScale = new Vector3(length + 71, width + 73, 0);

        // The collider spans the whole screen width to the right of the node's left-edge origin,
        // and its height is the step OnSetPosition uses.
        m_Box.size = new Vector3(UIMgr.GetWidth(), width + 108, 0);
        m_Box.center = new Vector3(UIMgr.GetWidth() / 2, -m_Box.size.y / 2, 0);

        // The time label sits 30 to the right of the frame's right edge, near its bottom.
        m_TimeTransform.localPosition = new Vector3(m_FrameTransform.localScale.x + 30, 10 - m_FrameTransform.localScale.y, -1);
    }

    public override void OnSetPosition(ref float fPosY)
    {
        if (!Visible)
        {
            return;
        }
        transform.localPosition = new Vector3(-UIMgr.GetWidth() / 2, fPosY, 0);
        // The caller passes the same Y variable to consecutive nodes, so the rows stack downward
        // without overlap.
        fPosY = fPosY - m_Box.size.y;
    }
}
