/// <summary>
/// The question DELETE_FRIEND_CHECK; it carries the friend to delete to the confirm callback.
/// </summary>
public class CDelFriendMsgBoxData : CMsgBoxData
{
	public CFriendNode Node;

	public CDelFriendMsgBoxData( MessageBoxStyle style, string msg, MessageBoxType type, CFriendNode node, params MessageBoxCallback[] callbacks )
		: base( style, msg, type, callbacks )
	{
		Node = node;
	}
}
