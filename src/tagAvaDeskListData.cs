/// <summary>
/// One room of the room list, as tagDESK_LIST_DATA_BYTE carries it: the room and host ids, the
/// five members' Facebook ids, the host's name (100 bytes of text), the members' and host's sex,
/// the host's area, the member count, the server, the game type and whether it is a friends' room.
/// A class, so the arrays are allocated on new and the codec fills them in place.
/// </summary>
public class tagAvaDeskListData
{
	public long i64RoomID;	// 房间ID

	public long i64MasterDBIdx;	// 桌主DBID

	public long i64MasterFbIdx;	// 桌主Fbidx

	/// <summary>
	/// Fixed at five slots; the host is not counted here.
	/// </summary>
	public long[] i64MemberFBIdx = new long[5];	// 成员信息(不包括房主的)

	public byte[] acMasterName = new byte[100];	// 桌主名称

	public byte[] ucMemberSex = new byte[5];	// 客户性别

	public byte ucMasterSex;	// 桌主性别

	public short sMasterArea;	// 桌主地区

	public byte ucMemberNum;	// 客户数量

	public byte ucServerNO;	// 服务器ID

	public byte ucGameType;	// 房间类型

	public bool bFriendDesk;	// 是否是好友桌
}
