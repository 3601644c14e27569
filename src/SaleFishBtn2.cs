/*
 * Sell button: a press opens a confirm box. Confirming sends the sell request for the ID in the
 * parent's name, removes that fish's depot row and returns to the depot list; cancelling calls
 * OnPressBackBtn.
 */
using UnityEngine;

public class SaleFishBtn2 : MonoBehaviour {
	public ENUM_BTN_TRIGGER	trigger = ENUM_BTN_TRIGGER.OnPress;

    void OnPress(bool IsPress)
    {
		if ( IsPress && trigger==ENUM_BTN_TRIGGER.OnPress )
		{
            //Show Message Box
            CMsgBoxData box = new CMsgBoxData(MessageBoxStyle.Common,
                CStringMgr.Instance.GetString(ENUM_STRING.AQUA_MSG_SELL_FISH),
                MessageBoxType.eCrossCheck, new MessageBoxCallback(OnConfirm), new MessageBoxCallback(OnCancel));
            CMsgBoxUI.CreateMessageBox(box);
		}
    }

	private void OnConfirm( CMsgBoxData MsgData )
	{
		uint id = 0;
		// If parsing fails, id stays 0 and the request is sent for 0.
		uint.TryParse( transform.parent.name,out id );
		Libs.NetPacket_.SendC2SOCIAL_AQUARIUM_SELL_FISH_REQ( id );

		// The indexer throws if the ID has no depot row; the object is destroyed before its entry
		// is removed, and the grid repositions to close the gap.
		Destroy( CAquariumUIMgr.Instance.oFishInDepot_UI[(int)id] );
		CAquariumUIMgr.Instance.oFishInDepot_UI.Remove( (int)id );
		CAquariumUIMgr.Instance.DepotStatus_Grid.GetComponent<UIGrid>().repositionNow = true;

		CAquariumUIMgr.Instance.DepotStatusUI.SetActive( true );
		CAquariumUIMgr.Instance.SaleFishDetailUI2.SetActive( false );
	}

	private void OnCancel( CMsgBoxData MsgData )
	{
		CAquariumUIMgr.Instance.OnPressBackBtn();
	}
}
