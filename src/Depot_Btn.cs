/*
 * Opens the depot status list on click. It shows the UI background, toggles the small fish-scale
 * UI through SwitchUI, refreshes the depot content, then activates the list and resets its scroll
 * panel.
 */
using UnityEngine;

public class Depot_Btn : MonoBehaviour
{
    public ENUM_BTN_TRIGGER trigger = ENUM_BTN_TRIGGER.OnClick;
	void OnClick()
	{
		//連點的狀況
		if ( enabled == false )
		{
			return;
		}
		//只有 OnClick 才會起作用
		if ( trigger==ENUM_BTN_TRIGGER.OnClick )
		{
			CAquariumUIMgr.Instance.ShowUIBackground();
			CAquariumUIMgr.Instance.ScaleFishSmallUIBtn.GetComponent<ScaleFishSmallUI>().SwitchUI();

            CAquariumUIMgr.Instance.SetDepotStatusUI();
 
			CAquariumUIMgr.Instance.DepotStatusUI.SetActive( true );
			// Position and clip range are reset together so the panel's content and its visible
			// window stay aligned.
			CAquariumUIMgr.Instance.DepotStatusUI.transform.FindChild("DepotStatusPanel").localPosition = new Vector3( 0.0f,-26.0f,0.0f );
			Vector4 clipRange = CAquariumUIMgr.Instance.DepotStatusUI.transform.FindChild("DepotStatusPanel").GetComponent<UIPanel>().clipRange;
			// clipRange is a Vector4 struct property, so it is read into a copy, changed, and
			// written back.
			clipRange.y = 0.0f;
			CAquariumUIMgr.Instance.DepotStatusUI.transform.FindChild("DepotStatusPanel").GetComponent<UIPanel>().clipRange = clipRange;



		}
	}


} // class Depot_Btn
