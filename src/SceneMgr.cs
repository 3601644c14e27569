/*
 * Tracks the current scene and loads scenes by enum, telling subscribers when a scene is left and
 * when the new one has loaded. A static flag serializes switches, and only a switch to Login can
 * bypass it. Outside DianDian and SelectSong, disconnects and logouts lead back to Login. A logout
 * goes there directly. A disconnect goes there after a network test, with a retry box shown while
 * no network is found. m_LastScene records the scene left for Login.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SceneMgr : MonoBehaviour 
{
	public const string SCENE_NAME_LOGIN = "Login";
	public const string SCENE_NAME_CENTRAL = "Central";
	public const string SCENE_NAME_HOME = "Game";
	public const string SCENE_NAME_NEWS = "News";
	public const string SCENE_NAME_MAIN_STAGE = "MainStage";
	public const string SCENE_NAME_DIANDIAN = "DianDianScene";
	public const string SCENE_NAME_AQUARIUM = "AquariumScene";
	public const string SCENE_NAME_ICALLCALL = "ICallCall";
	public const string SCENE_NAME_FAST_MATCH = "FastMatch";
	public const string SCENE_NAME_SELECT_SONG = "SelectSong";
	public const string SCENE_NAME_ATTANDANCE_BOOK = "Attandance";
	
	/// <summary>
	/// Static and held for the whole coroutine, so a second switch that starts during a load is
	/// dropped unless it targets Login.
	/// </summary>
	private static bool m_IsSwitching = false;
	private ENUM_SCENE m_CurrentScene = ENUM_SCENE.Login;
	private ENUM_SCENE m_LastScene;

	private LeaveSceneCallback LeaveSceneCallbackList;
	private ChangeSceneCallback ChangeSceneCallbackList;
	private DisconnectCallback DisconnectCallbackList;
	private static bool m_IsShowDisconnectMsg = false;
	
	private static SceneMgr _Instance;	
	public static SceneMgr Instance		
	{
		get 
		{
			if(_Instance == null)
			{				
				GameObject Service = new GameObject("SceneMgr");
				GameObject.DontDestroyOnLoad(Service);
				_Instance = Service.AddComponent<SceneMgr>();
			}			
			return _Instance;
		}
	}
	
	public static void SwitchScene(ENUM_SCENE eTargetScene)
	{
		// A request for the current scene, or for a scene without a level name, is ignored.
		if(eTargetScene == Instance.m_CurrentScene)
		{
			return;
		}
		
		string sLevelName = Instance.GetLevelName(eTargetScene);
		if(sLevelName.Length == 0)
		{
			return;
		}
		
		if(m_IsSwitching && eTargetScene != ENUM_SCENE.Login)
		{
			return;
		}
		Instance.StartCoroutine(Instance.LoadLevel(eTargetScene));
	}
	
	IEnumerator LoadLevel(ENUM_SCENE eTargetScene)
	{
		m_IsSwitching = true;
		
		ENUM_SCENE eLastScene = Instance.m_CurrentScene;
		// The current scene changes before loading, so GetCurrentScene already reports the target
		// while leave callbacks run and during the load.
		Instance.m_CurrentScene = eTargetScene;
		
		if(Instance.LeaveSceneCallbackList != null)
		{
			// Leave callbacks receive the scene being left. GameObj uses this to set up the game
			// server again after Central.
			Instance.LeaveSceneCallbackList(eLastScene);
		}

		string sLevelName = Instance.GetLevelName(eTargetScene);

		if(Instance.CheckIfShowLoadingPage(eTargetScene))
		{	
			UIMgr.ShowLoadingPage();	
		}
		AsyncOperation async = Application.LoadLevelAsync(sLevelName);
		// Yielding the AsyncOperation resumes this coroutine once the level has loaded.
		yield return async;
		
		StaticMethods.DebugLog("Change Scene!" + Instance.m_CurrentScene);
		
		if(Instance.ChangeSceneCallbackList != null)
		{
			Instance.ChangeSceneCallbackList(eLastScene, Instance.m_CurrentScene);
		}
		
		// Scenes that showed the loading page keep it after the load, and LoadComplete hides it.
		// All other scenes hide it here.
		if(!Instance.CheckIfShowLoadingPage(eTargetScene))
		{
			UIMgr.HideLoadingPage();
		}
		
		m_IsSwitching = false;
	}
	
	/// <summary>
	/// Login, Central, Aquarium, DianDian and AttandanceBook show the loading page during a switch.
	/// </summary>
	bool CheckIfShowLoadingPage(ENUM_SCENE eTargetScene)
	{
		if(eTargetScene == ENUM_SCENE.Login)
		{
			return true;
		}
		if(eTargetScene == ENUM_SCENE.Central)
		{
			return true;
		}
		
		if(eTargetScene == ENUM_SCENE.Aquarium)
		{
			return true;
		}
		
		if(eTargetScene == ENUM_SCENE.DianDian)
		{
			return true;
		}
		
		if(eTargetScene == ENUM_SCENE.AttandanceBook)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// An enum value not listed here gives an empty string, which SwitchScene treats as a no-op.
	/// </summary>
	public string GetLevelName(ENUM_SCENE eTargetScene)
	{
		string sLevelName = string.Empty;
		switch(eTargetScene)
		{
			case ENUM_SCENE.Login: sLevelName = SCENE_NAME_LOGIN; break;
			case ENUM_SCENE.Central: sLevelName = SCENE_NAME_CENTRAL; break;
			case ENUM_SCENE.Home: sLevelName = SCENE_NAME_HOME; break;
			case ENUM_SCENE.News: sLevelName = SCENE_NAME_NEWS; break;
			case ENUM_SCENE.MainStage: sLevelName = SCENE_NAME_MAIN_STAGE; break;	
			case ENUM_SCENE.DianDian: sLevelName = SCENE_NAME_DIANDIAN; break;
			case ENUM_SCENE.Aquarium: sLevelName = SCENE_NAME_AQUARIUM; break;
			case ENUM_SCENE.ICallCall: sLevelName = SCENE_NAME_ICALLCALL; break;
			case ENUM_SCENE.FastMatch: sLevelName = SCENE_NAME_FAST_MATCH; break;
			case ENUM_SCENE.SelectSong: sLevelName = SCENE_NAME_SELECT_SONG; break;
			case ENUM_SCENE.AttandanceBook: sLevelName = SCENE_NAME_ATTANDANCE_BOOK;break;
		}
		
		return sLevelName;
	}
	
	public static ENUM_SCENE GetCurrentScene()
	{
		return Instance.m_CurrentScene;
	}
	public static ENUM_SCENE GetLastSceneBeforeDisconn()
	{
		return Instance.m_LastScene;
	}
		
	/// <summary>
	/// Handlers are added with +=, so registering the same handler twice makes it run twice.
	/// </summary>
	public static void SetLeaveSceneCallback(LeaveSceneCallback callback)
	{
		Instance.LeaveSceneCallbackList += callback;
	}
	
	public static void SetChangeSceneCallback(ChangeSceneCallback callback)
	{
		Instance.ChangeSceneCallbackList += callback;
	}
	
	public static void SetDisconnectCallback(DisconnectCallback callback)
	{
		Instance.DisconnectCallbackList += callback;
	}
	
	public static void LoadComplete(ENUM_SCENE eTargetScene)
	{
		UIMgr.HideLoadingPage();
	}
	
	public static void OnConnect()
	{
		
	}
	
	public static void OnDisconnect()
	{
		if(Instance.DisconnectCallbackList != null)
		{
			Instance.DisconnectCallbackList();
		}
		
		StaticMethods.DebugLog("OnDisconnect!");
		// In DianDian and SelectSong, subscribers are only notified. Elsewhere a network test
		// starts, unless a no-network box is already showing.
		if(GetCurrentScene() != ENUM_SCENE.DianDian && GetCurrentScene() != ENUM_SCENE.SelectSong )
		{		
			if(!m_IsShowDisconnectMsg)
			{				
				Instance.OnReconnect(null);
			}
		}
	}
	
	public static void Logout()
	{
        if (Instance.DisconnectCallbackList != null)
		{
			Instance.DisconnectCallbackList();
		}
		
		StaticMethods.DebugLog("Logout! Change scene to Login!");
		if(GetCurrentScene() != ENUM_SCENE.DianDian && GetCurrentScene() != ENUM_SCENE.SelectSong )
		{
			// Recorded before the switch, so GetLastSceneBeforeDisconn reports where the player
			// was.
			Instance.m_LastScene = Instance.m_CurrentScene;
			SceneMgr.SwitchScene(ENUM_SCENE.Login);
		}
	}
	
	void OnApplicationFocus(bool focusStatus)
	{
		// Runs only when focus returns. Central checks the central connection; every other scene
		// except Login checks the game connection.
		if(focusStatus)
		{
			if(m_CurrentScene != ENUM_SCENE.Login)
			{
				if(m_CurrentScene == ENUM_SCENE.Central)
				{
					if(!Connect2CServer.Instance.CheckConnected())
					{
						OnDisconnect();
					}
				}
				else if(!Connect2GServer.Instance.CheckConnected())
				{
					OnDisconnect();
				}
			}
		}
	}
	
	public void OnReconnect(CMsgBoxData MsgData)
	{		
		CMsgBoxUI.CreateMessageBox(MessageBoxStyle.Retry, CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_NETWORK_NOT_STABLE)
			, MessageBoxType.eDisplayOnly, new MessageBoxCallback[0]);
		// Cleared here so the next failed test can show the no-network box again.
		m_IsShowDisconnectMsg = false;
		NetworkTester.StartTesting(new NetworkTestComplete(OnNetworkTestDone));
	}
	
	void OnNetworkTestDone(bool HasNetwork)
	{	
		CMsgBoxUI.CloseCurrentMessageBox();
		// With a network, the player returns to Login to reconnect from the start. Without one, a
		// single retry box appears, and its button runs OnReconnect again.
		if(HasNetwork)
		{
			Instance.m_LastScene = Instance.m_CurrentScene;
			muse.Muse.backToLobby();		
			SceneMgr.SwitchScene(ENUM_SCENE.Login);
		}
		else
		{
			if(!m_IsShowDisconnectMsg)
			{
				m_IsShowDisconnectMsg = true;
				CMsgBoxData MsgData = new CMsgBoxData(MessageBoxStyle.Retry, CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_NETWORK_NOT_AVAILABLE)
					, MessageBoxType.eNotification, new MessageBoxCallback[]{OnReconnect});		
				CMsgBoxUI.CreateMessageBox(MsgData);
				UIMgr.HideLoadingPage();
			}
		}
	}
}
