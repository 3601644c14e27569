/*
 * Runs login from the first call up to the login-server connection. In the editor, StartLogin
 * loads files and then logs in with the account set by SetLoginInfo. On devices it initializes
 * muse once and runs the platform login; on success it loads files and decodes the account and
 * password from the session key. File loading is a callback chain (bundle info, then server info,
 * then every preload bundle), after which the stored completion delegate runs. Both paths choose a
 * login address, check maintenance and version, and connect with channel 0 as the only command
 * handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LoginMgr : MonoBehaviour 
{
	private static string INTERNAL_PC_IP = "192.168.44.159";
	private static string INTERNAL_MOBILE_IP = "10.51.1.5";
	private static string INTERNAL_WEB_IP = "203.0.113.11";
	
	private static string m_sAccount = string.Empty;
	private static string m_sPasswd = string.Empty;
	private static string m_sLoginIP = string.Empty;
	private static int m_iLoginPort;
	
	private static bool m_bMuseInit = false;
	
	private SceneLogin _oSceneLogin;
	
	// only in mobile
	private string m_strRecMsg;
	private bool m_bTokenSent = false;	
	
	private LoadFileComplete m_delegateLoadComplete;
	private List<string> m_PreloadBundleList = new List<string>();
	private int m_iLoadCounter = 0;
	
	private static LoginMgr _Instance;	
	/// <summary>
	/// Created on first access as a new persistent GameObject, so LoginMgr needs no placement in a
	/// scene.
	/// </summary>
	public static LoginMgr Instance		
	{
		get 
		{
			if(_Instance == null)
			{
				StaticMethods.DebugLog("init LoginMgr");

				GameObject Service = new GameObject("LoginMgr");
				GameObject.DontDestroyOnLoad(Service);
				_Instance = Service.AddComponent<LoginMgr>();
			}			
			return _Instance;
		}
	}
	
	public static void SetLoginInfo(string sAccount, string sPassWD)
	{
		m_sAccount = sAccount;
		m_sPasswd = sPassWD;
	}
	
	public static void StartLogin()
	{
		Instance.startLogin_();
	}
	
	private void startLogin_()
	{
		UIMgr.ShowLoadingPage();
		
		// Editor runs skip the muse platform login and use the static account and password.
		if( Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor )
		{
			LoadNessesaryFile( new LoadFileComplete( DoLogin ) );
		}
		else
		{
			Debug.Log(Application.persistentDataPath);

			// m_bMuseInit is static, so initialize and attachMenubar run once per process, even
			// across repeated logins.
			if(!m_bMuseInit)
			{
				muse.Muse.initialize();
				muse.Muse.attachMenubar();	
				m_bMuseInit = true;

                StaticMethods.DebugLog("Muse init");
			}

            muse.Muse.doLogin(delegate(muse.CancelableResult status, string error) {
                switch( status )
                {
                case muse.CancelableResult.SUCCESS:
                    // On success, file loading is handed to the main thread through
                    // runOnMainThread.
                    muse.Muse.runOnMainThread(delegate() {
                        StaticMethods.DebugLog("Login success");
                        LoadNessesaryFile(new LoadFileComplete( MPDoLogin ));
                    });
                    break;
                case muse.CancelableResult.ERROR:
                    StaticMethods.DebugLog("Login error, msg = " + error);
					// Error and cancel both show the same retry box, whose button leads to
					// OnRetryLogin.
					CMsgBoxData MsgData = new CMsgBoxData(MessageBoxStyle.Retry, CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_NETWORK_NOT_AVAILABLE)
						, MessageBoxType.eNotification, new MessageBoxCallback[]{OnRetryLogin});
					CMsgBoxUI.CreateMessageBox(MsgData);		
					UIMgr.HideLoadingPage();
                    break;
                case muse.CancelableResult.CANCELED:
                    StaticMethods.DebugLog("Login canceled");
					CMsgBoxUI.CreateMessageBox(new CMsgBoxData(MessageBoxStyle.Retry, CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_NETWORK_NOT_AVAILABLE)
						, MessageBoxType.eNotification, new MessageBoxCallback[]{OnRetryLogin}));
					UIMgr.HideLoadingPage();
                    break;
                }
            });
            StaticMethods.DebugLog("Muse dologin complete");
		}
	}

	public void ReadytoLogin()
	{		
		// ServerInfoCsv must already be loaded; the file-loading chain loads it before DoLogin or
		// MPDoLogin can reach this point.
		if(ServerStatusCheck() == false)
		{
			// maintain or new version => return
			return;
		}

		_oSceneLogin = new SceneLogin();

		// Clearing all delegates drops handlers left from earlier sessions, so at login only
		// channel 0 has a command handler.
		ConnectInterface.Instance.ClearAllDelegate();
		ConnectInterface.Instance.RegisterOnCmd(0, _oSceneLogin.OnCommand);	
			
		Connect2LServer.Instance.Init(m_sLoginIP, m_iLoginPort, m_sAccount, m_sPasswd);
		StaticMethods.DebugLog("LoginIP = " + m_sLoginIP + ":" + m_iLoginPort);
		Connect2LServer.Instance.Connect2LoginServer();
	}
	
	public bool ServerStatusCheck()
	{
		Debug.Log("ServerStatusCheck!");
		// Maintenance is checked first, so a client that needs an update during maintenance sees
		// only the maintenance box.
		if( ServerInfoCsv.CheckMaintain() )
		{
			Debug.Log("In Maintain!");
			UIMgr.HideLoadingPage();
			CMsgBoxUI.CreateMessageBox(CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_SERVER_CLOSE, 
				ServerInfoCsv.m_dtMaintainStart.ToString("t"), ServerInfoCsv.m_dtMaintainEnd.ToString("t"))
				, MessageBoxType.eNotification, new MessageBoxCallback[]{OnCheckMaintainMsg});
			return false; 
		}
		else if( ServerInfoCsv.CheckVersion() == ENUM_VERSION_CHECK.eNeedToUpdate )
		{
			Debug.Log("Need to Update app version!");
			UIMgr.HideLoadingPage();
			CMsgBoxUI.CreateMessageBox(CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_VERSION_FAILED)
				, MessageBoxType.eNotification, new MessageBoxCallback[]{OnUpdateVersionMsg});
			return false;
		}
		return true; 
	}
	
	public void OnRetryLogin(CMsgBoxData MsgData)
	{		
		CMsgBoxUI.CreateMessageBox(MessageBoxStyle.Retry, CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_NETWORK_NOT_STABLE)
			, MessageBoxType.eDisplayOnly, new MessageBoxCallback[0]);
		
		NetworkTester.StartTesting(new NetworkTestComplete(OnNetworkTestDone));
	}
	
	/// <summary>
	/// The test result is ignored, and the full login, including file loading, always starts again.
	/// </summary>
	public void OnNetworkTestDone(bool HasNetwork)
	{	
		CMsgBoxUI.CloseCurrentMessageBox();
		StartLogin();
	}
	
	public void OnCheckMaintainMsg(CMsgBoxData MsgData)
	{
		// Closing the maintenance box restarts login, which reloads the files and checks server
		// status again.
		muse.Muse.backToLobby();
		StartLogin();
	}	
	
	public void OnUpdateVersionMsg(CMsgBoxData MsgData)
	{
		Application.OpenURL("market://details?id=com.example.musicgame");
		Application.Quit();
		System.Diagnostics.Process.GetCurrentProcess().Kill();
	}
	
	/// <summary>
	/// Any iGroupNo other than 1 selects the second group's address. A network version other than 1
	/// switches to the extra addresses; for example, group 3 with version 1 gives the second
	/// group's normal address. A test-server setting of 1 or 2 then overrides that choice, and
	/// AddressSetting.ThisMachine overrides everything with loopback.
	/// </summary>
	void GetLoginIP(int iGroupNo = 1)
	{
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			m_sLoginIP = INTERNAL_PC_IP;
		}
		else
		{	
			if(ServerInfoCsv.m_uiNetworkVersion != 1)
			{
				if(iGroupNo == 1)
				{
					m_sLoginIP = ServerInfoCsv.m_sExtraG1LoginIP;
				}
				else
				{
					m_sLoginIP = ServerInfoCsv.m_sExtraG2LoginIP;
				}
			}
			else if(iGroupNo == 1)
			{
				m_sLoginIP = ServerInfoCsv.m_sG1LoginIP;
			}
			else		
			{
				m_sLoginIP = ServerInfoCsv.m_sG2LoginIP;
			}
				
			int iTestType = WedoConfig.GetTestServer();
			switch(iTestType)
			{
				case 1:
				{
					m_sLoginIP = INTERNAL_MOBILE_IP;
					break;
				}
				case 2:
				{
					m_sLoginIP = INTERNAL_WEB_IP;
					break;
				}	
			}
		}
		if(AddressSetting.ThisMachine)
		{
			m_sLoginIP = "127.0.0.1";
		}
	}
	
	void DoLogin()
	{	
		m_sLoginIP = string.Empty;
		// The editor path and the device path both use port 2594.
		m_iLoginPort = 2594;
		// An empty password falls back to the account name.
		if(m_sPasswd.Length == 0)
		{
			m_sPasswd = m_sAccount;
		}
		
		GetLoginIP(1);
		ReadytoLogin();
	}
	
	void MPDoLogin()
	{	
		m_strRecMsg = muse.Muse.getSessionKey();
		string sAccount = string.Empty;
		string sPwd = string.Empty;
		
		WebLoginCodeToMACode(m_strRecMsg, ref sAccount, ref sPwd);
		Debug.Log("username = " + sAccount);

		JSONObject obj = new JSONObject(muse.Muse.getLoginExtraInfo());
		// The login extra info must be JSON with an "sn" field that holds a numeric string;
		// otherwise int.Parse throws.
		string sServerNumber = obj.GetField("sn").str;
		int iServerNumber = int.Parse(sServerNumber);
		
		GetLoginIP(iServerNumber);
		m_iLoginPort = 2594;
		m_sAccount = sAccount;
		m_sPasswd = sPwd;
		
		ReadytoLogin();				
	}

	/// <summary>
	/// Reads the key as hex. The first two characters choose a domain type. Then 32 pairs, starting
	/// at index 2, each become one character, high digit first. The first 17 characters form the
	/// account and the last 15 the password. For example, the pair '4','1' gives t=4 and n=1, so
	/// (4&lt;&lt;4)|1 = 65, which is 'A'. The key needs at least 66 characters, or the indexing
	/// throws.
	/// </summary>
	void WebLoginCodeToMACode(string strWebLoginCode, ref string strUserName, ref string strPassword)
	{
		bool isGameTower = false;
		strUserName = string.Empty;
		strPassword = string.Empty;
		WebDomainType Domain = WebDomainType.UNDEFINED;
		
		Domain = GetWebDomainType(strWebLoginCode.Substring(0, 2));
		if(isGameTower && Domain == WebDomainType.GAMETOWER)
		{
			Domain = WebDomainType.GAMETOWER_WEB;
		}				  		                    
		uint c = Convert.ToUInt32('0');
		uint d = Convert.ToUInt32('9');
		uint e = Convert.ToUInt32('A');
		uint g = Convert.ToUInt32('F');
		
		uint t;
		uint n;
		string acc = string.Empty;
		string passw = string.Empty;
		
		uint iLength = 32;
		int k = 2;
		
		for(int j = 0; j < iLength; j++, k+=2)
		{
			t = Convert.ToUInt32(strWebLoginCode[k]);
			
			if(t >= c && t <= d)  
			{	
				t = t - c;
			}																		                       
			else if(t >= e && t <= g)
			{                              		       
			    // Subtracting 'A' minus 10 maps 'A' to 10 and 'F' to 15.
			    uint l = e - 10;
		   		t = t - l;
			}
			n = Convert.ToUInt32(strWebLoginCode[k+1]);
			if(n >= c && n <= d)
			{
				n = n -c;
			}
			else if(n >= e && n <= g)
			{
				 uint l2 = e - 10;
				 n = n - l2;
			}
			// Pair indexes 0 through 16 go to the account, and 17 through 31 go to the password.
			if(j < 17)
			{
				acc += Convert.ToChar(((t << 4 | n)));
			}			                               
			else
			{                               
		  		passw = passw  + Convert.ToChar(((t << 4 | n)));
			}
		}
		
		strUserName = acc;			   
		strPassword = passw;
	}
	
	/// <summary>
	/// Matches the two-character prefix without regard to case. Codes that are not listed, such as
	/// "04" or "07", return UNDEFINED.
	/// </summary>
	public WebDomainType GetWebDomainType(string strCode)
	{
		WebDomainType enumReturn = WebDomainType.UNDEFINED;
		switch (strCode.ToLower())
		{
			case "01":
			case "gt":
			{
				enumReturn = WebDomainType.GAMETOWER;
				break;
			}
			case "02":
			{
				enumReturn = WebDomainType.HINET;
				break;
			}
			case "03":
			{
				enumReturn = WebDomainType.PCHOME;
				break;
			}
			case "05":	
			{
				enumReturn = WebDomainType.HK_NOW;
				break;
			}
			case "06":
			{
				enumReturn = WebDomainType.SEEDNET;
				break;
			}
			case "08":
			{
				enumReturn = WebDomainType.GAMEBASE;
				break;
			}
			case "09":
			case "fb":
			{
				enumReturn = WebDomainType.FACEBOOK;
				break;
			}
			case "10":
			case "ya":
			{	
				enumReturn = WebDomainType.YAHOO;
				break;
			}
			case "11":
			{
				enumReturn = WebDomainType.GAMER;
				break;
			}
			case "12":
			{
				enumReturn = WebDomainType.I_GAMER;
				break;
			}
			case "13":
			{
				enumReturn = WebDomainType.MORE_GAME;
				break;
			}
			case "14":
			{
				enumReturn = WebDomainType.PCHOME_GAME;
				break;
			}
			case "15":
			{
				enumReturn = WebDomainType.MSN;
				break;
			}
			case "16":
			case "bf":
			{
				enumReturn = WebDomainType.BEANFUN;
				break;
			}
			case "17":
			case "nw":
			{
				enumReturn = WebDomainType.NEW_WORLD_IMEDIA;
				break;
			}
			case "18":
			case "ot":
			{
				enumReturn = WebDomainType.IN_GAME_113;
				break;
			}
			case "19":
			case "fu":
			{
				enumReturn = WebDomainType.WAYI;
				break;
			}
			case "20":
			case "qq":
			{
				enumReturn = WebDomainType.QQ;
				break;
			}
		}
		return enumReturn;
	}
	
	void LoadNessesaryFile(LoadFileComplete LoadCompleteCB)
	{		
		UIMgr.ShowLoadingPage();
		UIMgr.SetLoadingProgress(0.1f);
		// The delegate is stored in a field because it runs only at the end of the asynchronous
		// chain, in ReadyToGo.
		m_delegateLoadComplete = LoadCompleteCB;
		
		// Reset before each load, so a retried login counts progress from zero.
		m_PreloadBundleList.Clear();
		m_iLoadCounter = 0;
		CResourceMgr.Instance.LoadAsset(BundleInfoCsv.BUNDLE_NAME, LoadBundleInfoDone, false, true);		
	}
	
	void LoadBundleInfoDone(ResourcePack res)
	{
		Debug.Log("Load BundleInfo comlete");
		UIMgr.SetLoadingProgress(0.2f);
		
		BundleInfoCsv BundleinfoCsv = new BundleInfoCsv();
		BundleinfoCsv.LoadCsv( res.GetText(BundleInfoCsv.BUNDLE_NAME) );
		CResourceMgr.Instance.SetBundleInfo(BundleinfoCsv);
		m_PreloadBundleList = BundleinfoCsv.GetPreloadBundleList();
		// The bundle-info bundle is taken out of the list because it is already loaded; left in,
		// it would be requested again and counted toward progress.
		m_PreloadBundleList.Remove(BundleInfoCsv.BUNDLE_NAME);
		
		LoadServerInfoCsv();
	}
	
	void LoadServerInfoCsv()
	{
		CResourceMgr.Instance.LoadAsset(ServerInfoCsv.BUNDLE_NAME, LoadServerInfoCsvDone, false, true);
	}
	
	void LoadServerInfoCsvDone(ResourcePack res)
	{
		ServerInfoCsv ServerinfoCsv = new ServerInfoCsv();
		ServerinfoCsv.LoadCsv( res.GetText(ServerInfoCsv.BUNDLE_NAME) );
		// ServerStatusCheck and GetLoginIP later read ServerInfoCsv's static members, so this load
		// has to finish before either runs.
		Debug.Log( ServerInfoCsv.CheckVersion() );
		
		DLPreloadbundle();
	}
	
	void DLPreloadbundle()
	{
		Debug.Log("Start DLPreloadbundle");
		// All preload requests start at once. Their completions arrive through DLPreloadbundleDone
		// in any order.
		foreach(string str in m_PreloadBundleList)
		{
			CResourceMgr.Instance.LoadAsset(str, DLPreloadbundleDone);
		}
	}	
	
	void DLPreloadbundleDone(ResourcePack res)
	{
		// Only DL_DONE results raise the counter. Other statuses still reach the completion check
		// but add nothing.
		if( res.DLStatus == DL_STATUS.DL_DONE )
		{
			m_iLoadCounter ++;

			// The preloads fill progress from 0.2 to 1.0. With 4 bundles, the second one finished
			// gives 0.2 + 2/4 × 0.8 = 0.6.
			float fProgress = 0.2f + ((float)m_iLoadCounter/(float)m_PreloadBundleList.Count*0.8f);
			UIMgr.SetLoadingProgress(fProgress);
		}
		
		// Reached once every preload bundle has counted as done.
		if(m_iLoadCounter >= m_PreloadBundleList.Count)
		{
			Debug.Log("Load Complete");
			ReadyToGo();
		}
	}
	
	void ReadyToGo()
	{
		if( Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor )     // PC 那關掉LoadingPage
		{                                  
			UIMgr.HideLoadingPage();
		}
		// On devices the loading page stays up into the login connection. ServerStatusCheck hides
		// it when a check fails.
		m_delegateLoadComplete();
	}
}
