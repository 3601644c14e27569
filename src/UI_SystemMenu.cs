/*
 * A settings menu that shows and changes audio state held by Libs.AudioMgr. Awake finds the
 * buttons, bars and label in the scene, and Start then shows one button of each mute pair from the
 * current mute flags and fills in the version text. Update copies the two volume levels into fill
 * bars every frame, while the click handlers swap the visible button and push the new mute state
 * or volume step.
 */
using UnityEngine;


//通过事件传递的UI
public class UI_SystemMenu : MonoBehaviour
{	
	GameObject m_BtnMusicOff;
	GameObject m_BtnMusicOn;
	GameObject m_BtnSoundOff;
	GameObject m_BtnSoundOn;
	GameObject m_BtnDianDianMusicAdd;
	GameObject m_BtnDianDianMusicMinus;
	GameObject m_BtnDianDianAudioAdd;
	GameObject m_BtnDianDianAudioMinus;
	UIFilledSprite m_BarDianMusic;
	UIFilledSprite m_BarDianAudio;
	UILabel m_LabelVersoinNumber;
	
	
	void Awake()
	{
		m_BtnMusicOff = GameObject.Find("Anchor_Center/Btn_MusicOff");
		m_BtnMusicOn = GameObject.Find("Anchor_Center/Btn_MusicOn");
		
		m_BtnSoundOff = GameObject.Find("Anchor_Center/Btn_SoundOff");
		m_BtnSoundOn = GameObject.Find("Anchor_Center/Btn_SoundOn");

		m_BtnDianDianMusicAdd = GameObject.Find ("DianMusicAdd");
		m_BtnDianDianMusicMinus = GameObject.Find ("DianMusicMinus");
		
		m_BtnDianDianAudioAdd = GameObject.Find ("DianAudioAdd");
		m_BtnDianDianAudioMinus = GameObject.Find ("DianAudioMinus");
		
		// GameObject.Find returns null when no object has that name, so a missing bar or label
		// throws here.
		m_BarDianMusic = GameObject.Find ("DianMusicBar").GetComponent<UIFilledSprite>();
		m_BarDianAudio = GameObject.Find ("DianAudioBar").GetComponent<UIFilledSprite> ();
		
		m_LabelVersoinNumber = GameObject.Find("Label_VersionNumber").GetComponent<UILabel>();
	}

	void Start()
	{

		// A muted channel shows its Off button; clicking that button unmutes it.
		if ( Libs.AudioMgr.GetMute( eAudioType.eAT_BGSource ) )
		{
			m_BtnMusicOff.SetActive(true);
			m_BtnMusicOn.SetActive(false);
		}
		else
		{
			m_BtnMusicOff.SetActive(false);
			m_BtnMusicOn.SetActive(true);
		}

		if ( Libs.AudioMgr.GetMute( eAudioType.eAT_Sound ) )
		{
			m_BtnSoundOff.SetActive(true);
			m_BtnSoundOn.SetActive(false);
		}
		else
		{
			m_BtnSoundOff.SetActive(false);
			m_BtnSoundOn.SetActive(true);
		}
		m_LabelVersoinNumber.text = NorrirelConfig.GetVersionDesc();

	}
	
	void Update()
	{
		// Reading the volumes every frame keeps the bars in step with the plus and minus buttons
		// without any callback.
		m_BarDianMusic.fillAmount = Libs.AudioMgr.GetDianDianMusicVolume ();
		m_BarDianAudio.fillAmount = Libs.AudioMgr.GetDianDianAudioVolume ();
	}
	void OnClickMusicOff()
	{
		//音乐;
		m_BtnMusicOff.SetActive(false);
		m_BtnMusicOn.SetActive(true);
		// Both background sources are switched together, though Start reads only the first one's
		// flag.
		Libs.AudioMgr.SetMute( eAudioType.eAT_BGSource, false );
		Libs.AudioMgr.SetMute( eAudioType.eAT_BGSource2, false );
	}

	void OnClickMusicOn()
	{
		//音乐;
		m_BtnMusicOff.SetActive(true);
		m_BtnMusicOn.SetActive(false);
		Libs.AudioMgr.SetMute( eAudioType.eAT_BGSource, true );
		Libs.AudioMgr.SetMute( eAudioType.eAT_BGSource2, true );
	}

	void OnClickSoundOff()
	{
		//声音;
		m_BtnSoundOff.SetActive(false);
		m_BtnSoundOn.SetActive(true);
		Libs.AudioMgr.SetMute( eAudioType.eAT_Sound, false);
	}

	void OnClickSoundOn()
	{
		//声音;
		m_BtnSoundOff.SetActive(true);
		m_BtnSoundOn.SetActive(false);
		Libs.AudioMgr.SetMute( eAudioType.eAT_Sound, true );
	}
	
	void OnClickDianDianMusicAdd()
	{
		// Passes +0.1; the bar shows the result on the next Update.
		Libs.AudioMgr.SetDianDianMusicVolume ( 0.1f );
	}
	void OnClickDianDianMusicMinus()
	{
		Libs.AudioMgr.SetDianDianMusicVolume ( -0.1f );
	}

	void OnClickDianDianAudioAdd()
	{
		Libs.AudioMgr.SetDianDianAudioVolume ( 0.1f );
	}
	void OnClickDianDianAudioMinus()
	{
		Libs.AudioMgr.SetDianDianAudioVolume ( -0.1f );
	}
	
	void OnClickLogout()
	{
		StaticMethods.DebugLog("OnclickLogout");
		// The callback ignores its status and error.
		muse.Muse.doLogout(delegate (muse.SimpleResult status, string error) {
			
		});
		
	}
	/// <summary>
	/// Deactivating the object stops Update, and Start does not run again when the object is
	/// reactivated.
	/// </summary>
	void OnClickClose()
	{
		//设置界面关闭
		gameObject.SetActive(false);
	}
	
	
}
