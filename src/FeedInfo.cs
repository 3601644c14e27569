/*
 * One row of the fodder list in FeedMenu's view page. SetFeedData shows the fodder's name from the
 * aquarium picture table, its icon, unit price and owned amount, and the row's buy and use buttons
 * forward the stored data to FeedMenu.
 */
using UnityEngine;

public class FeedInfo : MonoBehaviour {

    public tagAQUARIUM_FODDER_SETTING_DATA m_tFeedData;

    private UISprite m_poFodderPicSprite;
    private FeedImgLoader m_oFeedImgLoader;

    private UILabel m_poFeedLabel;
    private UILabel m_poPriceLabel;
    private UILabel m_poFeedAmountLabel;

    void Awake()
    {
        m_oFeedImgLoader = transform.FindChild("feedPicInfo").FindChild("feedImg").GetComponent<FeedImgLoader>();
        m_poFeedLabel = transform.FindChild("feedName").GetComponent<UILabel>();
        m_poPriceLabel = transform.FindChild("feedPirceInfo").FindChild("priceLabel").GetComponent<UILabel>();
        m_poFeedAmountLabel = transform.FindChild("feedAmountInfo").FindChild("amountLabel").GetComponent<UILabel>();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 设置Feed信息的Feed数据设定。
    /// </summary>
    /// <param name="tFeedData">Fodder setting data.</param>
    public void SetFeedData(tagAQUARIUM_FODDER_SETTING_DATA tFeedData)
    {
        m_tFeedData = tFeedData;
        C_AQUA_PIC C_Pic = Libs.AquariumMgr_.GetAquariumPicCsv().GetAquariumPicInfo(m_tFeedData.uiFodderID);
        m_poFeedLabel.text = C_Pic.acName;
        if (m_oFeedImgLoader != null)
        {
            m_oFeedImgLoader.SetFodderIconImg(m_tFeedData.uiFodderID);
        }
        m_poPriceLabel.text = tFeedData.iCost.ToString();
        // The owned amount is read only here, so it refreshes each time FeedMenu.ShowUI calls
        // SetFeedData again.
        m_poFeedAmountLabel.text = Libs.AquariumMgr_.GetFeedAmount(m_tFeedData.uiFodderID).ToString();
    }

    /// <summary>
    /// 购买feed按钮时，切换到feed购买的界面
    /// </summary>
    public void OnBuyFeed()
    {
        CAquariumUIMgr.Instance.FeedMenuUI.SwitchToBuyPage(m_tFeedData);
    }
	
    /// <summary>
    /// 使用按钮时，会关闭界面
    /// </summary>
    public void OnUseFeed()
    {
        // Only the fodder ID is passed; FeedMenu.UseFeed enters feed mode with it and closes the
        // menu.
        CAquariumUIMgr.Instance.FeedMenuUI.UseFeed(m_tFeedData.uiFodderID);
    }

}
