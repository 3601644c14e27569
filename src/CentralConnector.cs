/*
 * Client link to the central server. It reconnects after a failed connect at an interval of 2000,
 * and it passes every received command and every disconnect to ConnectInterface tagged
 * CENTRAL_INDEX. Both readiness checks return true unconditionally, so IsOnReady turns true once
 * the base transmitter reaches OnReady.
 */
using UnityEngine;
using static Libs;

public class CentralConnector : NSNetwork.Transmitter
{
	/// <summary>
	/// Set only in OnReady and never cleared in this class, so callers can poll it.
	/// </summary>
	public bool IsOnReady;

	// 初始化 連線client端 包含連線參數
	public override void HostInitialize()
	{
		IsReconnectWhenFailConnet = true;
		SetReconnectInterval(2000);
	}

	// 由LoginMgr來設定
	public void SetLoginInfo(string szName, string szPassWord)
	{
		_info.SetNamePassWord(szName, szPassWord);
	}

	public override void OnAccessDenied(PERMISSION_TYPE type)
	{
	}

	// 連線到 Server 時的 Callback
	public override void OnConnect()
	{
	}

	// about protocol ...
	// 在 DalverexPermission::OnServerAuth 後被呼叫
	public override void LoginInformation()
	{
	}

	// 收到訊息以後的 Callback，輸入封包ID 與 封包 Data，若回傳True則繼續解封包，false則不在解封包，server端與client端將不做互動
	// 小於等於 100的是default的command，不可以使用
	public override bool OnCommand(byte command, byte[] content, ushort getSize)
	{
		// 觸發command
		ConnectInterface.Instance.OnCommand(_Transmitter_Index_.CENTRAL_INDEX, command, content, getSize);
		return true;
	}

	// 斷線時會呼叫
	public override void OnDisconnect()
	{
		Debug.Log("Central OnDisconnect!!!!!!!!!");
		ConnectInterface.Instance.OnDisconnect(_Transmitter_Index_.CENTRAL_INDEX);
	}

	// 在 OnServerAuth 後被呼叫
	public override bool IsSendReadyToRemote()
	{
		StaticMethods.DebugLog("IsSendReadyToRemote!!!!!!!!!");
		return true;
	}

	// 在 OnServerAuth 後被呼叫
	public override bool CheckReadyCondition()
	{
		StaticMethods.DebugLog("CheckReadyCondition!!!!!!!!!");
		return true;
	}

	// ready之後OnReady會在CheckReadyCondition_回傳True的時候被呼叫
	public override void OnReady()
	{
		IsOnReady = true;
	}

	public override DalverexStatus SendData(byte command, byte[] data_, ushort uslength)
	{
		// A failed send ends the session on the client side: it logs out and disconnects before
		// telling ConnectInterface. The base result is still returned to the caller.
		DalverexStatus result = base.SendData(command, data_, uslength);

		switch(result)
		{
		case DalverexStatus.DALVEREX_FAILED:
		{
			LogOut();
			Disconnect();

			// The loss is reported under CENTRAL_INDEX.
			ConnectInterface.Instance.OnDisconnect(_Transmitter_Index_.CENTRAL_INDEX);
		}
			break;
		default:
			break;
		}

		return result;
	}
}
