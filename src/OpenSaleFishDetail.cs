using UnityEngine;

/// <summary>
/// Opens the sale detail of a fish in the tank list, the tank-side counterpart of
/// OpenSaleFishDetail2: the parent object's name is the fish ID, and the detail panel takes it as
/// its name for its sell button (SaleFishBtn) to read back.
/// </summary>
public class OpenSaleFishDetail : MonoBehaviour {
	public ENUM_BTN_TRIGGER	trigger = ENUM_BTN_TRIGGER.OnPress;

    void OnPress(bool IsPress)
    {
		if ( IsPress && trigger==ENUM_BTN_TRIGGER.OnPress  )
		{
			uint id = 0;
			uint.TryParse( transform.parent.name,out id );
			CAquariumUIMgr.Instance.SaleFishDetailUI.name = id.ToString();

			CAquariumUIMgr.Instance.SetSaleFishDetailUI( id );
			CAquariumUIMgr.Instance.FishStatusUI.SetActive( false );
			CAquariumUIMgr.Instance.SaleFishDetailUI.SetActive( true );
		}
    }
}
