/*
 * Keeps one persistent object that exposes the singleton managers through static fields for the
 * rest of the game.
 */
using UnityEngine;

public class MD : MonoBehaviour
{
    //--Value--    
    public static CMDPacketMgr PacketMgr = null;
    public static CMusicDataMgr MusicDataMgr;
    public static CRecordDataMgr RecordDataMgr;
    public static CSelectMusicMgr SelectMusicMgr;

    static bool IsCreate;

    //Init    
    void Awake()
    {
        //不允許重新指定
        if (IsCreate)
        {
            // Any later instance is destroyed and returns before touching the static fields.
            GameObject.Destroy(gameObject);
            return;
        }
        IsCreate = true;

        DontDestroyOnLoad(transform.gameObject);
        PacketMgr = CMDPacketMgr.Instance;
        // Other code reaches these managers through MD's static fields.
        MusicDataMgr = CMusicDataMgr.Instance;
        RecordDataMgr = CRecordDataMgr.Instance;
        SelectMusicMgr = CSelectMusicMgr.Instance;
    }
};
