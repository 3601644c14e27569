/*
 * Right-side chat row for the user's own message, anchored at the screen's right edge and growing
 * leftward. Like the left row, it caches the prefab and wrap width in static fields and clears
 * them with the base statics. OnSetData resets the wrap width to the maximum before measuring,
 * because ReSizeUI may have narrowed it for an earlier, shorter message. The content block is then
 * shifted left by its measured length so its right side stays fixed.
 */
using UnityEngine;

public class CRWhisperNodeUI : CWhisperNodeUI 
{
    static Object _PREFAB = null;
    public static Object PREFAB
    {
        get
        {
            if (_PREFAB == null)
            {
                _PREFAB = Resources.Load("Prefabs/ICallCall/RWhisperNodeUI");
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
                // For example, a width of 720 gives 548.
                _CONTENT_MAX_WIDTH = UIMgr.GetWidth() - 110 - 62;
            }
            return _CONTENT_MAX_WIDTH;
        }
    }

    public static CUIPoolNode CreateNewNode(int Index)
    {
        GameObject Temp = (GameObject)GameObject.Instantiate(PREFAB);
        CRWhisperNodeUI Node = Temp.GetComponent<CRWhisperNodeUI>();
        Node.Init(Index);
        return Node;
    }

    public static void ClearStaticData()
    {
        CWhisperNodeUI.ClearStaticData();
        _PREFAB = null;
    }

    protected Transform m_FrameTransform = null;
    protected Transform m_ContentTransform = null;
    protected Transform m_TimeTransform = null;
    
    protected UIEmoteLabel m_ContentLabel = null;
    protected UILabel m_TimeLabel = null;

    protected override void Awake()
    {
        base.Awake();
        m_FrameTransform = this.transform.FindChild("Frame");
        m_ContentTransform = this.transform.FindChild("Content");
        m_TimeTransform = this.transform.FindChild("Time");
        m_ContentLabel = m_ContentTransform.FindChild("Label").GetComponent<UIEmoteLabel>();
        m_TimeLabel = m_TimeTransform.GetComponent<UILabel>();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_FrameTransform = null;
        m_ContentTransform = null;
        m_TimeTransform = null;
        m_ContentLabel = null;
        m_TimeLabel = null;
    }

    public override void OnSetData(params string[] rData)
    {
        if (!Visible)
        {
            return;
        }
        // Needs content and time; a third value, if passed, is ignored.
        m_ContentLabel.text = rData[0];
        m_TimeLabel.text = rData[1];

        m_ContentLabel.lineWidth = (int)CONTENT_MAX_WIDTH;

        ReSizeUI();
    }

    void ReSizeUI()
    {
        float length = m_ContentLabel.trueSize.x * 32;
        float width = (m_ContentLabel.trueSize.y - 1) * 32;

        // Text narrower than the maximum gets its wrap width shrunk to its own length plus one;
        // for example, length 200 sets lineWidth to 201.
        if ((int)length < CONTENT_MAX_WIDTH)
        {
            m_ContentLabel.lineWidth = (int)length + 1;
        }
        

        m_FrameTransform.localScale = new Vector3(length + 71, width + 73, 0);

        m_Box.size = new Vector3(UIMgr.GetWidth(), width + 82, 0);
        // A negative centre makes the collider extend leftward from the node's right-edge origin,
        // mirroring the left row.
        m_Box.center = new Vector3(-UIMgr.GetWidth()/2, -m_Box.size.y/2, 0);

        // The content origin moves left by its length plus 50; for example, length 200 puts it at
        // x -250, so the text ends 50 short of the edge.
        m_ContentTransform.localPosition = new Vector3(-50 - length, -20, -1);
        // The time label goes 15 beyond the frame's left edge, near its bottom.
        m_TimeTransform.localPosition = new Vector3(-15 - m_FrameTransform.localScale.x, 35 - m_FrameTransform.localScale.y, -1);
    }

    public override void OnSetPosition(ref float fPosY)
    {
        if (!Visible)
        {
            return;
        }
        // The origin is on the right screen edge, and the row's parts are laid out at negative x
        // from there.
        transform.localPosition = new Vector3(UIMgr.GetWidth()/2, fPosY, 0);
        fPosY = fPosY - m_Box.size.y;
    }
}
