/*
 * Opens the sell-detail page for the fish whose ID is this row's parent name, replacing the depot
 * list.
 */
using UnityEngine;

public class OpenSaleFishDetail2 : MonoBehaviour {
	public ENUM_BTN_TRIGGER	trigger = ENUM_BTN_TRIGGER.OnPress;

    void OnPress(bool IsPress)
    {
		if ( IsPress && trigger==ENUM_BTN_TRIGGER.OnPress  )
		{
			uint id = 0;
			// If parsing fails, id stays 0 and the detail page is still filled and shown for 0.
			uint.TryParse( transform.parent.name,out id );
			CAquariumUIMgr.Instance.SaleFishDetailUI2.name = id.ToString(); //把這隻魚的ID設成SaleFishDetailUI的名稱

			CAquariumUIMgr.Instance.SetSaleFishDetailUI2( id );
			CAquariumUIMgr.Instance.DepotStatusUI.SetActive( false );
			CAquariumUIMgr.Instance.SaleFishDetailUI2.SetActive( true );

		}
    }
}
