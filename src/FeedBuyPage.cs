/*
 * Purchase page for one fodder kind. SetFeedData fills in the name, icon, package size and HP
 * effect, and sets the quantity to 1. The minus and plus buttons step the quantity within 1 to 99
 * and recolor the quantity and price labels. Confirming hands the fodder data and quantity to
 * FeedMenu.ConfirmBuyFeed, which repeats the checks before any purchase.
 */
using UnityEngine;

public class FeedBuyPage : MonoBehaviour {

    private const int MIN_BUY_AMOUNT = 1;   // 最小购买数量
    private const int MAX_BUY_AMOUNT = 99;  // 最大购买数量

    public tagAQUARIUM_FODDER_SETTING_DATA m_tFeedData;
    /// <summary>
    /// Number of packages to buy, kept between MIN_BUY_AMOUNT and MAX_BUY_AMOUNT by the button
    /// handlers.
    /// </summary>
    public int m_iFeedAmount = 1;

    FeedImgLoader m_oFeedImgLoader;

    private UILabel m_poFeedLabel;
    private UILabel m_poCapacityLabel;
    private UILabel m_poEffectivenessLabel;
    private UILabel m_poBuyAmountLabel;
    private UILabel m_poPriceLabel;

    void Awake()
    {
        m_oFeedImgLoader = transform.FindChild("feedPicInfo").FindChild("feedImg").GetComponent<FeedImgLoader>();
        m_poFeedLabel = transform.FindChild("feedPicInfo").FindChild("feedName").GetComponent<UILabel>();
        m_poCapacityLabel = transform.FindChild("capacityInfo").FindChild("capacityLabel").GetComponent<UILabel>();
        m_poEffectivenessLabel = transform.FindChild("effectivenessInfo").FindChild("effectivenessLabel").GetComponent<UILabel>();
        m_poBuyAmountLabel = transform.FindChild("buyAmountInfo").FindChild("amountLabel").GetComponent<UILabel>();
        m_poPriceLabel = transform.FindChild("priceInfo").FindChild("priceLabel").GetComponent<UILabel>();
    }

    // Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 根据XML档中的鱼食属性来设置界面
    /// </summary>
    /// <param name="tFeedData">Feed data.</param>
    public void SetFeedData(tagAQUARIUM_FODDER_SETTING_DATA tFeedData)
    {
        m_tFeedData = tFeedData;
        C_AQUA_PIC C_Pic = Libs.AquariumMgr_.GetAquariumPicCsv().GetAquariumPicInfo(m_tFeedData.uiFodderID);
        m_poFeedLabel.text = C_Pic.acName;
        if (m_oFeedImgLoader != null)
        {
            m_oFeedImgLoader.SetFodderIconImg(m_tFeedData.uiFodderID);
        }
        m_poCapacityLabel.text = tFeedData.ucNumberPerPackage.ToString();
        m_poEffectivenessLabel.text = tFeedData.usDeltaHP.ToString();
        // Reopening the page for any fodder starts again from one package, with labels in black
        // and without the capacity or coin checks the buttons apply.
        m_iFeedAmount = 1;
        // The [000000] and [FF0000] prefixes are NGUI color markup for black and red text.
        m_poBuyAmountLabel.text = "[000000]" + m_iFeedAmount.ToString();
        m_poPriceLabel.text = "[000000]" + (m_iFeedAmount * tFeedData.iCost).ToString();
    }

    /// <summary>
    /// 按钮事件。
    /// </summary>
    public void OnMinusAmount()
    {
        // Going below 1 is clamped back to 1, so pressing minus at 1 only refreshes the colors.
        m_iFeedAmount--;
        if (m_iFeedAmount < MIN_BUY_AMOUNT)
        {
            m_iFeedAmount = MIN_BUY_AMOUNT;
        }
        // The quantity turns red when owned fodder plus packages × units per package would exceed
        // 999. For example, owning 900 with 10 per package, 10 packages give 1000 and show red.
        if ((uint)(Libs.AquariumMgr_.GetFeedAmount(m_tFeedData.uiFodderID) + m_iFeedAmount * m_tFeedData.ucNumberPerPackage) > 999u)
        {
            m_poBuyAmountLabel.text = "[FF0000]" + m_iFeedAmount.ToString();
        }
        else
        {
            m_poBuyAmountLabel.text = "[000000]" + m_iFeedAmount.ToString();
        }
        // The price turns red when the total cost exceeds the coins from GetS_Coin; for example, a
        // cost of 20 × 3 packages is checked as 60.
        if (m_iFeedAmount * m_tFeedData.iCost > Libs.AquariumMgr_.GetS_Coin())
        {
            m_poPriceLabel.text = "[FF0000]" + (m_iFeedAmount * m_tFeedData.iCost).ToString();
        }
        else
        {
            m_poPriceLabel.text = "[000000]" + (m_iFeedAmount * m_tFeedData.iCost).ToString();
        }
    }

    /// <summary>
    /// 按钮事件。
    /// </summary>
    public void OnPlusAmount()
    {
        m_iFeedAmount++;
        // Clamped at 99; the recoloring below repeats OnMinusAmount's two checks.
        if (m_iFeedAmount > MAX_BUY_AMOUNT)
        {
            m_iFeedAmount = MAX_BUY_AMOUNT;
        }
        if ((uint)(Libs.AquariumMgr_.GetFeedAmount(m_tFeedData.uiFodderID) + m_iFeedAmount * m_tFeedData.ucNumberPerPackage) > 999u)
        {
            m_poBuyAmountLabel.text = "[FF0000]" + m_iFeedAmount.ToString();
        }
        else
        {
            m_poBuyAmountLabel.text = "[000000]" + m_iFeedAmount.ToString();
        }
        if (m_iFeedAmount * m_tFeedData.iCost > Libs.AquariumMgr_.GetS_Coin())
        {
            m_poPriceLabel.text = "[FF0000]" + (m_iFeedAmount * m_tFeedData.iCost).ToString();
        }
        else
        {
            m_poPriceLabel.text = "[000000]" + (m_iFeedAmount * m_tFeedData.iCost).ToString();
        }
    }

    /// <summary>
    /// 按钮事件。
    /// </summary>
    public void OnConfirmBuyFeed()
    {
        // FeedMenu repeats the capacity and coin checks and asks for confirmation before anything
        // is sent.
        CAquariumUIMgr.Instance.FeedMenuUI.ConfirmBuyFeed(m_tFeedData, (uint)m_iFeedAmount);
    }
	
}
