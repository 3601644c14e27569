/*
 * Fodder menu with a view page listing one FeedInfo row per fodder kind, and a buy page for a
 * single kind. ShowUI builds rows lazily by fodder ID and refreshes them from the aquarium
 * manager's feed list. A row's buy button switches to FeedBuyPage, whose confirm button calls
 * ConfirmBuyFeed. ConfirmBuyFeed validates capacity and coins, stores the purchase in fields and
 * opens a confirmation box whose callback, SendBuyReq, sends the requests.
 */
using UnityEngine;
using System.Collections.Generic;

public class FeedMenu : MonoBehaviour {

    private GameObject m_poFeedMenu;
    private GameObject m_poFeedViewPageObj;
    private GameObject m_poFeedBuyPageObj;

    private FeedBuyPage m_poFeedBuyPageUI;

    private tagAQUARIUM_FODDER_SETTING_DATA m_tBuyFeedData;
    private uint m_uiBuyFeedAmount;

    /// <summary>
    /// Rows keyed by fodder ID; they are added only in ShowUI and never removed, so each kind keeps
    /// one row across openings.
    /// </summary>
    private Dictionary<uint, FeedInfo> m_dictFeedInfo = new Dictionary<uint, FeedInfo>();

    private Transform m_tfmFeedGrid;
    private UIGrid m_oFeedGrid;

    void Awake()
    {
        m_poFeedMenu = this.gameObject;
        m_poFeedBuyPageObj = transform.FindChild("feedBuyPage").gameObject;
        m_poFeedBuyPageUI = m_poFeedBuyPageObj.GetComponent<FeedBuyPage>();
        m_poFeedViewPageObj = transform.FindChild("feedViewPage").gameObject;
        m_tfmFeedGrid = m_poFeedViewPageObj.transform.FindChild("feedGrid");
        m_oFeedGrid = m_tfmFeedGrid.GetComponent<UIGrid>();

        // Everything starts hidden; ShowUI is what activates the menu and the view page.
        m_poFeedBuyPageObj.SetActive(false);
        m_poFeedViewPageObj.SetActive(false);
        m_poFeedMenu.SetActive(false);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 根据当前的食物数据初始化界面，显示界面，使其可见。
    /// </summary>
    public void ShowUI()
    {
        List<tagAQUARIUM_FODDER_SETTING_DATA> tFeedDataList = Libs.AquariumMgr_.GetFeedDataList();
        foreach (tagAQUARIUM_FODDER_SETTING_DATA tFeedData in tFeedDataList)
        {
            if (!m_dictFeedInfo.ContainsKey(tFeedData.uiFodderID))                    // 如果还没有创建对应的Feed信息则创建之
            {
                CreateFeedInfo(tFeedData.uiFodderID);
            }
            m_dictFeedInfo[tFeedData.uiFodderID].SetFeedData(tFeedData);        // 设置feed信息的feed数据设定
        }
        CAquariumUIMgr.Instance.ShowUIBackground();
        m_poFeedMenu.SetActive(true);
        m_poFeedViewPageObj.SetActive(true);
    }

    /// <summary>
    /// 判断UI当前是否可见。
    /// </summary>
    /// <returns><c>true</c>, if visible, <c>false</c> otherwise.</returns>
    public bool IsVisible()
    {
        return m_poFeedMenu.activeSelf;
    }

    /// <summary>
    /// 关闭界面，使其不可见
    /// </summary>
    public void Close()
    {
        m_poFeedBuyPageObj.SetActive(false);
        m_poFeedViewPageObj.SetActive(false);
        m_poFeedMenu.SetActive(false);
        CAquariumUIMgr.Instance.HideUIBackground();
    }

    /// <summary>
    /// 创建Feed信息预制实体，并将其加入到表格中
    /// </summary>
    /// <param name="uiFeedID">Feed标识ID。</param>
    private void CreateFeedInfo(uint uiFeedID)
    {
        GameObject o = Instantiate(Resources.Load("Prefabs/Aquarium/feedInfo")) as GameObject;
        // The row is moved into the grid, then its scale and position are reset, because
        // reparenting keeps world placement. Reposition then lays it out with the other rows.
        o.GetComponent<BoxCollider>().center = new Vector3(0, 0, -60);
        o.transform.parent = m_tfmFeedGrid;
        o.transform.localScale = new Vector3(1, 1, 1);
        o.transform.localPosition = new Vector3(0, 0, 0);
        m_oFeedGrid.Reposition();

        m_dictFeedInfo.Add(uiFeedID, o.GetComponent<FeedInfo>());
    }

    /// <summary>
    /// 按钮事件。上一页
    /// </summary>
    public void OnPreviousPage()
    {
        // Back from the buy page returns to the view page; back from the view page closes the
        // whole menu.
        if (m_poFeedBuyPageObj.activeSelf)
        {
            m_poFeedBuyPageObj.SetActive(false);
            m_poFeedViewPageObj.SetActive(true);
        }
        else
        {
            Close();
        }
    }

    /// <summary>
    /// 购买Feed时切换到购买界面
    /// </summary>
    /// <param name="tFeedData">Fodder data.</param>
    public void SwitchToBuyPage(tagAQUARIUM_FODDER_SETTING_DATA tFeedData)
    {
        m_poFeedViewPageObj.SetActive(false);
        m_poFeedBuyPageObj.SetActive(true);
        m_poFeedBuyPageUI.SetFeedData(tFeedData);
    }

    /// <summary>
    /// 使用Feed并关闭界面
    /// </summary>
    public void UseFeed(uint uiFeedKind)
    {
        Libs.AquariumMgr_.SetFeedMode(uiFeedKind);
        Close();
    }

    /// <summary>
    /// 购买Feed数据的提示，确定购买后发包
    /// </summary>
    /// <param name="tFeedData">Fodder data.</param>
    /// <param name="uiBuyAmount">Ui buy amount.</param>
    public void ConfirmBuyFeed(tagAQUARIUM_FODDER_SETTING_DATA tFeedData, uint uiBuyAmount)
    {
        // Stored in fields because SendBuyReq receives only CMsgBoxData and reads the purchase
        // from here.
        m_tBuyFeedData = tFeedData;
        m_uiBuyFeedAmount = uiBuyAmount;

        // Capacity is checked first. For example, owning 995 with 5 units per package, one package
        // gives 1000 > 999, so only a notice is shown.
        if ((Libs.AquariumMgr_.GetFeedAmount(tFeedData.uiFodderID) + uiBuyAmount * tFeedData.ucNumberPerPackage) > 999u)
        {
            Debug.Log("Too much feed!");
            CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.AQUA_MSG_NOT_ENOUGH_FODDER_CAPACITY), MessageBoxType.eNotification, new MessageBoxCallback[0]);
            return;
        }

        // Example: a unit cost of 20 and 3 packages give 60. If GetS_Coin returns less, a notice
        // is shown; otherwise a confirmation box shows 60 and calls SendBuyReq on confirmation.
        int shellMoneyCost = tFeedData.iCost * (int)uiBuyAmount;
        if (shellMoneyCost > Libs.AquariumMgr_.GetS_Coin())
        {
            Debug.Log("Not enough shellMoney!");
            CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.AQUA_MSG_NOT_ENOUGH_SELLMONEY), MessageBoxType.eNotification, new MessageBoxCallback[0]);
            return;
        }

        CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.AQUA_MSG_PAY_SELLMONEY, shellMoneyCost.ToString()), MessageBoxType.eCrossCheck, new MessageBoxCallback[] { SendBuyReq });
    }

    /// <summary>
    /// 通过CMsgBoxUI中的回调进行确认购买请求。
    /// </summary>
    public void SendBuyReq(CMsgBoxData Data)
    {
        tagAQUARIUM_BUY_REQ tBuyReq;
        tBuyReq = new tagAQUARIUM_BUY_REQ();
        tBuyReq.ucType = 1;     // 鱼食类型为1
        tBuyReq.uiItemID = m_tBuyFeedData.uiFodderID;
        // One request is sent per package, so buying 3 packages sends three identical requests.
        for (int i = 0; i < m_uiBuyFeedAmount; ++i)
        {
            Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_BUY_REQ(ref tBuyReq);
        }

        Close();
    }
}
