/*
 * Bootstraps the song-selection scene. Star data is requested once per connection, because a
 * disconnect resets the static flag. The first Update opens the song list, or the result screen
 * when score data is pending, then disables itself.
 */
using UnityEngine;
using static MD;

public class CSelectSongScene : MonoBehaviour
{
    private static bool INIT = false;

    private void Awake()
    {
        UIMgr.AdjustResolution();
        SceneMgr.SetDisconnectCallback(OnDisconnect);
    }

    void Start()
    {
        if (INIT == false)
        {
            PacketMgr.CS_GetStarData();
            INIT = true;
        }
        SelectMusicMgr.CheckUploadRecord();
    }

    private void Update()
    {
        if (SelectMusicMgr.ScoreData == null)
        {
            UIMgr.Open(ENUM_UI.SongList);
        }
        else
        {
            UIMgr.Open(ENUM_UI.Result);
        }

        enabled = false;
    }

    private void OnDisconnect()
    {
        INIT = false;
    }
}
