/*
 * Forwards a click to AquariumMgr.CheckMouseOnClick while enabled and trigger is OnClick.
 */
using UnityEngine;

public class CreateFry : MonoBehaviour
{
	public ENUM_BTN_TRIGGER	trigger = ENUM_BTN_TRIGGER.OnClick;
    void OnClick()
    {
		if ( enabled == false )
		{
			return;
		}
		if( trigger==ENUM_BTN_TRIGGER.OnClick )
		{
			AquariumMgr.Instance.CheckMouseOnClick();
		}
	}






}
