/*
 * Routes each incoming server-to-client command to its handler through a lazily created singleton.
 * The command byte is cast to the G2C enum and switched on. Aquarium, attendance-book, reward and
 * code messages wrap the payload bytes from beginIdx in a C_STRUCT with a message-specific
 * template and pass it to a NetPacket analyzer. Some of those results are then pushed into
 * Libs.AquariumMgr_. Friend, group and player messages go as raw bytes to ICC.PacketMgr, score and
 * star messages go to MD.PacketMgr, and unmatched codes are only logged.
 */
using System.Collections.Generic;

public class SceneGame
{
	/// <summary>
	/// Only the open-aquarium ack uses this list, handing it to its analyzer. Because the singleton
	/// keeps one instance alive, the same list object is reused for every open ack. Nothing in this
	/// class clears it, so whatever the analyzer leaves in it carries over.
	/// </summary>
	private List<tagAQUARIUM_INTERACT_RECORD> oAQUARIUM_INTERACT_RECORD_List = new List<tagAQUARIUM_INTERACT_RECORD>();

	public tagAQUARIUM_USER_FODDER_DATA AQUARIUM_USER_FODDER_DATA = new tagAQUARIUM_USER_FODDER_DATA();

	private static SceneGame _Instance = null;

	/// <summary>
	/// Creates the instance on first read and returns that same object on every later read. No lock
	/// is taken around the null check.
	/// </summary>
	public static SceneGame Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new SceneGame();
			}
			return _Instance;
		}
	}

	/// <summary>
	/// Every handler receives the same content buffer and beginIdx, and beginIdx marks where this
	/// message's payload starts inside content. Aquarium-style cases build a fresh template object
	/// per message, so no parse state is shared between calls.
	/// </summary>
	public void OnCommand(byte command, byte[] content, short beginIdx)
	{
        // Logs every command before dispatch, so unhandled codes appear twice in the logs: once
        // here and once in the default branch.
        StaticMethods.DebugLog("Scene Game OnCommand Cmd = " + (NSNetwork.G2C)command);
		// Byte values with no matching enum member reach the default branch.
		switch ((NSNetwork.G2C)command)
		{
		case NSNetwork.G2C.G2C_VALIDATE_ACK:
			// A validate ack is answered immediately by sending a request struct back. The payload
			// is serialized with Struct2Byte, and GetSize is narrowed to ushort for the length
			// argument.
			C_STRUCT codeData = new C_STRUCT(new C_REQUEST_DATA());
			ConnectInterface.Instance.SendData(2, 11, codeData.Struct2Byte(), (ushort)codeData.GetSize());
			break;
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_OPEN_ACK:
		{
			// The host data is freshly created for each open ack and filled by ref by the
			// analyzer. It is then handed to the manager, so no earlier open's data is reused.
			tagAQUARIUM_HOST_DATA _tagAQUARIUM_HOST_DATA = new tagAQUARIUM_HOST_DATA();
			C_STRUCT msgParam = new C_STRUCT(new CSOCIAL2C_AQUARIUM_OPEN_ACK_STRUCT(), content, beginIdx);
			NetPacket.Instance.AnalyzeSOCIAL2C_AQUARIUM_OPEN_ACK(msgParam, oAQUARIUM_INTERACT_RECORD_List, ref _tagAQUARIUM_HOST_DATA);
			Libs.AquariumMgr_.SetAquariumForOpenAqua(_tagAQUARIUM_HOST_DATA);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_LEVEL_UP_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CAQUARIUM_LEVEL_UP_ACK(), content, beginIdx);
			// The analyzer writes straight into the manager's own level-up field by ref, and that
			// same field is then passed to SetLevelUpData. The parse must therefore finish before
			// the setter runs.
			NetPacket.Instance.AnalyzeSOCIAL2C_AQUARIUM_LEVEL_UP_ACK(msgParam, ref Libs.AquariumMgr_._tagAQUARIUM_LEVEL_UP_ACK);
			Libs.AquariumMgr_.SetLevelUpData(Libs.AquariumMgr_._tagAQUARIUM_LEVEL_UP_ACK);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_SINGLE_EXPAND_SETTING_DATA_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CAQUARIUM_EXPAND_SETTING_DATA(), content, beginIdx);
			NetPacket.Instance.AnalyzeSOCIAL2C_AQUARIUM_SINGLE_EXPAND_SETTING_DATA_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_FISH_SETTING_DATA_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CAQUARIUM_FISHES_DATA(), content, beginIdx);
			// The analyzer fills the manager's fish list in place, and SetFryData reads that list
			// on the next line. The parse must come first. Unlike the addition case below, the
			// list is not cleared here.
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_FISH_SETTING_DATA_ACK(msgParam, Libs.AquariumMgr_.oAQUARIUM_FISH_DATA_List);
			Libs.AquariumMgr_.SetFryData(Libs.AquariumMgr_.oAQUARIUM_FISH_DATA_List);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK_STRUCT(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_REFRESH_BASE_DATA_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CAQUARIUM_HOST_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_REFRESH_BASE_DATA_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_REFRESH_SINGLE_FISH_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CAQUARIUM_FISH_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_REFRESH_SINGLE_FISH_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_PICK_UP_TREASURE_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CAQUARIUM_PRIZE_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_PICK_UP_TREASURE_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_FODDER_SETTING_DATA_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CAQUARIUM_FODDER_SETTING_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_FODDER_SETTING_DATA_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_USER_FODDER_DATA_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CAQUARIUM_USER_FODDER_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_USER_FODDER_DATA_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_FEED_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new C_UINT_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_FEED_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_USER_TREASURE_DATA_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CAQUARIUM_USER_TREASURE_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_USER_TREASURE_DATA_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_DELETE_SINGLE_FISH_ACK:
		{
			// uiFishID is filled by ref. If the analyzer leaves it unset, DeleteFish receives
			// 0.
			uint uiFishID = 0u;
			C_STRUCT msgParam = new C_STRUCT(new C_UINT_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_DELETE_SINGLE_FISH_ACK(msgParam, ref uiFishID);
			Libs.AquariumMgr_.DeleteFish(uiFishID);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_MESSAGE:
		{
			C_STRUCT msgParam = new C_STRUCT(new C_BYTE_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_MESSAGE(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_AQUARIUM_HOST_FISH_DATA_ADDITION:
		{
			// The manager's fish list is emptied before the addition analyzer fills it. No manager
			// setter is called afterward in this case.
			Libs.AquariumMgr_.oAQUARIUM_FISH_DATA_List.Clear();
			C_STRUCT msgParam = new C_STRUCT(new CAQUARIUM_FISHES_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_AQUARIUM_HOST_FISH_DATA_ADDITION(msgParam, Libs.AquariumMgr_.oAQUARIUM_FISH_DATA_List);
			break;
		}
		case NSNetwork.G2C.PLAYER_LOGIN:
			// Player and social cases pass the raw buffer and offset without a C_STRUCT, leaving
			// all parsing to ICC.PacketMgr.
			ICC.PacketMgr.SC_PlayerLogin(content, beginIdx);
			break;
		case NSNetwork.G2C.PLAYER_LOGOUT:
			ICC.PacketMgr.SC_PlayerLogout(content, beginIdx);
			break;
		case NSNetwork.G2C.PLAYER_BASE_DATA:
			ICC.PacketMgr.SC_PlayerBaseData(content, beginIdx);
			break;
		case NSNetwork.G2C.GROUP_LIST:
			ICC.PacketMgr.SC_GetAllGroup(content, beginIdx);
			break;
		case NSNetwork.G2C.FRIEND_LIST:
			ICC.PacketMgr.SC_GetAllFriend(content, beginIdx);
			break;
		case NSNetwork.G2C.FRIEND_MEMO_LIST:
			ICC.PacketMgr.SC_FriendMemoList(content, beginIdx);
			break;
		case NSNetwork.G2C.ADD_FRIEND:
			ICC.PacketMgr.SC_AddFriend(content, beginIdx);
			break;
		case NSNetwork.G2C.QUERY_ADD_FRIEND:
			ICC.PacketMgr.SC_QueryAddFriend(content, beginIdx);
			break;
		case NSNetwork.G2C.CHANGE_RELATION:
			ICC.PacketMgr.SC_ChangeRelation(content, beginIdx);
			break;
		case NSNetwork.G2C.MAINTAIN_GROUP_MEMBER:
			ICC.PacketMgr.SC_MaintainGroupMember(content, beginIdx);
			break;
		case NSNetwork.G2C.CREATE_GROUP:
			ICC.PacketMgr.SC_AddGroup(content, beginIdx);
			break;
		case NSNetwork.G2C.DELETE_GROUP:
			ICC.PacketMgr.SC_DeleteGroup(content, beginIdx);
			break;
		case NSNetwork.G2C.RENAME_GROUP:
			ICC.PacketMgr.SC_RenameGroup(content, beginIdx);
			break;
		case NSNetwork.G2C.WHISPER_RESULT:
			ICC.PacketMgr.SC_WhisperResult(content, beginIdx);
			break;
		case NSNetwork.G2C.SEND_WHISPER:
			ICC.PacketMgr.SC_GetWhisper(content, beginIdx);
			break;
		case NSNetwork.G2C.CHANGE_PLAYING_STATE:
			ICC.PacketMgr.SC_ChangePlayingState(content, beginIdx);
			break;
		case NSNetwork.G2C.LOVER_PACKET:
			ICC.PacketMgr.SC_LoverPacket(content, beginIdx);
			break;
		case NSNetwork.G2C.MOBILE_GET_RECOMMAND_FRIEND:
			ICC.PacketMgr.SC_GetRecommandFriendList(content, beginIdx);
			break;
		case NSNetwork.G2C.MOBILE_REFRESH_MOOD_MSG:
			ICC.PacketMgr.SC_UpdateMoodMsg(content, beginIdx);
			break;
		case NSNetwork.G2C.MOBILE_UPLOAD_SCORE_ACK:
			// Score and star acks are likewise forwarded raw, to MD.PacketMgr instead of
			// ICC.PacketMgr.
			MD.PacketMgr.SC_UploadScore(content, beginIdx);
			break;
		case NSNetwork.G2C.MOBILE_GET_MY_STAR_ACK:
			MD.PacketMgr.SC_GetMyStar(content, beginIdx);
			break;
		case NSNetwork.G2C.MOBILE_GET_ALL_SCORE_ACK:
			MD.PacketMgr.SC_GetSongScore(content, beginIdx);
			break;
		case NSNetwork.G2C.MOBILE_GET_ALL_STAR_ACK:
			MD.PacketMgr.SC_GetAllStar(content, beginIdx);
			break;
		case NSNetwork.G2C.SOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_TOKEN_DATA_ACK:
		{
			// For the attendance-book, reward and code messages, this method only parses; nothing
			// it receives back is used here.
			C_STRUCT msgParam = new C_STRUCT(new CListTokenData(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_TOKEN_DATA_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_REWARD_DATA_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CBookClientRewardData(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_MOBILE_ATTENDANCEBOOK_GET_REWARD_DATA_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_MOBILE_ATTENDANCEBOOK_RECEIVE_NOTIFY:
		{
			C_STRUCT msgParam = new C_STRUCT(new C_UINT_DATA(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_MOBILE_ATTENDANCEBOOK_RECEIVE_NOTIFY(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_MOBILE_REWARD_GET_DATA_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CListRewardData(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_MOBILE_REWARD_GET_DATA_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_MOBILE_REWARD_RECEIVE_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CReceiveResultData(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_MOBILE_REWARD_RECEIVE_ACK(msgParam);
			break;
		}
		case NSNetwork.G2C.SOCIAL2C_MOBILE_LCCODE_GENERATE_ACK:
		{
			C_STRUCT msgParam = new C_STRUCT(new CLCCodeData(), content, beginIdx);
			Libs.NetPacket_.AnalyzeSOCIAL2C_MOBILE_LCCODE_GENERATE_ACK(msgParam);
			break;
		}
		default:
			// Logs the unhandled command both as a Unity error and through DebugLog. A byte
			// outside the enum prints as its number, since an undefined enum value formats as its
			// numeric value. The packet is otherwise dropped.
			UnityEngine.Debug.LogError("登入收到未處理的封包 cmd " + (NSNetwork.G2C)command);
			StaticMethods.DebugLog("登入收到未處理的封包 cmd " + (NSNetwork.G2C)command);
			break;
		}
	}
}
