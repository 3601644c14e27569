/*
 * A difficulty button. A press sets MD.SelectMusicMgr.Level to this button's Level and plays a
 * click sound. OnChangeLevel shows the clicked sprite and the Anim child only when the given level
 * equals Level; otherwise it shows the unclicked sprite and hides Anim.
 */
using UnityEngine;

public class CSelectLevelUI : BaseUI 
{
    public string ClickedImgPath;

    public string UnClickedImgPath;

    public ENUM_LEVEL Level;

    private UISprite m_BtnSprite;

    private GameObject m_AnimObj;

    private AudioClip m_Sound;

    /// <summary>
    /// Loads the clip on first use and caches it; if loading yields null, it tries again on the
    /// next access.
    /// </summary>
    public AudioClip Sound
    {
        get
        {
            if (m_Sound == null)
            {
                m_Sound = Resources.Load("Sound/dsturn") as AudioClip;
            }
            return m_Sound;
        }
    }

    void Awake()
    {
        m_BtnSprite = transform.FindChild("Buttom").GetComponent<UISprite>();
        m_AnimObj = transform.FindChild("Anim").gameObject;
        m_AnimObj.SetActive(false);
    }

    public override void OnDestroy()
    {
        m_BtnSprite = null;
        m_AnimObj = null;
        m_Sound = null;
    }

    void OnPress(bool isPressed)
    {
        if (!isPressed)
        {
            return;
        }

        MD.SelectMusicMgr.Level = Level;

        Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, Sound, false, 0f, 0, 0.7f);
    }

    public void OnChangeLevel(ENUM_LEVEL NewLevel)
    {
        if (NewLevel != Level)
        {
            m_BtnSprite.spriteName = UnClickedImgPath;
            m_AnimObj.SetActive(false);
        }
        else
        {
            m_BtnSprite.spriteName = ClickedImgPath;
            m_AnimObj.SetActive(true);
        }
    }
}
