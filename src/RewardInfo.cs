/*
 * One entry in a reward list: it caches its child widgets on Awake, is filled from reward data by
 * SetRewardInfo, toggles its receive button and background on focus, and shows a received cover
 * once claimed. A press reports its serial number to the registered selection callback, and the
 * receive button hands the serial to RewardMgr.
 */
using UnityEngine;
using libWWW;
using LitJson;
using libCmd;
using CustomEventSystem;
using GameBase;

public class RewardInfo : MonoBehaviour {

    public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnPress;

    private const string REWARD_SPRITE_BG_NORMAL         = "ItemFrame1";
    private const string REWARD_SPRITE_BG_FOCUS          = "ItemFrame2";
    private const string REWARD_SPRITE_COVER_AQUA        = "ToAqua";
    private const string REWARD_SPRITE_COVER_WE5         = "ToWE5online";

    private GameObject m_objRewardInfo;
    private GameObject m_objReceiveBtn;
    private GameObject m_objReceiveCover;

    private UISprite m_SpriteBG;
    private UISprite m_SpriteIcon;
    private UISprite m_SpriteReceiveCover;

    private UILabel m_LabelRewardName;
    private UILabel m_LabelRewardNum;
    private UILabel m_LabelRewardExpireTime;
    private UILabel m_LabelRewardSource;

    private FryImgLoader m_FryImgLoader;
    private FeedImgLoader m_FeedImgLoader;

    /// <summary>
    /// Identifies this reward to RewardMgr and to the selection callback.
    /// </summary>
    public uint       m_uiRewardSerialNo = 0;
    /// <summary>
    /// Once true, OnFocus no longer shows the receive button.
    /// </summary>
    public bool       m_bIsReceive = false;

    /// <summary>
    /// Multicast delegate built up by SetSelectCB and invoked on press.
    /// </summary>
    OnSelectRewardInfo OnSelectRewardInfoCB = null;
    
    void Awake ()
    {
        m_objRewardInfo                         = this.gameObject;
        m_objReceiveBtn                         = transform.Find("Btn_Receive").gameObject;
        m_objReceiveCover                       = transform.Find("Sprite_ReceivedLabel").gameObject;

        m_SpriteBG                              = transform.Find("Sprite_BG").GetComponent<UISprite>();
        m_SpriteIcon                            = transform.Find("Sprite_Icon").GetComponent<UISprite>();
        m_SpriteReceiveCover                    = transform.Find("Sprite_ReceivedLabel").GetComponent<UISprite>();

        m_LabelRewardName                       = transform.Find("Label_RewardName").GetComponent<UILabel>();
        m_LabelRewardNum                        = transform.Find("Label_RewardNum").GetComponent<UILabel>();
        m_LabelRewardExpireTime                 = transform.Find("Label_RewardExpireTime").GetComponent<UILabel>();
        m_LabelRewardSource                     = transform.Find("Label_RewardSource").GetComponent<UILabel>();

        // Both image loaders sit on the same icon object as m_SpriteIcon; SetReceivedIcon picks
        // one by reward type.
        m_FryImgLoader = transform.Find("Sprite_Icon").GetComponent<FryImgLoader>();
        m_FeedImgLoader = transform.Find("Sprite_Icon").GetComponent<FeedImgLoader>();
    }
	
    void Start ()
    {
	}
    
    void OnDestroy()
    {
        m_objRewardInfo                         = null;
        m_objReceiveBtn                         = null;
        m_objReceiveCover                       = null;
        
        m_SpriteBG                              = null;
        m_SpriteIcon                            = null;
        m_SpriteReceiveCover                    = null;
        
        m_LabelRewardName                       = null;
        m_LabelRewardNum                        = null;
        m_LabelRewardExpireTime                 = null;
        m_LabelRewardSource                     = null;
        
        m_FryImgLoader = null;
        m_FeedImgLoader = null;

        OnSelectRewardInfoCB                    = null;
    }

    public void SetRewardInfo(tagRewardData tData)
    {
		Debug.Log("tData.EndTime : " + tData.EndTime);
		Debug.Log("tData.RewardSerialNo : " + tData.RewardSerialNo);
		
        // Names sort in reverse serial order: serial 1 gives 99999 and serial 42 gives 99958, so
        // for serials 1 to 99999 the name is five digits and a larger serial gives a smaller name.
        gameObject.name                     = (100000 - tData.RewardSerialNo).ToString("D5");
        m_uiRewardSerialNo                  = tData.RewardSerialNo;
        // Filling an entry clears any earlier received state and hides the button and cover below
        // until focus or SetReceived.
        m_bIsReceive                        = false;

        m_LabelRewardName.text              = tData.ItemName;
        m_LabelRewardSource.text            = tData.acRewardMsg;


        // Only reward type 3 shows an item count; every other type leaves the count label empty.
        if (tData.ucRewardType == 3)
        {
            m_LabelRewardNum.text = tData.ItemNum.ToString();
        }
        else
            m_LabelRewardNum.text               = string.Empty;

        // The localized prefix is followed by the raw EndTime value as given.
        m_LabelRewardExpireTime.text        = CStringMgr.Instance.GetString(ENUM_STRING.REWARD_INFO_EXPIRED) + tData.EndTime;

        m_objReceiveBtn.SetActive(false);
        m_objReceiveCover.SetActive(false);

    }

    public void SetSelectCB(OnSelectRewardInfo onSelectCB)
    {
        // Handlers accumulate; calling this twice with the same method makes it run twice per
        // press.
        OnSelectRewardInfoCB += onSelectCB;
    }

    public void ShowUI()
    {
        m_objRewardInfo.SetActive(true);
    }

    public void HideUI()
    {
        m_objRewardInfo.SetActive(false);
    }

    public bool IsVisible()
    {
        return m_objRewardInfo.activeSelf;
    }

    public void OnLoseFocus()
    {
        m_objReceiveBtn.SetActive(false);
        m_SpriteBG.spriteName = REWARD_SPRITE_BG_NORMAL;
    }

    public void OnFocus()
    {
        // Claimed entries keep the button hidden but still show the focus background.
        if(!m_bIsReceive)
        m_objReceiveBtn.SetActive(true);
        m_SpriteBG.spriteName = REWARD_SPRITE_BG_FOCUS;
    }

    public void SetReceived(ENUM_REWARD_RECEIVE_RESULT eRewardType)
    {
        m_bIsReceive                = true;
               
        switch (eRewardType)
        {
            // Results other than these two keep whatever cover sprite was set before, but the
            // cover is still shown.
            case ENUM_REWARD_RECEIVE_RESULT.eToAquariem:
                m_SpriteReceiveCover.spriteName = REWARD_SPRITE_COVER_AQUA;
                break;
            case ENUM_REWARD_RECEIVE_RESULT.eToWe5Online:
                m_SpriteReceiveCover.spriteName = REWARD_SPRITE_COVER_WE5;
                break;
        }
        m_objReceiveCover.SetActive(true);
        m_objReceiveBtn.SetActive(false);
    }

    public void SetReceivedIcon(ENUM_REWARD_TYPE eRewardType, uint uiItemID)
    {
 
        // Feed and fish load their icon by item ID through the loaders; PC items and shell money
        // use fixed sprites; other types leave the icon as it is.
        switch (eRewardType)
        {
            case ENUM_REWARD_TYPE.eFeed:
                Debug.Log("ENUM_REWARD_TYPE.eFeed");
                m_FeedImgLoader.SetFodderIconImg((uint)uiItemID);
                break;
            case ENUM_REWARD_TYPE.eFish:
                Debug.Log("ENUM_REWARD_TYPE.eFish");
                m_FryImgLoader.SetFryImg((uint)uiItemID);
                break;
            case ENUM_REWARD_TYPE.ePCItem:
                Debug.Log("ENUM_REWARD_TYPE.ePCItem");
                m_SpriteIcon.spriteName = "GiftIcon";
                break;
            case ENUM_REWARD_TYPE.eShellMoney:
                Debug.Log("ENUM_REWARD_TYPE.eShellMoney");
                m_SpriteIcon.spriteName = "ShellMoney";
                break;
        }

    }
    public void OnReceiveReward()
    {
        // Passes false to RewardMgr's all-or-single setting before requesting this one reward by
        // its serial.
        RewardMgr.Instance.SetbtnAllOrSingle(false);
        RewardMgr.Instance.ReceiveReward(m_uiRewardSerialNo);
    }

    //FUNC FOR TRIGGER
    void OnPress(bool isPressed)
    {
        // Fires only on press-down and only when trigger is OnPress; the delegate is invoked
        // directly, so SetSelectCB must have registered a handler first.
        if (isPressed && trigger == ENUM_BTN_TRIGGER.OnPress)
        {
            OnSelectRewardInfoCB(m_uiRewardSerialNo);
        }

    }
}
