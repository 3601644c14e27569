/*
 * Plays the home background music while the player is in the home-area scenes. A single persistent
 * instance registers scene callbacks with SceneMgr. Entering Home, News or AttandanceBook loads
 * the HomeMusic asset and plays its clip on the background source once loading finishes. Leaving
 * Home or News stops that source.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour 
{
    public static string HOME_MUSIC_BUNDLE = "HomeMusic";

    private static bool m_IsCreate;

    //------------------------------------------------------
    void Awake()
    {
        if (m_IsCreate)
        {
            // Duplicates are destroyed before registering, so the callbacks are set up only once.
            GameObject.Destroy(gameObject);
        }
        else
        {
            m_IsCreate = true;
            DontDestroyOnLoad(transform.gameObject);

            SceneMgr.SetChangeSceneCallback(OnChangeScene);
            SceneMgr.SetLeaveSceneCallback(OnLeaveScene);
        }
    }
    

    // Use this for initialization
	void Start()
    {	     
	}

    //切換場景時
    void OnChangeScene(ENUM_SCENE eSourceScene, ENUM_SCENE eTargetScene)
    {        
        if (eTargetScene == 
            ENUM_SCENE.Home ||
            eTargetScene == ENUM_SCENE.News||
		    eTargetScene == ENUM_SCENE.AttandanceBook)
        {
            PlayMusic();
        }                
    }

    //離開場景時
    void OnLeaveScene(ENUM_SCENE eSourceScene)
    {
        // Leaving AttandanceBook does not stop the music.
        if (eSourceScene == ENUM_SCENE.Home || eSourceScene == ENUM_SCENE.News)
        {
            StopMusic();
        }
    }

    //播放音樂
    void PlayMusic()
    {
        StartDownloadMusic();
    }


    //停止播放音樂
    void StopMusic()
    {                
        AudioMgr.Instance.StopAudio(eAudioType.eAT_BGSource);
    }

    //開始下載音樂
    void StartDownloadMusic()
    {
        // The asset is requested again on every qualifying scene entry, and playback waits for the
        // callback.
        CResourceMgr.Instance.LoadAsset(HOME_MUSIC_BUNDLE, OnDownloadDone);
    }

    //下載完成
    void OnDownloadDone(ResourcePack res)
    {
        // The clip is looked up under the same name as the bundle.
        AudioMgr.Instance.PlayAudio(eAudioType.eAT_BGSource, res.GetAudio(HOME_MUSIC_BUNDLE), true, 0, 0, 0.7f, 1);
    }
}
