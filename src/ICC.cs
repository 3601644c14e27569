/*
 * Holds the chat managers as static fields on one persistent object. The first instance survives
 * scene loads and fills these fields in Awake; any later copy destroys its own GameObject. The
 * whisper and emote managers are added as components here, and Avatar is built from the connection
 * index on the change from the Central scene to Home.
 */
using UnityEngine;


public class ICC : MonoBehaviour 
{
	public static CDataMgr DataMgr = null;
	public static CFriendMgr FriendMgr;
	public static CLoverMgr LoverMgr;
	public static CGroupMgr GroupMgr;
	public static CAvatarNode Avatar;
	public static CICCPacketMgr PacketMgr;
	public static CWhisperMgr WhisperMgr;
	public static CEmotePicMgr EmotePicMgr;
	
	static bool IsCreate;
	
	// Use this for initialization
	void Awake ()
	{
		if( IsCreate )
		{
			Destroy( this.gameObject );
			return;
		}
		
		IsCreate = true;
		
		DontDestroyOnLoad( this.transform.gameObject );

		SceneMgr.SetChangeSceneCallback( new ChangeSceneCallback( OnChangeScene ) );
		
		DataMgr = CDataMgr.Instance;
		
		FriendMgr = CFriendMgr.Instance;
		LoverMgr = CLoverMgr.Instance;
		GroupMgr = CGroupMgr.Instance;
		PacketMgr = CICCPacketMgr.Instance;	
		
		WhisperMgr = (CWhisperMgr)gameObject.AddComponent("CWhisperMgr");
		EmotePicMgr = (CEmotePicMgr)gameObject.AddComponent("CEmotePicMgr");									
	}
	
	void OnChangeScene( ENUM_SCENE eSourceScene, ENUM_SCENE eTargetScene )
	{
		if( eSourceScene == ENUM_SCENE.Central && eTargetScene == ENUM_SCENE.Home )
		{
			Avatar = new CAvatarNode( (int) ConnectionDataMgr.Instance.Info.idx );
		}
	}
}
