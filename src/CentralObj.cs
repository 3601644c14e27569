/*
 * Connects the Central scene to the central server. Start takes over the muse logout and callback
 * listeners, sends channel 1 commands to a new SceneCentral and disconnects to SceneMgr, then sets
 * up and opens the central-server connection from ConnectionDataMgr data. If focus returns while
 * the connection is down, the player goes back to Login. Both platform listeners do nothing unless
 * SceneMgr reports the Central scene.
 */
using UnityEngine;

public class CentralObj : MonoBehaviour 
{
	public CentralObj()
	{}
	
	private SceneCentral _oSceneCentral;
	
	void Start () 
	{
		muse.Muse.setOnLogoutListener(onPlatformLogoutListener);
		muse.Muse.setOnCallbackListener(onPlatformCallbackListener);

		_oSceneCentral = new SceneCentral();
		// Channel 1 is the central-server slot. GameObj registers on 2, and LoginMgr registers on
		// 0.
		ConnectInterface.Instance.RegisterOnCmd(1, _oSceneCentral.OnCommand);
		ConnectInterface.Instance.RegisterOnDisconnect(1, SceneMgr.OnDisconnect);
		
		Connect2CServer.Instance.Init(ConnectionDataMgr.Instance.CentralServerIP, 
			ConnectionDataMgr.Instance.CentralServerPort, ConnectionDataMgr.Instance.Info);
		Connect2CServer.Instance.Connect2CentralServer();
	}
	
	void Update () 
	{
	}
	
	void OnApplicationFocus(bool focusStatus)
	{
		if(focusStatus)
		{
			if(!Connect2CServer.Instance.CheckConnected())
			{
				SceneMgr.SwitchScene(ENUM_SCENE.Login);
			}
		}
	}

	public void onPlatformLogoutListener()
	{
		// The scene check and the logout run through runOnMainThread, so they read SceneMgr state
		// on the main thread.
		muse.Muse.runOnMainThread(delegate()
        {
			if(SceneMgr.GetCurrentScene() == ENUM_SCENE.Central)
			{		
				Connect2CServer.Instance.LogOut();	
				StaticMethods.DebugLog("Central onPlatformLogoutListener");
				SceneMgr.Logout();
			}
		});
	}
	
	public void onPlatformCallbackListener(string name, string param)
	{
		if(SceneMgr.GetCurrentScene() == ENUM_SCENE.Central)
		{
			if(name == "AccountQualityChanged")
			{
				// The completion delegate ignores both status and error.
				muse.Muse.doLogout(delegate(muse.SimpleResult status, string error) {
					return;
				});
			}	
		}
	}
}
