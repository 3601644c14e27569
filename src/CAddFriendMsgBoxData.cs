/// <summary>
/// The question QUERY_ADD_FRIEND: another player asks to be a friend. Yes accepts and no refuses;
/// either answer goes to the game server.
/// </summary>
public class CAddFriendMsgBoxData : CMsgBoxData
{
	public readonly int ID;

	public CAddFriendMsgBoxData( int iID, string rName )
		: base( MessageBoxStyle.Common, Libs.StringMgr.GetString( ENUM_STRING.QUERY_ADD_FRIEND, rName ),
		        MessageBoxType.eCrossCheck, OnAccept, OnRefuse )
	{
		ID = iID;
	}

	private static void OnAccept( CMsgBoxData Data )
	{
		ICC.PacketMgr.CS_ReplyAddFriend( ( (CAddFriendMsgBoxData)Data ).ID, true );
	}

	private static void OnRefuse( CMsgBoxData Data )
	{
		ICC.PacketMgr.CS_ReplyAddFriend( ( (CAddFriendMsgBoxData)Data ).ID, false );
	}
}
