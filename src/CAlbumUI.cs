/*
 * Controls the album screen, registered with UIMgr as ENUM_UI.Album. Awake places the album
 * camera's viewport and publishes its bottom edge through CameraPosYEnd. Refresh routes index
 * changes, moves and clicks. A move shifts SelectMusicMgr.Index by one and plays all five
 * CAlbumNodeUI slots plus the frame animation. OnSetIndex and OnMove both call PlayMusic, which
 * loads the selected song's preview bundle and plays its "Music" clip.
 */
using System;
using UnityEngine;
using static MD;

public class CAlbumUI : BaseUI
{
    /// <summary>
    /// Starts at -1 so the first OnSetIndex always reloads every slot.
    /// </summary>
    private int m_iIndex = -1;

    /// <summary>
    /// False when opened in reduced mode: side slots are hidden and moves and clicks are ignored.
    /// </summary>
    private bool m_bCurrentState = true;

    private CAlbumNodeUI m_LeftAlbumUI2;
    private CAlbumNodeUI m_LeftAlbumUI;
    private CAlbumNodeUI m_MainAlbumUI;
    private CAlbumNodeUI m_RightAlbumUI;
    private CAlbumNodeUI m_RightAlbumUI2;
    private string m_rBoundleName;

    private CMainAlubmUIAnim m_MainAlubmUIAnim;

    private static float m_fCameraPosYEnd = 0f;
    public static float CameraPosYEnd { get { return m_fCameraPosYEnd; } }

    private void Awake()
    {
        m_eTag = ENUM_UI.Album;
        UIMgr.Register(m_eTag, this);

        Transform AlbumPanel = transform.FindChild("AlbumPanel");
        AlbumPanel.gameObject.GetComponent<UIPanel>().clipRange = new Vector4(0f, 0f, UIMgr.GetWidth(), 200f);
        m_LeftAlbumUI2 = AlbumPanel.FindChild("Left2").GetComponent<CAlbumNodeUI>();
        m_LeftAlbumUI = AlbumPanel.FindChild("Left").GetComponent<CAlbumNodeUI>();
        m_MainAlbumUI = AlbumPanel.FindChild("Main").GetComponent<CAlbumNodeUI>();
        m_RightAlbumUI = AlbumPanel.FindChild("Right").GetComponent<CAlbumNodeUI>();
        m_RightAlbumUI2 = AlbumPanel.FindChild("Right2").GetComponent<CAlbumNodeUI>();
        m_MainAlubmUIAnim = AlbumPanel.FindChild("Frame").GetComponent<CMainAlubmUIAnim>();

        //检查相机宽度
        Camera cam = transform.FindChild("AlbumCamera").GetComponent<Camera>();
        var rect = cam.rect;
        // Converts the camera's pixel height into UI units.
        float fHeight = cam.pixelHeight * UIMgr.GetHeight() / Screen.height;
        // Centres the camera in the space left below a 160 unit top margin after 510 units are
        // reserved. For example, with UI height 960 and fHeight 288, this gives 81 + 160 = 241.
        float fPosY = (UIMgr.GetHeight() - fHeight - 510f) / 2f + 160f;
        if (fPosY < 160f)
        {
            fPosY = 160f;
        }
        // Viewport y counts from the bottom, so this puts the camera's top fPosY below the screen
        // top. In the example, 1 - 0.3 - 241/960 ≈ 0.449, and CameraPosYEnd becomes 529.
        rect.y = 1 - rect.height - fPosY/UIMgr.GetHeight();
        cam.rect = rect;
        m_fCameraPosYEnd = fPosY + fHeight;

        Visible = false;
    }

    public override void OnDestroy()
    {
        UIMgr.Register(m_eTag, null);
        m_LeftAlbumUI2 = null;
        m_LeftAlbumUI = null;
        m_MainAlbumUI = null;
        m_RightAlbumUI = null;
        m_RightAlbumUI2 = null;
        m_MainAlubmUIAnim = null;
    }

    public override void Open()
    {
        Visible = true;
        m_bCurrentState = true;

        m_LeftAlbumUI2.gameObject.SetActive(true);
        m_LeftAlbumUI.gameObject.SetActive(true);
        m_RightAlbumUI.gameObject.SetActive(true);
        m_RightAlbumUI2.gameObject.SetActive(true);

        OnSetIndex();
    }

    /// <summary>
    /// ObjList[0] must be a bool; false shows only the main slot and frame.
    /// </summary>
    public override void Open(params object[] ObjList)
    {
        Visible = true;
        m_bCurrentState = (bool)ObjList[0];

        m_LeftAlbumUI2.gameObject.SetActive(m_bCurrentState);
        m_LeftAlbumUI.gameObject.SetActive(m_bCurrentState);
        m_RightAlbumUI.gameObject.SetActive(m_bCurrentState);
        m_RightAlbumUI2.gameObject.SetActive(m_bCurrentState);

        OnSetIndex();
    }

    public override void Close()
    {
		Libs.AudioMgr.StopSmoothMusic ();
        Libs.AudioMgr.StopAudio(eAudioType.eAT_BGSource);
        // Clearing the name lets the next PlayMusic restart the preview even if the song has not
        // changed.
        m_rBoundleName = string.Empty;
        Visible = false;
    }

    public override void Refresh(ENUM_UI_UPDATE eType, params object[] ObjList)
    {
        switch (eType)
        {
            case ENUM_UI_UPDATE.Album_ChangeIndex: OnSetIndex(); break;
            case ENUM_UI_UPDATE.Album_Move: OnMove((bool)ObjList[0]); break;
            case ENUM_UI_UPDATE.Album_Click: OnClick(); break;
            default: Debug.LogError(string.Format("Unsupport update type {0} when CAlbumUI Refresh", eType)); break;
        }
    }

    /// <summary>
    /// Music is checked on every call, but slots reload only when the selected index has changed.
    /// </summary>
    private void OnSetIndex()
    {
        PlayMusic();

        if (m_iIndex == MD.SelectMusicMgr.Index) { return; }

        m_iIndex = MD.SelectMusicMgr.Index;

        m_LeftAlbumUI2.SetAlbumIndex();
        m_LeftAlbumUI.SetAlbumIndex();
        m_MainAlbumUI.SetAlbumIndex();
        m_RightAlbumUI.SetAlbumIndex();
        m_RightAlbumUI2.SetAlbumIndex();

        m_MainAlubmUIAnim.SetData();
    }

    private void OnMove(bool IsRight)
    {
        // Setting IsWorking true resets the finish count; the five slots' reports clear it again.
        if (m_bCurrentState == false || CAlbumNodeUI.IsWorking == true) { return; }

        CAlbumNodeUI.IsWorking = true;
        if (IsRight == true)
        {
            // A drag to the right selects the previous song and a drag to the left the next;
            // GetStandIndex is applied to the adjusted index.
            m_iIndex = MusicDataMgr.GetStandIndex(m_iIndex -= 1);
        }
        else
        {
            m_iIndex = MusicDataMgr.GetStandIndex(m_iIndex += 1);
        }
        // Must come before Play, because each slot's SetAlbumIndex reads the shared index.
        SelectMusicMgr.Index = m_iIndex;

        m_LeftAlbumUI2.Play(IsRight);
        m_LeftAlbumUI.Play(IsRight);
        m_MainAlbumUI.Play(IsRight);
        m_RightAlbumUI.Play(IsRight);
        m_RightAlbumUI2.Play(IsRight);
        m_MainAlubmUIAnim.Play();

        PlayMusic();
    }

    private void PlayMusic()
    {
        string rBoundleName = string.Format("Preview_{0}", SelectMusicMgr.ID);
        // Skips reloading when the same preview is already the current one.
        if (string.Compare(rBoundleName, m_rBoundleName) == 0) { return; }

        m_rBoundleName = rBoundleName;
        Libs.ResourceMgr.LoadAsset(m_rBoundleName, OnDownloadFinish);
    }

    private void OnDownloadFinish(ResourcePack res)
    {
        if (string.Compare(res.BundleName, m_rBoundleName) != 0) { return; }

        AudioClip musicAudio = res.GetAudio("Music");
        if (musicAudio != null)
        {
			Libs.AudioMgr.PlaySmoothMusic(musicAudio);
		}
    }

    private void OnClick()
    {
        if (m_bCurrentState == false) { return; }

        UIMgr.Open(ENUM_UI.SongList, SelectMusicMgr.Index);
    }
}
