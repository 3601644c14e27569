using UnityEngine;
using static Libs;
using System.Text;

public class LoginConnector : NSNetwork.Transmitter
{

	public bool IsOnReady;

	// 初始化 連線client端 包含連線參數
	public override void HostInitialize()
	{
		// Login does not retry on a failed connect; the central and game connectors do, every 2000
		// ms.
		IsReconnectWhenFailConnet = false;
		// The interval is assumed to be in milliseconds, giving 20 seconds here.
		SetReconnectInterval(20000);
	}

	// 由LoginMgr來設定
	public void SetLoginInfo(string szName, string szPassWord)
	{
		_info.SetNamePassWord(szName, szPassWord);
	}

	/// <summary>
	/// Callback for the refusal message box: leaves for the lobby and starts the login flow again
	/// (the platform sign-in). In the editor the login screen is the lobby: StartLogin would resend
	/// the refused account and password, so the user logs in again from the screen.
	/// </summary>
	public void ReturnToLobby(CMsgBoxData MsgData)
	{
		muse.Muse.backToLobby();
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
			LoginMgr.StartLogin();
	}

	/// <summary>
	/// Turns each refusal type into a localized message and shows it in one notification box. An
	/// unlisted type leaves the message empty, but the box still appears and still returns to the
	/// lobby on close.
	/// </summary>
	public override void OnAccessDenied(PERMISSION_TYPE type)
	{
		StaticMethods.DebugLog("伺服器狀態:"+type);
		string szMsg = string.Empty;
		switch(type)
		{
		case PERMISSION_TYPE.PERMISSION_TYPE_UNKNOWN_USER:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_UNKNOWN_USER);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_DUPLICATE:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_DUPLICATE);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_INVALID_ACCOUNT:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_INVALID_ACCOUNT);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_ACCESS_DENIED:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_ACCESS_DENIED);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_CONNECTION_FAILED:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_CONNECTION_FAILED);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_CREDIT_UNSUCCESS:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_CREDIT_UNSUCCESS);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_USER_FULL:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_USER_FULL);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_VERSION_FAILED:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_VERSION_FAILED);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_ACCOUNT_DISABLE:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_ACCOUNT_DISABLE);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_NOT_SOBER:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_NOT_SOBER);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_UNDEFINED:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_UNDEFINED);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_NOT_READY:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_NOT_READY);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_LOGIN_DENIED:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_LOGIN_DENIED);
			}
			break;

		case PERMISSION_TYPE.PERMISSION_TYPE_SERVER_CLOSE:
			{
				szMsg = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_SERVER_CLOSE);
			}
			break;

		default:
			break;
		}

		// The box is created before the loading page is hidden, so a refusal never leaves the
		// player on a blank loading screen.
		CMsgBoxData MsgData = new CMsgBoxData(MessageBoxStyle.Common, szMsg,
					MessageBoxType.eNotification, new MessageBoxCallback(ReturnToLobby));
		CMsgBoxUI.CreateMessageBox(MsgData);

		UIMgr.HideLoadingPage();

		StaticMethods.DebugLog(szMsg);
	}

	// 連線到 Server 時的 Callback
	public override void OnConnect()
	{

	}

	// about protocol ...
	// 在 DalverexPermission::OnServerAuth 後被呼叫
	public override void LoginInformation()
	{
		// 登入到Server需要的 checkKey ，如果 checkKey == 0 ，Server就會自動判斷
		_info.checkkey = 0;

		// 登入之後Server會給一個ClientID，代表這個Client端，
		// 如果 client_id == 0 ，server端就會給client一個client_id。
		_info.client_id = 1;

		// Resets the lobby selection at each login, before any lobby data arrives.
		ConnectionDataMgr.Instance.MyLobby = 0;
	}

	// 收到訊息以後的 Callback，輸入封包ID 與 封包 Data，若回傳True則繼續解封包，false則不在解封包，server端與client端將不做互動
	// 小於等於 100的是default的command，不可以使用
	public override bool OnCommand(byte command, byte[] content, ushort getSize)
	{
		// 觸發command
		ConnectInterface.Instance.OnCommand(_Transmitter_Index_.LOGIN_INDEX, command, content, getSize);
		// Always true, so parsing continues for every command; all routing happens in
		// ConnectInterface under LOGIN_INDEX.
		return true;
	}

	// 斷線時會呼叫
	public override void OnDisconnect()
	{
		ConnectInterface.Instance.OnDisconnect(_Transmitter_Index_.LOGIN_INDEX);
	}

	// 在 OnServerAuth 後被呼叫
	public override bool IsSendReadyToRemote()
	{
		return true;
	}

	// 在 OnServerAuth 後被呼叫
	public override bool CheckReadyCondition()
	{
		return true;
	}

	// ready之後OnReady會在CheckReadyCondition_回傳True的時候被呼叫
	public override void OnReady()
	{
		IsOnReady = true;
	}

	/// <summary>
	/// Sends through the base transmitter. On failure it logs out, drops this connection and then
	/// reports a disconnect.
	/// </summary>
	public override DalverexStatus SendData(byte command, byte[] data_, ushort uslength)
	{
		DalverexStatus result = base.SendData(command, data_, uslength);

		switch(result)
		{
		case DalverexStatus.DALVEREX_FAILED:
		{
			LogOut();
			Disconnect();

			// The disconnect is reported under LOGIN_INDEX, so login-side
			// disconnect handling runs when a login send fails.
			ConnectInterface.Instance.OnDisconnect(_Transmitter_Index_.LOGIN_INDEX);
		}
			break;
		default:
			break;
		}

		return result;
	}
}
