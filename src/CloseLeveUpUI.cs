/*
 * Deactivates this button's parent object on click, only while the component is enabled and
 * trigger is OnClick.
 */
using UnityEngine;

public class CloseLeveUpUI : MonoBehaviour
{
	public ENUM_BTN_TRIGGER	trigger = ENUM_BTN_TRIGGER.OnClick;
	void OnClick()
	{
		if( enabled == false )
		{
			return;
		}
		if( trigger == ENUM_BTN_TRIGGER.OnClick)
		{
			transform.parent.gameObject.SetActive( false );
		}
	}

} // class CloseLeveUpUI
