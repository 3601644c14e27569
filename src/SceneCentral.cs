/*
 * Handles central-server packets during login by matching each command byte against the
 * central-to-client enum and answering in place. A player-data reply triggers a derive-list
 * request. Lobby info yields the game server address and port, which are stored in the connection
 * data before an enter-game request carrying the login info is sent. A transfer reply is
 * acknowledged, then the central connector logs out and the Home scene is loaded. Create-player
 * notifications and failed creation results start role creation again.
 */
using UnityEngine;
public class SceneCentral
{
	public void OnCommand(byte command, byte[] content, short beginIdx)
	{
        
		StaticMethods.DebugLog("Scene Central OnCommand Cmd = "+(NSNetwork.CEN2C)command);
		System.Text.Encoding ascii = System.Text.Encoding.ASCII;
		switch (command)
		{
			case (byte)NSNetwork.CEN2C.CEN2C_PLAYER_DATA_ACK:
			{
				//set reqeust data
				C_STRUCT ReplyServerTransfer = new C_STRUCT(new C_REQUEST_DATA());
				// Only the protocol command field is set here; every other field of the request
				// struct is left as constructed.
				ReplyServerTransfer.SetValue((ushort)C_REQUEST_DATA.EVALUE.PROTOCOL_CMD, (sbyte)NSNetwork.RequestCommand.REQUEST_AUTO_DERIVE_LIST);//cmd 6

				ConnectInterface.Instance.SendData(
					(int)NSNetwork.ConnerctionType.Central,
				 (byte)NSNetwork.G2S.G2S_REQUEST_DERIVE_LIST_AUTO,//12
					ReplyServerTransfer.Struct2Byte(),
					(ushort)ReplyServerTransfer.GetSize());
				break;
			}
			case (byte)NSNetwork.CEN2C.CEN2C_LOBBY_INFO_ACK:
			{
				//Read struct											//set info 
				C_STRUCT ReplyServerTransfer = new C_STRUCT(new C_GAME_SERVER_INFO(), content, beginIdx);
				// Both the external and internal address strings are decoded as ASCII. Which one
				// is stored depends on whether the client runs inside the Windows or macOS editor.
				string info_without = ascii.GetString(ReplyServerTransfer.GetBytes(
						(ushort)C_GAME_SERVER_INFO.EBUFFER.GAME_IP_EXTERNAL));
				string info_within = ascii.GetString(ReplyServerTransfer.GetBytes(
						(ushort)C_GAME_SERVER_INFO.EBUFFER.GAME_IP_INTERNAL));

				ushort port = (ushort)ReplyServerTransfer.GetValue(
					(ushort)C_GAME_SERVER_INFO.EVALUE.GAME_PORT);
				//editor
				if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
				{
					ConnectionDataMgr.Instance.GameServerIP = info_within;
				}
					//iphone and android 
				else
				{
					ConnectionDataMgr.Instance.GameServerIP = info_without;
				}
				
				ConnectionDataMgr.Instance.GameServerPort = port;
				StaticMethods.DebugLog("GameIP = "+ConnectionDataMgr.Instance.GameServerIP);
				StaticMethods.DebugLog("GamePort = "+port);
				//set login info
				ConnectInterface.Instance.SendData(
					(int)NSNetwork.ConnerctionType.Central,
					 (byte)NSNetwork.G2S.G2S_ENTER_GAME,             
					ConnectionDataMgr.Instance.Info.GetBytes(),
					(ushort)ConnectionDataMgr.Instance.Info.GetSize());


				break;
			}
			case (byte)NSNetwork.CEN2C.CEN2C_TRANSFER_ACK:
			{
				//set reqeust data


				C_STRUCT ReplyServerTransfer = new C_STRUCT(new C_REQUEST_DATA());

				// The acknowledgement is handed to SendData before LogOut is called on the central
				// connector and the scene switches to Home.
				ConnectInterface.Instance.SendData(
					(int)NSNetwork.ConnerctionType.Central,
					(byte)NSNetwork.G2C.G2C_TRANSFER_ACK,//17
					ReplyServerTransfer.Struct2Byte(),
					(ushort)ReplyServerTransfer.GetSize());

				Connect2CServer.Instance.centralConnector.LogOut();
				SceneMgr.SwitchScene(ENUM_SCENE.Home);
				break;
			}
			case (byte)NSNetwork.CEN2C.CEN2C_CREATE_PLAYER_NOTIFY:
			{
				CentralPacketMgr.StartCreateRole();
				break;
			}
			case (byte)NSNetwork.CEN2C.CEN2C_CREARE_PLAYER_ACK:
			{
				C_STRUCT Reply_CreateRole_result = (new C_STRUCT(new CREAT_PLAYER_REQ(), content, beginIdx));
				byte result = (byte)Reply_CreateRole_result.GetValue((ushort)CREAT_PLAYER_REQ.EVALUE.FINISH);
				// FINISH_OK only logs. A duplicate-name result or any other value shows a
				// notification and calls StartCreateRole again, so the player can retry creating
				// the role.
				switch (result)
				{
					case NSNetwork.CEN2C_CREATE_PLAYER_FINISH.FINISH_OK:
					{
						Debug.Log("CreatePlayer OK");
						
						break;
					}
					case NSNetwork.CEN2C_CREATE_PLAYER_FINISH.FINISH_UPLOAD_ERROR:
					{
						Debug.Log("CreatePlayer Name Error");
						CMsgBoxUI.CreateMessageBox(CStringMgr.Instance.GetString(ENUM_STRING.CREATE_ROLE_FAIL_DUPLICATE_NAME),
							MessageBoxType.eNotification);
						CentralPacketMgr.StartCreateRole();
						break;
					}
					default:
					{
						Debug.Log("CreatePlayer Error , try again");
                        CMsgBoxUI.CreateMessageBox(CStringMgr.Instance.GetString(ENUM_STRING.CREATE_ROLE_FAIL_UNKNOWN),
							MessageBoxType.eNotification);
						CentralPacketMgr.StartCreateRole();
						break;
					}
				}
				break;
			}
			
			default:
			{
				// Unknown commands are written both to Unity's error log and through
				// StaticMethods.DebugLog; nothing is sent back to the server.
				Debug.LogError("登入收到未處理的封包 cmd = " + ((NSNetwork.CEN2C)command).ToString());
				StaticMethods.DebugLog("登入收到未處理的封包 cmd " + ((NSNetwork.CEN2C)command).ToString());
				break;
			}
		}

	}
}
