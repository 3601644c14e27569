/*
 * Central audio service: a lazily created singleton that survives scene loads holds one
 * AudioListener and three AudioSources indexed by eAudioType, and all music and effect calls go
 * through them. Start loads mute flags and two DianDian volume multipliers from PlayerPrefs, and
 * the setters write them back. PlayAudio and AndroidPlaySound apply the multipliers only while the
 * DianDian scene is current. SmoothPlay crossfades the first music source, each scene change stops
 * the sources through OnLeaveScene, and the Android methods forward sound and music work to a Java
 * helper class.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Values double as indices into m_SoundSource: eAT_BGSource is 0, eAT_BGSource02 and its alias
/// eAT_BGSource2 are 1, and eAT_Sound is 2, which matches the three-slot array.
/// </summary>
public enum eAudioType
{
	eAT_BGSource = 0,
	eAT_BGSource02,
	eAT_BGSource2 = eAT_BGSource02,
	eAT_Sound,
}

// for file save
[Serializable]
enum ENUM_AUDIO_CONTROL_STATE : int
{
	/// <summary>
	/// Start uses these as source indices: MUTE_MUSIC (0) and MUTE_MUSIC + 1 cover both music
	/// sources, and MUTE_SOUND + 1 gives 2, the effect source.
	/// </summary>
	MUTE_MUSIC = 0,
	MUTE_SOUND,

	NUM,
}

public class AudioMgr : MonoBehaviour
{
	private const string AUDIO_MUSIC_MUTE = "AudioMusicMute";
	private const string AUDIO_SOUND_MUTE = "AudioSoundMute";
	private const string AUDIO_DIANDIAN_MUSIC_VOLUME = "AudioDianDianMusicVolume";
	private const string AUDIO_DIANDIAN_AUDIO_VOLUME = "AudioDianDianAudioVolume";

	public static AudioMgr Instance
	{
		get
		{
			// The first access builds the whole object tree, so m_SoundSource is only filled after
			// Instance has been read once.
			if (instance == null)
			{
				GameObject obj = new GameObject("AudioControl");
				instance = obj.AddComponent<AudioMgr>();

				// create listener
				m_Listener = obj.AddComponent<AudioListener>();

				DontDestroyOnLoad(obj);

				GameObject objMusic = new GameObject("AudioMusic01");
				objMusic.transform.parent = obj.transform;
				m_SoundSource[(int)eAudioType.eAT_BGSource] = objMusic.AddComponent<AudioSource>();
				m_SoundSource[(int)eAudioType.eAT_BGSource].volume = 1.0f;

				GameObject objMusic02 = new GameObject("AudioMusic02");
				objMusic02.transform.parent = obj.transform;
				m_SoundSource[(int)eAudioType.eAT_BGSource02] = objMusic02.AddComponent<AudioSource>();
				m_SoundSource[(int)eAudioType.eAT_BGSource02].volume = 1.0f;

				GameObject objAT_Sound = new GameObject("AudioSound01");
				objAT_Sound.transform.parent = obj.transform;
				m_SoundSource[(int)eAudioType.eAT_Sound] = objAT_Sound.AddComponent<AudioSource>();
				m_SoundSource[(int)eAudioType.eAT_Sound].volume = 1.0f;

				// Registered once, when the singleton is built, so each scene change runs
				// ResetAllAudio.
				SceneMgr.SetLeaveSceneCallback(new LeaveSceneCallback(instance.OnLeaveScene));
			}

			return instance;
		}
	}

	private void Start()
	{
		Debug.Log("PlayerPrefs.GetFloat(AUDIO_DIANDIAN_MUSIC_VOLUME) : "+ PlayerPrefs.GetFloat(AUDIO_DIANDIAN_MUSIC_VOLUME));
		// The music mute key acts as the first-run marker. On a fresh install both mute keys are
		// written as 0 and nothing is muted.
		if (PlayerPrefs.HasKey(AUDIO_MUSIC_MUTE))
		{
			bool mute_music = false;
			bool mute_sound = false;
			if (PlayerPrefs.GetInt(AUDIO_MUSIC_MUTE) == 1)
			{
				mute_music = true;
			}

			if (PlayerPrefs.GetInt(AUDIO_SOUND_MUTE) == 1)
			{
				mute_sound = true;
			}

			m_SoundSource[(int)ENUM_AUDIO_CONTROL_STATE.MUTE_MUSIC].mute = mute_music;
			m_SoundSource[(int)ENUM_AUDIO_CONTROL_STATE.MUTE_MUSIC + 1].mute = mute_music;

			m_SoundSource[(int)ENUM_AUDIO_CONTROL_STATE.MUTE_SOUND + 1].mute = mute_sound;
		}
		else
		{
			PlayerPrefs.SetInt(AUDIO_MUSIC_MUTE, 0);
			PlayerPrefs.SetInt(AUDIO_SOUND_MUTE, 0);
			PlayerPrefs.Save();
		}

		// Same first-run pattern for the DianDian multipliers, with defaults of 1.0 for music and
		// 0.5 for other audio.
		if (PlayerPrefs.HasKey(AUDIO_DIANDIAN_MUSIC_VOLUME))
		{
			DianDianMusicVolume = PlayerPrefs.GetFloat(AUDIO_DIANDIAN_MUSIC_VOLUME);
			DianDianAudioVolume = PlayerPrefs.GetFloat(AUDIO_DIANDIAN_AUDIO_VOLUME);
		}
		else
		{
			DianDianMusicVolume = 1.0f;
			PlayerPrefs.SetFloat(AUDIO_DIANDIAN_MUSIC_VOLUME, 1.0f);

			DianDianAudioVolume = 0.5f;
			PlayerPrefs.SetFloat(AUDIO_DIANDIAN_AUDIO_VOLUME, 0.5f);
			PlayerPrefs.Save();
		}

		// Any AudioMgr other than the singleton removes its own GameObject. Reading Instance here
		// also creates the singleton if none exists yet.
		if ((Instance != null ) && (Instance != this ))
		{
			Destroy(gameObject);
			return;
		}
	}

	public void SetAudioVolume(eAudioType _type, float fVolume)
	{
		// Clamps to 0..1, so 1.4 becomes 1.0 and -0.2 becomes 0.
		if (fVolume <= 0.0f)
		{
			fVolume = 0.0f;
		}
		else if (fVolume >= 1.0f)
		{
			fVolume = 1.0f;
		}

		if (m_SoundSource[(int)_type] != null)
		{
			m_SoundSource[(int)_type].volume = fVolume;
		}
	}

	public float GetAudioVolume(eAudioType _type)
	{
		return m_SoundSource[(int)_type].volume;
	}

	public void SetMute(eAudioType _type, bool Mute)
	{
		m_SoundSource[(int)_type].mute = Mute;

		int mute_music = 0;
		int mute_sound = 0;
		// The saved flags come from source 0 for music and source 2 for sound, so muting
		// eAT_BGSource02 alone is not saved.
		if (m_SoundSource[0].mute)
		{
			mute_music = 1;
		}

		if (m_SoundSource[2].mute)
		{
			mute_sound = 1;
		}

		PlayerPrefs.SetInt(AUDIO_MUSIC_MUTE, mute_music);
		PlayerPrefs.SetInt(AUDIO_SOUND_MUTE, mute_sound);
		PlayerPrefs.Save();
	}

	public bool GetMute(eAudioType _type)
	{
		return m_SoundSource[(int)_type].mute;
	}

	public void SetPause(eAudioType _type)
	{
		if (m_SoundSource[(int)_type].isPlaying)
		{
			m_SoundSource[(int)_type].Pause();
		}
	}

	public void SetResume(eAudioType _type)
	{
		if (!m_SoundSource[(int)_type].isPlaying)
		{
			m_SoundSource[(int)_type].Play();
		}
	}

	public AudioClip GetClip(eAudioType _type)
	{
		return m_SoundSource[(int)_type].clip;
	}

	public float GetNowPlayTime(eAudioType _type)
	{
		return m_SoundSource[(int)_type].time;
	}

	public bool GetIsPlaying(eAudioType _type)
	{
		return m_SoundSource[(int)_type].isPlaying;
	}

	public void PlayOneShot(eAudioType _type, AudioClip _clip)
	{
		if (_clip != null)
			m_SoundSource[(int)_type].PlayOneShot(_clip);
	}

	public void SetClipOnSoundSource(eAudioType _type, AudioClip _clip)
	{
		Debug.Log("_clip"+_clip);

		if (_clip != null)
		{
			m_SoundSource[(int)_type].clip = _clip;
		}
	}

    // note : 換場景時自動清空AudioSource
	void OnLeaveScene(ENUM_SCENE eTargetScene)
	{
		ResetAllAudio();
	}

	public void ResetAllAudio()
	{
		// Stopping the crossfade first keeps a fade in progress from starting music again after
		// the sources are cleared.
		StopCoroutine("SmoothPlay");

		for (int i = 0; i <(int)eAudioType.eAT_Sound +1 ; ++i)
		{
			// A non-looping effect source is skipped, so a one-shot effect keeps playing across
			// the change. Both music sources and a looping effect are stopped and their clips
			// cleared.
			if (!m_SoundSource[i].loop && i == (int)eAudioType.eAT_Sound)
			{
				continue;
			}

			m_SoundSource[i].Stop();
			m_SoundSource[i].clip = null;
		}
	}

	public void StopAudio(eAudioType _type)
	{
		if (m_SoundSource[(int)_type] != null)
		{
			m_SoundSource[(int)_type].Stop();
		}
	}

	public void SetDianDianMusicVolume(float deltaVolume)
	{
		// Adds a delta instead of setting a value, then clamps: 0.9 + 0.2 gives 1.1, which is
		// stored as 1.0. PlayerPrefs.Save is not called here.
		DianDianMusicVolume = DianDianMusicVolume + deltaVolume;
		if (DianDianMusicVolume > 1.0f)
		{
			DianDianMusicVolume = 1.0f;
		}
		if (DianDianMusicVolume < 0.0f)
		{
			DianDianMusicVolume = 0.0f;
		}

		PlayerPrefs.SetFloat(AUDIO_DIANDIAN_MUSIC_VOLUME, DianDianMusicVolume);
		Debug.Log("PlayerPrefs.GetFloat(AUDIO_DIANDIAN_MUSIC_VOLUME) : "+ PlayerPrefs.GetFloat(AUDIO_DIANDIAN_MUSIC_VOLUME));
	}

	public void SetDianDianAudioVolume(float deltaVolume)
	{
		DianDianAudioVolume = DianDianAudioVolume + deltaVolume;
		if (DianDianAudioVolume > 1.0f)
		{
			DianDianAudioVolume = 1.0f;
		}
		if (DianDianAudioVolume < 0.0f)
		{
			DianDianAudioVolume = 0.0f;
		}

		PlayerPrefs.SetFloat(AUDIO_DIANDIAN_AUDIO_VOLUME, DianDianAudioVolume);
	}

	public float GetDianDianMusicVolume()
	{
		return DianDianMusicVolume;
	}

	public float GetDianDianAudioVolume()
	{
		return DianDianAudioVolume;
	}

	public void PlayAudio(eAudioType type, AudioClip clip, bool loop = false, float fStartTime=0, ulong delay=0, float _volume=0.7f, float _pitch=1.0f)
	{
		// Volume is halved first. In the DianDian scene it is then scaled by the music multiplier
		// for eAT_BGSource and by the audio multiplier for every other type, including
		// eAT_BGSource02. The default 0.7 becomes 0.35, and with an audio multiplier of 0.5 an
		// effect plays at 0.175.
		_volume = _volume * 0.5f;
		if (SceneMgr.GetCurrentScene() == ENUM_SCENE.DianDian)
		{
			if (type == eAudioType.eAT_BGSource)
			{
				_volume = _volume * DianDianMusicVolume;
			}
			else
			{
				_volume = _volume * DianDianAudioVolume;
			}
		}

		m_SoundSource[(int)type].clip = clip;
		m_SoundSource[(int)type].loop = loop;
		m_SoundSource[(int)type].time = fStartTime;
		m_SoundSource[(int)type].volume = _volume;
		m_SoundSource[(int)type].Play(delay);
		m_SoundSource[(int)type].pitch = _pitch;
	}

	public void JustPlay(eAudioType type)
	{
		m_SoundSource[(int)type].time = 0;
		m_SoundSource[(int)type].Play();
	}

	public void PlaySmoothMusic(AudioClip clip)
	{
		// Started by name so that StopCoroutine with the same name can end it here, in
		// StopSmoothMusic and in ResetAllAudio.
		if (m_SmoothPlaying)
			StopCoroutine("SmoothPlay");
		StartCoroutine("SmoothPlay", clip);
	}

	public void StopSmoothMusic()
	{
		if (m_SmoothPlaying)
		{
			StopCoroutine("SmoothPlay");
			m_SoundSource[(int)eAudioType.eAT_BGSource].Stop();
		}
	}

	IEnumerator SmoothPlay(AudioClip clip)
	{
		m_SmoothPlaying = true;
		if (m_SoundSource[(int)eAudioType.eAT_BGSource].isPlaying)
		{
			// Fades out by 0.1 every 0.1 seconds. From 0.35 the volume goes 0.25, 0.15, 0.05, then
			// one more step to zero, about 0.4 seconds.
			while (m_SoundSource[(int)eAudioType.eAT_BGSource].volume > 0.01f)
			{
				m_SoundSource[(int)eAudioType.eAT_BGSource].volume -= 0.1f;
				yield return new WaitForSeconds(0.1f);
			}
		}

		m_SoundSource[(int)eAudioType.eAT_BGSource].Stop();
		m_SoundSource[(int)eAudioType.eAT_BGSource].volume = 0.0f;

		// Restarts the first music source on the new clip, looping from 10 seconds in at volume 0,
		// so the DianDian scaling in PlayAudio has no effect here.
		PlayAudio(eAudioType.eAT_BGSource, clip, true, 10,0,0,1);
		// Fades in by 0.1 every 0.1 seconds until the volume is at least 0.276, which stops after
		// three steps at about 0.3.
		while (m_SoundSource[(int)eAudioType.eAT_BGSource].volume < 0.276f)
		{
			m_SoundSource[(int)eAudioType.eAT_BGSource].volume += 0.1f;
			yield return new WaitForSeconds(0.1f);
		}
		m_SmoothPlaying = false;
	}

	/// <summary>
	/// Static, so every AudioMgr shares the sources the singleton created.
	/// </summary>
	private static AudioSource[] m_SoundSource = new AudioSource[3];
	private static AudioListener m_Listener;
	private static AudioMgr instance;

	private bool m_SmoothPlaying=false;
	public float eAT_BGSource_Volume;

	private float DianDianMusicVolume=0;
	private float DianDianAudioVolume=0;

	/// <summary>
	/// Java helper reached through Unity's Android bridge; each Android method below calls one of
	/// its static methods by name.
	/// </summary>
	AndroidJavaClass AndroidSoundExtra = new AndroidJavaClass("com.dalverex.WeDoAudio.AudioExtra");

	public int AndroidLoadSound(AudioClip audioClip)
	{
		// The clip is first written out as a WAV file because the Java side loads by file name.
		// The returned id is what AndroidPlaySound and AndroidUnloadSound take.
		string fileName=SavMusic.SaveWav(audioClip.name,audioClip);

		int iSoundID = AndroidSoundExtra.CallStatic<int>("LoadSound", fileName);

		return iSoundID;
	}

	public void AndroidUnloadSound(int iSoundID)
	{
		AndroidSoundExtra.CallStatic("UnloadSound", iSoundID);
	}

	public int AndroidPlaySound(int iSoundID, float fVolume, bool isLoop)
	{
		// Only the audio multiplier applies here. The returned stream id is what AndroidPauseSound
		// and AndroidResumeSound take.
		if (SceneMgr.GetCurrentScene() == ENUM_SCENE.DianDian)
		{
			fVolume = fVolume * DianDianAudioVolume;
		}

		int iStreamID = AndroidSoundExtra.CallStatic<int>("PlaySound", iSoundID, fVolume, isLoop);

		return iStreamID;
	}

	public void AndroidPauseSound(int iStreamID)
	{
		AndroidSoundExtra.CallStatic("PauseSound", iStreamID);
	}

	public void AndroidResumeSound(int iStreamID)
	{
		AndroidSoundExtra.CallStatic("ResumeSound", iStreamID);
	}

	public void AndroidLoadMusic(byte[] bytes)
	{
		// The Java side loads the saved Ogg file as the one track that the id-less music calls
		// below act on.
		string fileName = SavMusic.SaveOgg("Music", bytes);

		AndroidSoundExtra.CallStatic("LoadMusic", fileName);
	}

	public void AndroidUnloadMusic()
	{
		AndroidSoundExtra.CallStatic("UnloadMusic");
	}

	public void AndroidPlayMusic()
	{
		AndroidSoundExtra.CallStatic("PlayMusic");
	}

	public void AndroidPauseMusic()
	{
		AndroidSoundExtra.CallStatic("PauseMusic");
	}

	public void AndroidResumeMusic()
	{
		AndroidSoundExtra.CallStatic("ResumeMusic");
	}

	public int AndroidGetMusicPlayPosition()
	{
		int iPlayMiliSec = AndroidSoundExtra.CallStatic<int>("GetMusicPlayPosition");

		return iPlayMiliSec;
	}

	public bool AndroidGetMusicIsPlaying()
	{
		bool isPlaying = AndroidSoundExtra.CallStatic<bool>("GetMusicIsPlaying");

		return isPlaying;
	}

	public void AndroidSetMusicIsVolume(float fVolume)
	{
		AndroidSoundExtra.CallStatic("SetMusicVolume", fVolume);
	}

    // Android 用Mili秒SeekTo，於iphone不同，需注意
	public void AndroidMusicSeekTo(int milisec)
	{
		AndroidSoundExtra.CallStatic("MusicSeekTo", milisec);
	}


	public int AndroidGetVolume()
	{
		// Both volume calls pass the current Android activity, read from
		// UnityPlayer.currentActivity, to the Java helper.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		AndroidJavaObject androidObj = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
		int iVolumn = AndroidSoundExtra.CallStatic<int>("GetVolume", androidObj);
		return iVolumn;
	}

	public void AndroidSetVolume(int volume)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		AndroidJavaObject androidObj = jc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidSoundExtra.CallStatic("SetVolume", androidObj, volume);
	}
}
