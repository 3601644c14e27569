/*
 * Keeps the player's reward list and drives the reward window and gift box around it.
 * SetRewardList stores the list from the server, rebuilds the window rows and enables the
 * claim-all button only while unclaimed items remain. A claim sends a serial number.
 * SetRewardReceive matches each result to its item and either shows a message for a single claim
 * or, during a batch, gathers failures into bAllReceive and shows one summary once RecieveNum
 * reads zero. The gift box and reward window are instantiated on first access under the object
 * named "Panel". A static table serves book reward lookups by event and token count.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using static Libs;

public class RewardMgr : MonoBehaviour  {

    public static RewardMgr    Instance;
    private RewardUI m_oRewardUI_ = null;
    /// <summary>
    /// This stays null until SetRewardList runs, and SetRewardReceive and CheckIsEmpty iterate it
    /// without a null check.
    /// </summary>
    private List<tagRewardData> m_listRewardData;

    private OpenGift m_oGiftBox_ = null;
    public OpenGift m_oGiftBox
    {
        get
        {
            // The first read instantiates the gift prefab, so even a hide call creates the gift
            // box.
            if (m_oGiftBox_ == null)
                CreateOpenGift();
            return m_oGiftBox_;
        }
    }

    public RewardUI m_oRewardUI
    {
        get
        {
            if (m_oRewardUI_ == null)
                CreateRewardUI();
            return m_oRewardUI_;
        }
    }

    void Awake()
    {
        Instance = transform.GetComponent<RewardMgr>();
    }

    void Start()
    {
        // Within this class the flag is set only by SetRewardList, so Start requests data only
        // after some earlier list has arrived.
        if (IsConnect2Server)
        {
            NetPacket_.SendC2SOCIAL_MOBILE_REWARD_GET_DATA_REQ();
        }
    }

    void OnDestroy()
    {
        if (m_listRewardData != null)
            m_listRewardData.Clear();
    }

    /// <summary>
    /// The list is the same object passed to SetRewardList, so clearing it also empties the
    /// caller's list.
    /// </summary>
    public void OnChangeScene(ENUM_SCENE eSourceScene, ENUM_SCENE eTargetScene)
    {
        // Nothing to clear until SetRewardList has run.
        if (eSourceScene == ENUM_SCENE.Home && m_listRewardData != null)
            m_listRewardData.Clear();
    }

    // 禮盒狀態設置
    public void SetGiftBoxActive(bool bStatus)
    {
        // Outside Home the call is ignored, and the gift box is not created.
        if (SceneMgr.GetCurrentScene() != ENUM_SCENE.Home)
            return;

        if(bStatus)
            m_oGiftBox.ShowUI();
        else
            m_oGiftBox.HideUI();
    }

    public	static bool	IsConnect2Server = false;
    #region dynamic book reward (just check this class has data for client)
    public static  Dictionary<uint, tagBookClientRewardData> dicBookClientRewardData = new Dictionary<uint, tagBookClientRewardData>();
    /// <summary>
    /// This is a linear scan over the values that ignores the keys. It returns the first entry
    /// matching both the event ID and the token count, or null.
    /// </summary>
    public static tagBookClientRewardData GetClientRewardData(uint uiEventID, byte ucTokenNum)
    {
        foreach (var kvp in dicBookClientRewardData)
        {
            if (kvp.Value.uiEventID == uiEventID && kvp.Value.ucTokenNum == ucTokenNum)
                return kvp.Value;
        }
        return null;
    }
    #endregion

    //創建OpenGift
    void CreateOpenGift()
    {
        GameObject goTemp	= (GameObject)Instantiate(Resources.Load("Prefabs/Reward/Gift"));
        // GameObject.Find returns null when no object named "Panel" exists, and reading its
        // transform then throws.
        goTemp.transform.parent     = GameObject.Find("Panel").transform;
        goTemp.transform.localScale = new Vector3(1, 1, 1);
        goTemp.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

        m_oGiftBox_ = goTemp.GetComponent<OpenGift>();
    }

    //創建RewardUI
    void CreateRewardUI()
    {
        GameObject goTemp = (GameObject)Instantiate(Resources.Load("Prefabs/Reward/RewardUI"));
        goTemp.transform.parent = GameObject.Find("Panel").transform;

        //set anchor ui camera
        goTemp.transform.Find("Anchor_TopLeft").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").GetComponent<Camera>();
        goTemp.transform.Find("Ancher_Top").GetComponent<UIAnchor>().uiCamera = GameObject.Find("Camera").GetComponent<Camera>();

        // 因為 window size 是動態的，因此設定 RewardListPanel 的 clip size
        Vector4 v4Range = goTemp.transform.Find("RewardListPanel").GetComponent<UIPanel>().clipRange;
        v4Range.w = UIMgr.GetHeight() - 200;
        goTemp.transform.Find("RewardListPanel").GetComponent<UIPanel>().clipRange = v4Range;

        // 因為 window size 是動態的，因此調整 RewardGrid 的位置
        Vector3 v3Pos = goTemp.transform.Find("RewardListPanel/RewardGrid").GetComponent<UIGrid>().transform.localPosition;
        v3Pos.y = goTemp.transform.Find("RewardListPanel").GetComponent<UIPanel>().clipRange.w / 2 - 200;
        goTemp.transform.Find("RewardListPanel/RewardGrid").GetComponent<UIGrid>().transform.localPosition = v3Pos;

        goTemp.transform.localScale = new Vector3(1, 1, 1);
        // The -100 z offset places the reward window in front of objects at z 0 under the same
        // parent.
        goTemp.transform.localPosition = new Vector3(0.0f, 0.0f, -100.0f);

        m_oRewardUI_ = goTemp.GetComponent<RewardUI>();
    }
    
    // 顯示RewardUI
    public void	ShowRewardUI()
    {
        m_oRewardUI.ShowUI();
    }

    public void SetRewardList(List<tagRewardData> tData)
    {
        // 經 server 受到 tData 視為成功連線
        IsConnect2Server = true;
        // The reference is stored, not copied. Rows are reset before being added so that a
        // repeated list does not duplicate them.
        m_listRewardData = tData;
        m_oRewardUI.ResetRewardInfoList();
        foreach (tagRewardData rewardData in m_listRewardData)
        {
            m_oRewardUI.AddRewardInfo(rewardData);
        }
        // CheckIsEmpty also hides the gift box when nothing is left to claim.
        if(CheckIsEmpty())
            m_oRewardUI.EnableReceiveAllBtn(false);
        else
            m_oRewardUI.EnableReceiveAllBtn(true);
    }

    public void ReceiveReward(UInt32 uiRewardSerialNo)
    {
        // SetRewardReceive handles the result that carries this serial number.
        NetPacket_.SendC2SOCIAL_MOBILE_REWARD_RECEIVE_REQ((uint)uiRewardSerialNo);
    }

    private bool btnAllOrSingle;
    /// <summary>
    /// True marks a batch claim. Starting either kind of claim resets bAllReceive so failures from
    /// an earlier batch do not carry over.
    /// </summary>
    public void SetbtnAllOrSingle(bool flag)
    {
        btnAllOrSingle = flag;
        bAllReceive = true;
    }
    public bool GetbtnAllOrSingle()
    {
        return btnAllOrSingle;
    }

    private int RecieveNum;
    public void ResetRecieveNum()
    {
        RecieveNum	= 0;
    }
	/// <summary>
	/// This adds one on true, subtracts one on false and returns the new count. SetRewardReceive
	/// treats zero as the end of a batch.
	/// </summary>
	public int CountReceiveGift(bool flag)
	{
		if(flag)
			RecieveNum ++;
		else
			RecieveNum --;
		
		Debug.Log("RecieveNum : " + RecieveNum);
		return RecieveNum;
	}

    private bool bAllReceive = true;
    public void ShowMSGBox(bool flag)
    {
        // True shows the all-success notice and false shows the partial-failure notice.
        if (flag) CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_ALLSUCCESS), MessageBoxType.eNotification);
        else CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_PARTFAIL), MessageBoxType.eNotification);
    }

    public	void	SetRewardReceive( tagReceiveResultData tData )
    {
        Debug.Log("btnAllOrSingle: " + btnAllOrSingle);
        // The loop stops at the first item with the result's serial number. Codes 0 and 1 mark the
        // item claimed, and codes 2 to 8 each show their own message for a single claim or clear
        // bAllReceive during a batch. An unknown serial or any other code changes nothing here.
        foreach (tagRewardData rewardData in m_listRewardData)
        {
            if (rewardData.RewardSerialNo == tData.RewardSerialNo && tData.ReceiveResultCode<=1)
            {
                if (!btnAllOrSingle)
                    CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_SUCCESS), MessageBoxType.eDisplayOnly);
				
				rewardData.ucIsReceive = 1;
                break;
            }
            else if (rewardData.RewardSerialNo == tData.RewardSerialNo && tData.ReceiveResultCode == 4 )
            {
                if(!btnAllOrSingle) CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_SHELLFISH_FULL), MessageBoxType.eNotification);
                else bAllReceive = false;
                break;
            }
            else if (rewardData.RewardSerialNo == tData.RewardSerialNo && tData.ReceiveResultCode == 2 )
            {
                if(!btnAllOrSingle) CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_AQUAFULL), MessageBoxType.eNotification);
                else bAllReceive = false;
                break;
            }
            else if (rewardData.RewardSerialNo == tData.RewardSerialNo && tData.ReceiveResultCode == 3 )
            {
                if(!btnAllOrSingle) CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_AQUAFEEDFULL), MessageBoxType.eNotification);
                else bAllReceive = false;
                break;
            }
            else if (rewardData.RewardSerialNo == tData.RewardSerialNo && tData.ReceiveResultCode == 5 )
            {
                if(!btnAllOrSingle) CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_ALREADYRECEIVE), MessageBoxType.eNotification);
                else bAllReceive = false;
                break;
            }
            else if (rewardData.RewardSerialNo == tData.RewardSerialNo && tData.ReceiveResultCode == 7 )
            {
                if(!btnAllOrSingle) CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_EXPIRED), MessageBoxType.eNotification);
                else bAllReceive = false;
                break;
            }
            else if (rewardData.RewardSerialNo == tData.RewardSerialNo && tData.ReceiveResultCode == 6 )
            {
                if(!btnAllOrSingle) CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_NOTEXIST), MessageBoxType.eNotification);
                else bAllReceive = false;
                break;
            }
            else if (rewardData.RewardSerialNo == tData.RewardSerialNo && tData.ReceiveResultCode == 8 ) // UNKNOWN
            {
                if(!btnAllOrSingle) CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_UNKNOWN), MessageBoxType.eNotification);
                else bAllReceive = false;
                break;
            }
            else
            {
                continue;
            }
        }

        // The batch summary shows only once RecieveNum is zero. A single claim shows only its own
        // message above.
        if(btnAllOrSingle && bAllReceive && RecieveNum==0) CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_ALLSUCCESS), MessageBoxType.eDisplayOnly);
        else if(!bAllReceive && RecieveNum==0)
        {
            // bAllReceive is cleared only in batch branches, so this follows a finished batch in
            // which at least one result carried a failure code.
            Debug.Log("REWARD_MSG_PARTFAIL");
            CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.REWARD_MSG_PARTFAIL), MessageBoxType.eNotification);
        } 

        // Only the success codes 0 and 1 update the row label, which keeps the enum cast within
        // those two results.
        if (tData.ReceiveResultCode == 0 ||
            tData.ReceiveResultCode == 1)
        {
            m_oRewardUI.SetReceiveLabel(tData.RewardSerialNo, (ENUM_REWARD_RECEIVE_RESULT)tData.ReceiveResultCode);
        }
        else
        {
            Debug.Log("receive reward error!");
        }
        // 沒有領禮物項目則禁止使用一鍵領取按鈕
        if(CheckIsEmpty())
            m_oRewardUI.EnableReceiveAllBtn(false);
    }

    /// <summary>
    /// This returns false at the first unclaimed item. When every item is claimed, or the list is
    /// empty, it hides the gift box, which creates the box if it does not yet exist.
    /// </summary>
    public	bool	CheckIsEmpty()
    {
        foreach (tagRewardData rewardData in m_listRewardData)
        {
            if (rewardData.ucIsReceive == 0)
                return false;
        }
        m_oGiftBox.HideUI();
        return true;
    }
}
