/*
 * Tank-expansion purchase window. Awake caches the labels and objects under expandBuyPage and
 * hides the window. ShowUI fills in current and next capacity from an expand setting and chooses
 * the locked or buyable layout. It disables the buy button when silver coins fall short, and opens
 * the window unless AquaTank only asked for a check. OnBuyExpand asks for confirmation through a
 * message box, and ConfirmBuy sends the buy request; Close and OnPreviousPage hide the window
 * along with its background.
 */
using UnityEngine;

public class ExpandMenu : MonoBehaviour 
{
    private GameObject m_poExpandMenuObj;               //介面
    private GameObject m_poInvalidCoverObj;             //評估是否可以購買的蓋板
    private GameObject m_poNextCapacityLabelObj;        //下個容量 label 的 GameObject
    private GameObject m_poNextTankInfoLabelObj;        //內容page tankInfo1
    private GameObject m_poInvalidNextTankInfoLabelObj; //蓋板前的 tankInfoLabel
    private UILabel m_poCurrentCapacityLabel;		    //當下魚缸等級     
    private UILabel m_poNextCapacityLabel;			    //下個魚缸等級
    private UILabel m_poCurrentTankInfoLabel;	        //上面的 n/             
    private UILabel m_poNextTankInfoLabel;              //擴建後的數字n/max
    private UILabel m_poInvalidNextTankInfoLabel;       //無法升級 的tankInfoLabel
    private UILabel m_poLvLabel;				        //要買的下個等級
    private UILabel m_poPriceLabel;                     //擴建所需要的價錢
    private UIImageButton m_poBuyBtn;                      //購買魚缸等級btn

    void Awake()
    {
        // The component's own object is the window, so IsVisible and Close read and toggle it
        // directly.
        m_poExpandMenuObj = this.gameObject;
        m_poInvalidCoverObj = transform.FindChild("expandBuyPage").FindChild("invalidCover").gameObject;

        m_poCurrentCapacityLabel = transform.FindChild("expandBuyPage").FindChild("currentCapacity").FindChild("capacityLabel").GetComponent<UILabel>();
        m_poNextCapacityLabel = transform.FindChild("expandBuyPage").FindChild("nextCapacity").FindChild("capacityLabel").GetComponent<UILabel>();
        m_poNextCapacityLabelObj = transform.FindChild("expandBuyPage").FindChild("nextCapacity").FindChild("capacityLabel").gameObject;
        m_poCurrentTankInfoLabel = transform.FindChild("expandBuyPage").FindChild("currentCapacity").FindChild("tankInfoLabel").GetComponent<UILabel>();
        m_poNextTankInfoLabel = transform.FindChild("expandBuyPage").FindChild("nextCapacity").FindChild("tankInfoLabel").GetComponent<UILabel>();
        m_poNextTankInfoLabelObj = transform.FindChild("expandBuyPage").FindChild("nextCapacity").FindChild("tankInfoLabel").gameObject;

        m_poInvalidNextTankInfoLabel = transform.FindChild("expandBuyPage").FindChild("invalidCover").FindChild("tankInfoLabel").GetComponent<UILabel>();
        m_poInvalidNextTankInfoLabelObj = transform.FindChild("expandBuyPage").FindChild("invalidCover").FindChild("tankInfoLabel").gameObject;

        m_poPriceLabel = transform.FindChild("expandBuyPage").FindChild("nextCapacity").FindChild("pirceInfo").FindChild("priceLabel").GetComponent<UILabel>();
        m_poLvLabel = transform.FindChild("expandBuyPage").FindChild("invalidCover").FindChild("lvLabel").GetComponent<UILabel>();
        m_poBuyBtn = transform.FindChild("buyBtn").GetComponent<UIImageButton>();

        // The window starts hidden; ShowUI is what opens it.
        m_poInvalidCoverObj.SetActive(false);
        m_poExpandMenuObj.SetActive(false);

    }
	void Start () {
	}
	
	void Update () {
	}

    public void ShowUI(tagAQUARIUM_EXPAND_SETTING_DATA tData)
    {

        string strCapacity = Libs.AquariumMgr_.GetTankFishAmount().ToString();
        string strCapacityMax = Libs.AquariumMgr_.GetTankFishAmountMax().ToString();
        // Current tank shown as fish count/maximum, e.g. 7/10.
        m_poCurrentTankInfoLabel.text = strCapacity + "/" + strCapacityMax;
        m_poCurrentCapacityLabel.text = strCapacityMax;

        //初始化購買介面的魚缸等級
        if ( tData.ucLevel > Libs.AquariumMgr_.GetTankLevel()
             || tData.ucCapacity == 0)	//或 取不到 擴建資料
        {
            // Locked layout, taken when the setting's level is above GetTankLevel or ucCapacity is
            // 0: the next-capacity label is hidden, and the cover with its own tank label is shown
            // instead.
            m_poNextCapacityLabelObj.SetActive(false);

            if ( tData.ucCapacity == 0 )
            {
                // Capacity 0 is treated as missing expand data, so the required level shows as
                // "?".
                m_poLvLabel.text = "?";
            }
            else
            {
                m_poLvLabel.text = tData.ucLevel.ToString();
            }

            m_poInvalidCoverObj.SetActive(true);
            // While locked, the buy button is disabled and the tank animation is stopped.
            SetBtnEnable(false);
            m_poNextTankInfoLabelObj.SetActive(false);
            m_poInvalidNextTankInfoLabelObj.SetActive(true);
            m_poInvalidNextTankInfoLabel.text = tData.ucCapacity.ToString();
            CAquariumUIMgr.Instance.AquaTank.GetComponent<AquaTank>().StopAni();

        }
        else
        {
			//可以擴建
            m_poNextCapacityLabelObj.SetActive(true);
            m_poInvalidCoverObj.SetActive(false);
            // The buyable layout shows the next capacity in both labels and plays the tank
            // animation; the coin check below can still disable the button.
            SetBtnEnable(true);
            m_poNextTankInfoLabelObj.SetActive(true);
            m_poInvalidNextTankInfoLabelObj.SetActive(false);
            m_poNextCapacityLabel.text = tData.ucCapacity.ToString();
            m_poNextTankInfoLabel.text = tData.ucCapacity.ToString();
            CAquariumUIMgr.Instance.AquaTank.GetComponent<AquaTank>().PlayAni();
        }

        //價錢
        if ( tData.ucCapacity == 0 )
        {
            // The price is also unknown without expand data.
            m_poPriceLabel.text = "?";
        }
        else
        {
            m_poPriceLabel.text = tData.iCost.ToString();
        }

        //評估銀幣是否足夠
        if (tData.iCost > Libs.AquariumMgr_.GetS_Coin())
        {
            // This runs after both layouts, so too few silver coins disables buying even when
            // expansion is allowed.
            SetBtnEnable(false);
        }

        //只是檢查
        if ( CAquariumUIMgr.Instance.AquaTank.GetComponent<AquaTank>().IsCheckExpand == true )
        {
            // IsCheckExpand marks a refresh-only call: labels and button state update but the
            // window stays closed, and the flag is cleared so the next call opens normally.
            CAquariumUIMgr.Instance.AquaTank.GetComponent<AquaTank>().IsCheckExpand = false;
            return;
        }

        //有需要打開時
        CAquariumUIMgr.Instance.ShowUIBackground();
        // The background shown here is hidden again in Close.
        m_poExpandMenuObj.SetActive(true);

    }

    public bool IsVisible()
    {
        return m_poExpandMenuObj.activeSelf;
    }

    public void SetBtnEnable( bool bIsEnable )
    {
        // The enabled flag doubles as the purchase gate read by OnBuyExpand; the sprite switches
        // between Button-Buy01 and Button-Buy03 to match.
        if ( bIsEnable == true )
        {
            m_poBuyBtn.enabled = true;
            m_poBuyBtn.target.spriteName = "Button-Buy01";
        }
        else
        {
            m_poBuyBtn.enabled = false;
            m_poBuyBtn.target.spriteName = "Button-Buy03";
        }
    }

    public void Close()
    {
        if (m_poExpandMenuObj.activeSelf == true)
        {
            m_poExpandMenuObj.SetActive(false);
        }

        // The background is hidden even when the window was already closed.
        CAquariumUIMgr.Instance.HideUIBackground();
    }

	public void OnPreviousPage()
	{
        Close();
	}

	public void OnBuyExpand()
	{
		//魚缸擴建
		if( m_poBuyBtn.enabled == true )
		{
            // The price label text goes into the confirmation string; ConfirmBuy runs only through
            // the message box callback.
            CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.AQUA_MSG_PAY_SELLMONEY, m_poPriceLabel.text), 
                MessageBoxType.eCrossCheck, new MessageBoxCallback(ConfirmBuy));
		}
	}

    public void ConfirmBuy(CMsgBoxData Data)
    {
        tagAQUARIUM_BUY_REQ tData = new tagAQUARIUM_BUY_REQ();
        tData.ucType = 2;//購買魚缸類型
        // The item ID is the current maximum fish amount plus 2, e.g. 10 gives 12.
        tData.uiItemID = (uint)(Libs.AquariumMgr_.GetTankFishAmountMax() + 2);//要購買的魚缸等級

        Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_BUY_REQ(ref tData);
    }




}
