/*
 * A pooled list row that shows one line of text in a fixed 38-unit-high strip; nodes are made from
 * a lazily loaded prefab, and the list stacks them downward by passing a running Y value through
 * OnSetPosition.
 */
using UnityEngine;

public class CTimeWhisperNodeUI : CWhisperNodeUI
{
    protected UILabel m_ContentLabel;

    private static Object _PREFAB = null;
    public static Object PREFAB
    {
        get
        {
            if (_PREFAB == null)
            {
                _PREFAB = Resources.Load("Prefabs/ICallCall/TimeWhisperNodeUI");
            }
            return _PREFAB;
        }
    }

    public static CUIPoolNode CreateNewNode(int Index)
    {
        GameObject Node = (GameObject)GameObject.Instantiate(PREFAB);
        CTimeWhisperNodeUI Ret = Node.GetComponent<CTimeWhisperNodeUI>();
        Ret.Init( Index );
        return Ret;
    }

    public static void ClearStaticData()
    {
        CWhisperNodeUI.ClearStaticData();
        _PREFAB = null;
    }
    protected override void Awake()
    {
        base.Awake();
        m_ContentLabel = transform.FindChild("Content").GetComponent<UILabel>();
        m_Box.size = new Vector3( UIMgr.GetWidth(), 38f, 0 );
        // Centering at minus half the height makes the box span from the node origin down 38
        // units, matching the step in OnSetPosition.
        m_Box.center = new Vector3( 0, -m_Box.size.y/2f, 0);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_ContentLabel = null;
    }
    
    public override void OnSetData(params string[] rData)
    {
        if( !Visible )
        {
            return;
        }
        
        m_ContentLabel.text = rData[0];
    }

    public override void OnSetPosition(ref float fPosY)
    {
        if( !Visible )
        {
            return;
        }
        
        transform.localPosition = new Vector3(0, fPosY, 0);
        // Hidden nodes return before this, so they take no space; starting at 0, visible rows land
        // at 0, -38, -76.
        fPosY -= 38f;
    }
   
}
