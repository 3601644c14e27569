/*
 * Shows DianDianMgr's pause UI on click while enabled, stops play, sets the paused flag and pauses
 * background audio.
 */
using UnityEngine;
using static Libs;

public class Pause : MonoBehaviour
{

	void OnClick()
	{
        if (enabled)
        {
            DianDianMgr.Instance.PauseUI.SetActive(true);
            DianDianMgr.Instance.bStartPlay = false;
            DianDianMgr.Instance.paused = true;
            Libs.AudioMgr.SetPause(eAudioType.eAT_BGSource);
        }
	}
}
