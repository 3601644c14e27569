/*
 * Back button for the depot screens, run on press when trigger is OnPress. The grandparent's name
 * picks the action: under DepotStatusUI it closes the depot list and the UI background; anywhere
 * else it hides SaleFishDetailUI2 and reopens the depot list.
 */
using UnityEngine;

public class CloseSaleUIInDepot : MonoBehaviour {
	public ENUM_BTN_TRIGGER	trigger = ENUM_BTN_TRIGGER.OnPress;

    void OnPress(bool IsPress)
    {
		if ( IsPress && trigger==ENUM_BTN_TRIGGER.OnPress  )
		{

			if ( transform.parent.parent.name == "DepotStatusUI" )
			{
				CAquariumUIMgr.Instance.DepotStatusUI.SetActive( false );
				CAquariumUIMgr.Instance.HideUIBackground();
			}
			else
			{
				CAquariumUIMgr.Instance.DepotStatusUI.SetActive( true );
                CAquariumUIMgr.Instance.SaleFishDetailUI2.SetActive(false);
			}

		}
    }
}
