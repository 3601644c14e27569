/*
 * A server-status reply stores the central server address and port, then sends a
 * connection-transfer request. A connection-transfer reply copies the player's name, check key and
 * permission into the login connector's info and publishes it as the shared connection info. It
 * then sends a server-status request, logs out of the login server and switches to the central
 * scene.
 */
using UnityEngine;
using System.Text;

public class SceneLogin 
{

	public void OnCommand(byte command, byte[] content, short beginIdx)
	{
		StaticMethods.DebugLog("Scene Login OnCommand Cmd = "+(NSNetwork.L2C)command);
		System.Text.Encoding ascii = System.Text.Encoding.ASCII;
		switch (command)
		{
			case (byte)NSNetwork.L2C.L2C_PAYMENT_TYPE_ACK:
			{
				// Payment-type replies are accepted and otherwise ignored.
				break;
			}
			case (byte)NSNetwork.L2C.L2C_CONNECTION_TRANSFER_ACK:
			{
				NSNetwork.LOGIN_PERMISSION_DATA_BYTE pc = new NSNetwork.LOGIN_PERMISSION_DATA_BYTE();
				// Parsing starts at a fixed offset of 3 into content rather than at beginIdx,
				// which the other handlers use.
				pc.SetByte(content, 3);
				Debug.Log("!!!!!GetName = "+pc.GetName());
				Connect2LServer.Instance.loginConnector._info.SetName(pc.GetName());
				Connect2LServer.Instance.loginConnector._info.checkkey = pc.checkkey;
				Connect2LServer.Instance.loginConnector._info.permission = pc.permission;
				ConnectionDataMgr.Instance.Info = Connect2LServer.Instance.loginConnector._info;
				//set reqeust data
				C_STRUCT ReplyServerTransfer = new C_STRUCT(new C_REQUEST_DATA());

				ConnectInterface.Instance.SendData(
					(int)NSNetwork.ConnerctionType.Login,
				 (byte)NSNetwork.L2C.L2C_SERVER_STATUS_REQ,
					ReplyServerTransfer.Struct2Byte(),
					(ushort)ReplyServerTransfer.GetSize());
				 
				// The status request is handed to SendData before LogOut is called on the login
				// connector.
				Connect2LServer.Instance.loginConnector.LogOut();
				SceneMgr.SwitchScene(ENUM_SCENE.Central);
				break;
			}
			case (byte)NSNetwork.L2C.L2C_SERVER_STATUS_ACK:
			{
				C_STRUCT ReplyServerTransfer = new C_STRUCT(new C_CENTRAL_SERVER_STATUS(), content, beginIdx);
				string info_without = ascii.GetString(ReplyServerTransfer.GetBytes(
					(ushort)C_CENTRAL_SERVER_STATUS.EBUFFER.SERVER_IP_EXT));
				string info_within = ascii.GetString(ReplyServerTransfer.GetBytes(
					(ushort)C_CENTRAL_SERVER_STATUS.EBUFFER.SERVER_IP_INT));
				ushort port = (ushort)ReplyServerTransfer.GetValue(
					(ushort)C_CENTRAL_SERVER_STATUS.EVALUE.SERVER_PORT);
				//editor
				if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
				{
					// Editor runs use the internal address; all other platforms use the external
					// one.
					ConnectionDataMgr.Instance.CentralServerIP = info_within;
				}
					//iphone and android 
				else
				{
					ConnectionDataMgr.Instance.CentralServerIP = info_without;
				}
				
				ConnectionDataMgr.Instance.CentralServerPort = port;
				StaticMethods.DebugLog("CentralIP = "+ConnectionDataMgr.Instance.CentralServerIP);
				StaticMethods.DebugLog("CentralPort = "+port);
				C_STRUCT ReplyServerTransfer1 = new C_STRUCT(new C_REQUEST_DATA());
				ConnectInterface.Instance.SendData(
					(int)NSNetwork.ConnerctionType.Login,
				 (byte)NSNetwork.L2C.L2C_CONNECTION_TRANSFER_REQ,
					ReplyServerTransfer1.Struct2Byte(),
					(ushort)ReplyServerTransfer1.GetSize());
				
				break;
			}
			default:
			{
				// The error log prints the command by its enum name, the debug log as its raw
				// number.
				Debug.LogError("登入收到未處理的封包 cmd " + ((NSNetwork.L2C)command).ToString());
				StaticMethods.DebugLog("登入收到未處理的封包 cmd " + command);
				break;
			}
		}
	}


}
