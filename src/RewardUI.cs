using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The reward list screen (prefab "Prefabs/Reward/RewardUI", built by RewardMgr under "Panel"):
/// one RewardInfo row per reward in RewardListPanel/RewardGrid, a receive-all button and a close
/// button. The prefab's root is active so that Awake runs when it is built; Awake then hides it
/// until the gift box is opened.
/// </summary>
public class RewardUI : MonoBehaviour {

    private const string REWARD_INFO_PREFAB = "Prefabs/Reward/RewardInfo";

    private UIButtonMessage m_oReceiveAllBtn;
    private UIGrid m_oRewardGrid;

    private Dictionary<uint, RewardInfo> m_dictRewardInfo = new Dictionary<uint, RewardInfo>();

    void Awake()
    {
        m_oReceiveAllBtn = transform.Find("Ancher_Top/Btn_ReceiveAll").GetComponent<UIButtonMessage>();
        m_oRewardGrid = transform.Find("RewardListPanel/RewardGrid").GetComponent<UIGrid>();

        gameObject.SetActive(false);
    }

    public void ShowUI()
    {
        gameObject.SetActive(true);
        m_oRewardGrid.Reposition();
    }

    /// <summary>
    /// Removes every row. They are switched off first, so a Reposition in this frame, before they
    /// are destroyed, leaves them out.
    /// </summary>
    public void ResetRewardInfoList()
    {
        foreach (RewardInfo info in m_dictRewardInfo.Values)
        {
            info.gameObject.SetActive(false);
            Destroy(info.gameObject);
        }
        m_dictRewardInfo.Clear();
    }

    /// <summary>
    /// Adds one row for the reward. RewardInfo names the row after the serial number, so a sorted
    /// grid lists the newest reward first. A reward already received shows as received.
    /// </summary>
    public void AddRewardInfo(tagRewardData data)
    {
        GameObject o = Instantiate(Resources.Load(REWARD_INFO_PREFAB)) as GameObject;
        o.transform.parent = m_oRewardGrid.transform;
        o.transform.localScale = new Vector3(1, 1, 1);
        o.transform.localPosition = new Vector3(0, 0, 0);

        RewardInfo info = o.GetComponent<RewardInfo>();
        info.SetRewardInfo(data);
        info.SetReceivedIcon((ENUM_REWARD_TYPE)data.ucRewardType, data.uiItemID);
        info.SetSelectCB(OnSelectRewardInfo);
        if (data.ucIsReceive != 0)
            info.SetReceived(ENUM_REWARD_RECEIVE_RESULT.eToAquariem);

        m_dictRewardInfo[data.RewardSerialNo] = info;
        m_oRewardGrid.Reposition();
    }

    /// <summary>
    /// Marks the row of a received reward; a serial with no row is ignored.
    /// </summary>
    public void SetReceiveLabel(uint serialNo, ENUM_REWARD_RECEIVE_RESULT result)
    {
        if (m_dictRewardInfo.ContainsKey(serialNo))
            m_dictRewardInfo[serialNo].SetReceived(result);
    }

    /// <summary>
    /// A disabled button sends no message, as BottomMenu disables its buttons.
    /// </summary>
    public void EnableReceiveAllBtn(bool enable)
    {
        m_oReceiveAllBtn.enabled = enable;
    }

    /// <summary>
    /// A pressed row gets the focus (and its receive button); the others lose it.
    /// </summary>
    void OnSelectRewardInfo(uint uiRewardSerialNo)
    {
        foreach (KeyValuePair<uint, RewardInfo> kvp in m_dictRewardInfo)
        {
            if (kvp.Key == uiRewardSerialNo)
                kvp.Value.OnFocus();
            else
                kvp.Value.OnLoseFocus();
        }
    }

    //BUTTON: Btn_ReceiveAll
    /// <summary>
    /// Claims every reward not yet received. The count of pending replies is set before any claim
    /// goes out; each reply takes one off, and the last one shows the batch summary.
    /// </summary>
    void OnClickReceiveAll()
    {
        List<uint> listSerialNo = new List<uint>();
        foreach (KeyValuePair<uint, RewardInfo> kvp in m_dictRewardInfo)
        {
            if (!kvp.Value.m_bIsReceive)
                listSerialNo.Add(kvp.Key);
        }
        if (listSerialNo.Count == 0)
            return;

        RewardMgr.Instance.SetbtnAllOrSingle(true);
        RewardMgr.Instance.ResetRecieveNum();
        foreach (uint uiSerialNo in listSerialNo)
            RewardMgr.Instance.CountReceiveGift(true);
        foreach (uint uiSerialNo in listSerialNo)
            RewardMgr.Instance.ReceiveReward(uiSerialNo);
    }

    //BUTTON: Btn_Close
    void OnClickClose()
    {
        gameObject.SetActive(false);
        // The gift box hid the platform's menu bar when it opened.
        muse.Muse.showMenubar();
    }
}
