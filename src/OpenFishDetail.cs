using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On a fry's frame in the buy-fry list (SetFishItems): a click opens that fry's detail in place of
/// the list. SetFishItems disables it on frames whose level the tank has not reached; a disabled
/// component still receives the click, so the handler checks enabled.
/// </summary>
public class OpenFishDetail : MonoBehaviour
{
	public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnClick;

	/// <summary>
	/// The fry kind whose detail is open, for the detail's buy button (BuyFryBtn).
	/// </summary>
	public static int SelectedFryKind = 0;

	void OnClick()
	{
		if (enabled == false)
		{
			return;
		}
		if (trigger == ENUM_BTN_TRIGGER.OnClick)
		{
			// The frames are kept by fry kind, so this frame's key is its kind.
			foreach (KeyValuePair<int, GameObject> kvp in CAquariumUIMgr.Instance.oFry_Data_UI)
			{
				if (kvp.Value == gameObject)
				{
					SelectedFryKind = kvp.Key;
					CAquariumUIMgr.Instance.SetFishDetailUI(kvp.Key);
					CAquariumUIMgr.Instance.BuyFishUI.SetActive(false);
					CAquariumUIMgr.Instance.FishDetailUI.SetActive(true);
					return;
				}
			}
		}
	}
}

/// <summary>
/// The buy button of the fry detail: checks the shell money and the room in the tank, as the detail
/// shows them in red, asks for confirmation with the price, then buys one fry of the open kind
/// (type 0, fish) and closes the detail.
/// </summary>
public class BuyFryBtn : MonoBehaviour
{
	public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnPress;

	void OnPress(bool IsPress)
	{
		if (IsPress && trigger == ENUM_BTN_TRIGGER.OnPress)
		{
			tagAQUARIUM_FISH_DATA tFry = Libs.AquariumMgr_.GetFryData(OpenFishDetail.SelectedFryKind);

			if ((long)tFry.uiCost > (long)Libs.AquariumMgr_.GetS_Coin())
			{
				CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.AQUA_MSG_NOT_ENOUGH_SELLMONEY), MessageBoxType.eNotification, new MessageBoxCallback[0]);
				return;
			}

			if (Libs.AquariumMgr_.GetTankFishAmount() >= Libs.AquariumMgr_.GetTankFishAmountMax())
			{
				CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.AQUA_MSG_NOT_ENOUGH_TANK_CAPACITY), MessageBoxType.eNotification, new MessageBoxCallback[0]);
				return;
			}

			CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.AQUA_MSG_PAY_SELLMONEY, tFry.uiCost.ToString()), MessageBoxType.eCrossCheck, new MessageBoxCallback[] { SendBuyReq });
		}
	}

	void SendBuyReq(CMsgBoxData Data)
	{
		tagAQUARIUM_BUY_REQ tBuyReq = new tagAQUARIUM_BUY_REQ();
		tBuyReq.uiItemID = (uint)OpenFishDetail.SelectedFryKind;
		tBuyReq.ucType = (byte)eAQUARIUM_BUY_TYPE.AQUARIUM_BUY_TYPE_FISH;
		Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_BUY_REQ(ref tBuyReq);

		CAquariumUIMgr.Instance.FishDetailUI.SetActive(false);
		CAquariumUIMgr.Instance.HideUIBackground();
	}
}
