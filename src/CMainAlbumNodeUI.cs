/*
 * Main carousel slot that also handles clicks, throttled by the shared cooldown and ignored while
 * a move runs.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class CMainAlbumNodeUI : CAlbumNodeUI
{
    void OnClick()
    {
        if (IsWorking == true) { return; }

        if (Time.time < CAlbumNodeUI.m_fNextWorkTime) { return; }
        CAlbumNodeUI.m_fNextWorkTime = Time.time + Const.UI_DELAY_TIME;

        UIMgr.Refresh(ENUM_UI.Album, ENUM_UI_UPDATE.Album_Click);
    }
}
