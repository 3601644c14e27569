using UnityEngine;

/// <summary>
/// The frame around the main album cover. It names the chosen song (children "Label_Name" and
/// "Label_Singer"); when the carousel moves it shows the new song and fades the names in over
/// duration seconds.
/// </summary>
public class CMainAlubmUIAnim : MonoBehaviour
{
    public float duration = 0.5f;

    private UILabel m_NameLabel;
    private UILabel m_SingerLabel;
    private float m_fTime;

    void Awake()
    {
        FindLabels();
        enabled = false;
    }

    void Update()
    {
        m_fTime += Time.deltaTime;
        float fFactor = Mathf.Clamp01(m_fTime / duration);
        SetAlpha(fFactor);
        if (fFactor >= 1f)
        {
            enabled = false;
        }
    }

    /// <summary>
    /// Shows the name and singer of the song at SelectMusicMgr.Index.
    /// </summary>
    public void SetData()
    {
        FindLabels();
        CMusicData oData = MD.MusicDataMgr.GetMusicData(MD.SelectMusicMgr.Index);
        m_NameLabel.text = oData.Name;
        m_SingerLabel.text = oData.SingerName;
    }

    public void Play()
    {
        SetData();
        m_fTime = 0f;
        SetAlpha(0f);
        enabled = true;
    }

    /// <summary>
    /// SetData may come before Awake while the album is still hidden.
    /// </summary>
    private void FindLabels()
    {
        if (m_NameLabel == null)
        {
            m_NameLabel = transform.FindChild("Label_Name").GetComponent<UILabel>();
            m_SingerLabel = transform.FindChild("Label_Singer").GetComponent<UILabel>();
        }
    }

    private void SetAlpha(float fAlpha)
    {
        m_NameLabel.alpha = fAlpha;
        m_SingerLabel.alpha = fAlpha;
    }
}
