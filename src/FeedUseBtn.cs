/*
 * A use button for one fodder kind in FeedBtn's grid. It stores its fodder ID and shows the fodder
 * image and amount. On press it enters feed mode for that ID after 0.1 seconds, or passes 0 to
 * SetFeedMode when its amount is 0.
 */
using UnityEngine;
using System.Collections;

public class FeedUseBtn : MonoBehaviour {

    public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnPress;
    private uint m_uiFeedID;

    private FeedAmount m_oFeedAmount;
    private FeedImgLoader m_oFeedImgLoader;
    private int m_iFeedPicIndex;

    private const float BTN_DEEP = -31.0f;
    void Awake()
    {
        m_oFeedAmount = transform.FindChild("FeedAmount").GetComponent<FeedAmount>();
        m_oFeedImgLoader = transform.Find("Sprite_FodderImg").GetComponent<FeedImgLoader>();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetFeedID(uint uiFeedID)
    {
        m_uiFeedID = uiFeedID;
        if (m_oFeedImgLoader != null)
        {
            m_oFeedImgLoader.SetFodderImg(uiFeedID);
        }
    }

    public void SetFeedAmount(uint uiFeedAmount)
    {
        m_oFeedAmount.SetFeedAmount(uiFeedAmount);  // 设置FeedAmount脚本中的鱼食数量
        if (transform != null)
        {
            // Each amount update pins local z to BTN_DEEP and leaves x and y unchanged.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, BTN_DEEP);
        }
    }

    public uint GetFeedAmount()
    {
        return m_oFeedAmount.GetFeedAmount();
    }

    void OnPress(bool IsPress)
    {
        if (IsPress && (trigger == ENUM_BTN_TRIGGER.OnPress))
        {
            if (m_oFeedAmount.GetFeedAmount() > 0)
            {
                StartCoroutine(DelaySetFeedMode());
            }
            else
            {
                AquariumMgr.Instance.SetFeedMode(0);
            }
        }
    }

    IEnumerator DelaySetFeedMode()
    {
        // The feed mode change happens 0.1 seconds after the press, using the ID stored by
        // SetFeedID.
        yield return new WaitForSeconds(0.1f);
        AquariumMgr.Instance.SetFeedMode(m_uiFeedID);
    }
}
