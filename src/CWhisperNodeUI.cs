/*
 * Abstract base for pooled whisper list nodes: on Awake each node is attached under a panel inside
 * the Whisper UI, reset to local origin at unit scale, and its BoxCollider is cached so Height can
 * report its Y size.
 */
using UnityEngine;

public abstract class CWhisperNodeUI : CUIPoolNode
{
    public abstract void OnSetData(params string[] rData);
    public abstract void OnSetPosition(ref float fPosY);
    public const float TIME_SIZE            = 62f;
    public const float WORD_SIZE_32         = 32f;
    public const float WORD_SIZE_25         = 25f;

    private static Transform _PARENT        = null;
    public static Transform PARENT
    {
        get
        {
            // A null result is not cached, so the lookup is retried on the next access while the
            // Whisper UI is not loaded; ClearStaticData also forces a fresh lookup.
            if( _PARENT == null )
            {
                BaseUI LoadUI = UIMgr.GetUI(ENUM_UI.Whisper);
                if (LoadUI != null)
                {
                    _PARENT = LoadUI.transform.FindChild("Anchor_Top/WhisperDragglePanel");
                }
            }
            return _PARENT;
        }
    }

    protected BoxCollider m_Box;
    
    public static void ClearStaticData()
    {
        _PARENT             = null;
    }
    
    //--- Life Cycle
    protected virtual void Awake()
    {
        transform.parent         = PARENT;
        transform.localPosition  = new Vector3(0, 0, 0);
        transform.localScale     = new Vector3(1, 1, 1);     
        m_Box                   = GetComponent<BoxCollider>();
    }
    
    public override void OnDestroy()
    {
        m_Box                   = null;
    }

    public float Height
    {
        get { return m_Box.size.y; }
    }



}
