using UnityEngine;

/// <summary>
/// The create-role screen (Prefabs/ManPage/UI_CreateRole, opened by CentralPacketMgr.StartCreateRole):
/// the nickname typed in NicknameInput goes to the central server with the sex of the button pressed,
/// and the screen closes. A refusal opens a new one.
/// </summary>
public class CCreateRoleUI : MonoBehaviour
{
	public UIInput NicknameInput;

	void OnBoy()
	{
		CreateRole((byte)NSNetwork.NetworkConst.eGENDER.eG_Boy);
	}

	void OnGirl()
	{
		CreateRole((byte)NSNetwork.NetworkConst.eGENDER.eG_Girl);
	}

	void CreateRole(byte sex)
	{
		string nickname = NicknameInput.text;
		if (nickname.Length == 0)
		{
			return;
		}
		CentralPacketMgr.SendCreateRoleData(nickname, sex);
		Destroy(gameObject);
	}
}
