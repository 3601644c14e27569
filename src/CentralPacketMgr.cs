/*
 * Keeps one live instance through a static flag, opens the role-creation UI under the scene object
 * named Panel, and packs a nickname, sex and platform byte into a P_PlayerCreatData struct that is
 * sent as one packet.
 */
using UnityEngine;

public class CentralPacketMgr : MonoBehaviour {

	void Awake()
	{
		// Any later copy destroys its whole GameObject, so only the first instance to wake
		// survives.
		if(IsCreate)
		{
			Destroy(this.gameObject);
			return;
		}
		IsCreate = true;
	}

	private static bool IsCreate = false;	
	public static void StartCreateRole(){
		UIMgr.HideLoadingPage ();
		GameObject createRole = Instantiate (Resources.Load ("Prefabs/ManPage/UI_CreateRole")) as GameObject;
		createRole.transform.parent = GameObject.Find ("Panel").transform;
		createRole.transform.localScale = new Vector3 (1, 1, 1);
		createRole.transform.localPosition = new Vector3 (0, 0, -500);
	}

	public static void SendCreateRoleData(string Nickname , byte Sex)
	{
		byte [] tmp = SAPI.String2Bytes(Nickname);
		C_STRUCT data = new C_STRUCT(new P_PlayerCreatData());
		data.SetValue((ushort)P_PlayerCreatData.Data.Nickname , tmp);
		data.SetValue((ushort)P_PlayerCreatData.Data.Sex , Sex);
		byte Platform = (byte)Application.platform;
		data.SetValue((ushort)P_PlayerCreatData.Data.Device , Platform);
		ConnectInterface.Instance.SendData((int)SocialSmallCMD.SOCIAL_MOBILE_ATTENDANCEBOOK_CHECKIN_PLAYERNAME_REQ, (int)SocialCMD.PKT_SC, data.Struct2Byte(), (ushort)data.GetSize());
	}
}
