/// <summary>
/// Server type byte of the central server's login (the login server's is 0x12).
/// </summary>
public enum PROTOCOL_CENTER_TYPE
{
	ID = 0x13,
}

/// <summary>
/// Server type byte of the game server's login.
/// </summary>
public enum PROTOCOL_GAME_TYPE
{
	ID = 0x14,
}

/// <summary>
/// Connection index for ConnectInterface.SendData: the social requests go to the game server.
/// </summary>
public class SERVER_TYPE
{
	public const int SOCIAL = (int)_Transmitter_Index_.GAME_INDEX;
}

/// <summary>
/// Social requests to the game server, by the numbers of NSNetwork.C2G (the request that
/// NetPacketSend sends under each name).
/// </summary>
public enum S2CSOCIAL
{
	eFish_Tank_Info = 103,
	eFish_Tank_Fish_Tank_Data = 104,
	eFish_Tank_Sell_Fish = 107,
	eFish_Tank_Speed_Up_Grow = 108,
	eFish_Tank_Feed = 109,
	eFish_Tank_Feed_Fish = 110,
	eFish_Tank_Take = 111,
	eFish_Tank_Init_Fish_Data_Req = 113,
	eFish_Tank_Init_Expand_Data_Req = 114,
	eFish_Tank_Init_Elasition_Data_Req = 115,
	eFish_Tank_Move_Fish_Req = 116,
	eFish_Tank_Buy_Item_Or_Fish = 117,
	eFish_Tank_Init_Fodder_Data_Req = 118,
	eFish_Tank_Foods_Count_Req = 119,
	eFish_Tank_Room_Status_Basic_Req = 120,
	eFish_Tank_Setting_Decoration = 121,
	eFish_Tank_Need_Guestbook_Req = 122,
	eFish_Tank_Init_Compose_Data_Req = 123,
	eFish_Tank_User_Treasure_Data_Req = 124,
	eFish_Tank_Funish_Data_Req = 125,
	eFish_Tank_Delete_Funish_Req = 127,
	eFish_Tank_Set_Light = 128,
	eFish_Tank_Constant_State_Req = 129,
	eFish_Tank_Attack_Monster_Begin = 132,
	eFish_Tank_Attack_Monster_Over = 133,
	eFish_Tank_Stamp_Info = 134,
	eFish_Tank_Stamp_Get_Reward = 135,
	eAttendanceBook_Get_Token_Data = 140,
	eAttendanceBook_Get_Reward_Data = 141,
	eMobile_General_Rewardbox_Get_Data = 142,
	eMobile_General_Rewardbox_Receive = 143,
	eMobile_Lc_Code_Req = 144,
}

/// <summary>
/// Command that the create-player request is sent under: NSNetwork.C2CEN.C2CEN_CREATE_PLAYER_DATA.
/// </summary>
public enum SocialCMD
{
	PKT_SC = 15,
}

/// <summary>
/// Connection that the create-player request is sent on: the central server.
/// </summary>
public enum SocialSmallCMD
{
	SOCIAL_MOBILE_ATTENDANCEBOOK_CHECKIN_PLAYERNAME_REQ = 1,
}
