/*
 * Keeps one persistent object that owns the game-server connection and the muse platform hooks
 * outside Central. Awake keeps the first instance and destroys later copies. It then registers the
 * logout, callback and session-key hooks and subscribes to scene-leave events. Start sends channel
 * 2 commands to SceneGame and connects to the game server. Refreshing the session key takes two
 * steps: SessionKeyUpdator sends a request and stores the platform callback, and later RefreshLC
 * passes the key to that stored callback.
 */
using UnityEngine;

public class GameObj : MonoBehaviour 
{
	public GameObj()
	{}
	
	private SceneGame _oSceneGame;	
	public static muse.Muse.UpdateSessionKeyCallback LCCallBack;
	public static GameObj Instance;
	
	void Awake()
	{
		// IsCreate is static, so the check still holds when a scene reload creates this object
		// again. A duplicate is destroyed before it registers anything.
		if(IsCreate)
		{
			Destroy(gameObject);
			return;
		}
		IsCreate = true;
		
		Instance = gameObject.GetComponent<GameObj>();
		muse.Muse.setOnLogoutListener(onPlatformLogoutListener);
		StaticMethods.DebugLog("setOnLogoutListener");
		muse.Muse.setOnCallbackListener(onPlatformCallbackListener);
		StaticMethods.DebugLog("setOnCallbackListener");
		muse.Muse.setSessionKeyUpdator( new muse.Muse.SessionKeyUpdator(SessionKeyUpdator) );
		DontDestroyOnLoad(transform.gameObject);	
		_oSceneGame = SceneGame.Instance;
		SceneMgr.SetLeaveSceneCallback(OnLeaveScene);
	}
	
	public void onPlatformLogoutListener()
	{
		Debug.Log("onPlatformLogoutListener ST");
		muse.Muse.runOnMainThread(delegate()
        {
			// Only the game-server scenes listed here react. Logout events in any other scene,
			// such as Login or Central, are ignored by this handler.
			if(SceneMgr.GetCurrentScene() == ENUM_SCENE.Home || 
				SceneMgr.GetCurrentScene() == ENUM_SCENE.News ||
				SceneMgr.GetCurrentScene() == ENUM_SCENE.MainStage ||
				SceneMgr.GetCurrentScene() == ENUM_SCENE.DianDian ||
				SceneMgr.GetCurrentScene() == ENUM_SCENE.Aquarium ||
				SceneMgr.GetCurrentScene() == ENUM_SCENE.ICallCall ||
				SceneMgr.GetCurrentScene() == ENUM_SCENE.FastMatch ||
				SceneMgr.GetCurrentScene() == ENUM_SCENE.SelectSong ||
		        SceneMgr.GetCurrentScene() == ENUM_SCENE.AttandanceBook)
			{
				Connect2GServer.Instance.LogOut();
				StaticMethods.DebugLog("onPlatformLogoutListener");
				SceneMgr.Logout();
			}
		});
	}
	
	public void onPlatformCallbackListener(string name, string param)
	{
		if(SceneMgr.GetCurrentScene() == ENUM_SCENE.Home || 
			SceneMgr.GetCurrentScene() == ENUM_SCENE.News ||
			SceneMgr.GetCurrentScene() == ENUM_SCENE.MainStage ||
			SceneMgr.GetCurrentScene() == ENUM_SCENE.DianDian ||
			SceneMgr.GetCurrentScene() == ENUM_SCENE.Aquarium ||
			SceneMgr.GetCurrentScene() == ENUM_SCENE.ICallCall ||
			SceneMgr.GetCurrentScene() == ENUM_SCENE.FastMatch ||
			SceneMgr.GetCurrentScene() == ENUM_SCENE.SelectSong ||
		    SceneMgr.GetCurrentScene() == ENUM_SCENE.AttandanceBook)
		{
			// The logout triggered here goes through the platform, and its completion result is
			// ignored.
			if(name == "AccountQualityChanged")
			{
				muse.Muse.doLogout(delegate(muse.SimpleResult status, string error) {
					return;
				});
			}			
		}
	}
	
	void Start () 
	{
		SetupConnect2GServer();
	}
	
	void SetupConnect2GServer()
	{		
		// Channel 2 is the game-server slot for commands and disconnects. The connection address
		// and port come from ConnectionDataMgr at the time of the call.
		ConnectInterface.Instance.RegisterOnCmd(2, _oSceneGame.OnCommand);
		ConnectInterface.Instance.RegisterOnDisconnect(2, SceneMgr.OnDisconnect);
		Connect2GServer.Instance.Init(ConnectionDataMgr.Instance.GameServerIP, 
			ConnectionDataMgr.Instance.GameServerPort, ConnectionDataMgr.Instance.Info);
		Connect2GServer.Instance.Connect2GameServer();
	}
	
	public void OnLeaveScene(ENUM_SCENE eSourceScene)
	{
		if(eSourceScene == ENUM_SCENE.Central)
		{					
			// Leaving Central triggers the game-server connection again with current connection
			// data, since Start runs only once for this persistent object. CentralObj took the
			// platform listeners over in Central, so they are taken back as Awake took them.
			muse.Muse.setOnLogoutListener(onPlatformLogoutListener);
			muse.Muse.setOnCallbackListener(onPlatformCallbackListener);
			SetupConnect2GServer();
				
			SceneMgr.OnConnect();
		}
	}
	
	void Update () 
	{	
	}
	
	private static bool IsCreate = false;

	static void SessionKeyUpdator(muse.Muse.UpdateSessionKeyCallback callback)
	{
		muse.Muse.runOnMainThread(delegate()
        {
			Libs.NetPacket_.SendC2SOCIAL_MOBILE_LCCODE_GENERATE_REQ();
		});
		
		// Each call replaces the stored callback, so only the callback from the most recent
		// request receives the key.
		LCCallBack = callback;
	}
	
	public void RefreshLC(string key)
	{
		// If no callback is stored, no refresh was requested, and the key is only logged and
		// dropped.
		if(LCCallBack == null)
		{
			Debug.Log("LCCallBack is Null !!");
			return;
		}
		LCCallBack(key);
	}
}
