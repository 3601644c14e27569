using System.Collections.Generic;

/// <summary>
/// Social state that waits for a screen: friend requests that arrived outside the social scene,
/// and the unread count on the bottom menu.
/// </summary>
public class CDataMgr
{
	private static CDataMgr _Instance = null;
	public static CDataMgr Instance
	{
		get
		{
			if ( _Instance == null )
				_Instance = new CDataMgr();
			return _Instance;
		}
	}

	/// <summary>
	/// Shown, oldest first, when the social scene opens.
	/// </summary>
	public Queue<CAddFriendMsgBoxData> QueryQeue = new Queue<CAddFriendMsgBoxData>();

	/// <summary>
	/// Shows every friend's unread messages in total on the bottom menu's social button.
	/// </summary>
	public void UpdateAllMsgNotify()
	{
		if ( UIMgr.BottomMenuUI != null )
			UIMgr.BottomMenuUI.SetICCNum( (uint)CFriendNode.AllMsgNotify );
	}
}
