/*
 * On a CLICK-triggered click while enabled, resets all audio, clears existing points, restarts
 * play through DianDianMgr and hides the pause UI.
 */
using UnityEngine;
using static Libs;

public class Play : MonoBehaviour
{
	public ENUM_BTN_TRIGGER	trigger;
	void OnClick()
	{
		if ( enabled == true )
		{
			if( trigger == ENUM_BTN_TRIGGER.CLICK ) 
			{
                //至关重要
                Libs.AudioMgr.ResetAllAudio();
				DianDianMgr.Instance.SetPointsDelete ();
				DianDianMgr.Instance.playgame ();
                DianDianMgr.Instance.PauseUI.SetActive(false);
			}
		}
	}
}
