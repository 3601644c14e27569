using System.Collections.Generic;

/// <summary>
/// The friend list and the recommended friends. Requests go to the game server; its answers
/// (CICCPacketMgr) change the list.
/// </summary>
public class CFriendMgr : CMemberMgr<CFriendNode>
{
	private static CFriendMgr _Instance = null;
	public static CFriendMgr Instance
	{
		get
		{
			if ( _Instance == null )
				_Instance = new CFriendMgr();
			return _Instance;
		}
	}

	private List<CRecFriendNode> m_RecommandList = new List<CRecFriendNode>();
	private int m_iNowRecommand = 0;

	/// <summary>
	/// How many entries are friends; blacklisted ones are not counted.
	/// </summary>
	public int Number
	{
		get
		{
			int iNumber = 0;
			foreach ( CFriendNode Node in DataList )
			{
				if ( Node.IsFriend() )
					iNumber++;
			}
			return iNumber;
		}
	}

	/// <summary>
	/// The member tree is rebuilt and the count in the title follows.
	/// </summary>
	public override void RefreshUI()
	{
		base.RefreshUI();
		UIMgr.Refresh( ENUM_UI.Member, ENUM_UI_UPDATE.Member_UpdateNumber );
	}

	public void AddFriend( string rName )
	{
		ICC.PacketMgr.CS_AddFriend( rName );
	}

	public void DeleteFriend( CFriendNode Node )
	{
		ICC.PacketMgr.CS_ChangeRelation( Node.ID, ENUM_RELATION.NONE );
	}

	public string GetFriendNameByID( int iID )
	{
		return GetNameByID( iID );
	}

	public void AskRecommandFriend()
	{
		ICC.PacketMgr.CS_GetRecommandFriend();
	}

	/// <summary>
	/// A new list keeps the shown position, so "next" is not undone when the screen asks again.
	/// </summary>
	public void SetRecommandFriend( List<CRecFriendNode> NodeList )
	{
		m_RecommandList = NodeList;
		if ( m_iNowRecommand >= NodeList.Count )
			m_iNowRecommand = 0;
	}

	/// <summary>
	/// The recommendation shown now, or null when there is none.
	/// </summary>
	public CRecFriendNode GetNowRecommandFriend()
	{
		if ( m_RecommandList.Count == 0 )
			return null;
		return m_RecommandList[m_iNowRecommand];
	}

	/// <summary>
	/// Moves on to the next recommendation, back to the first after the last.
	/// </summary>
	public void SwitchNowRecommandFriend()
	{
		if ( m_RecommandList.Count == 0 )
			return;
		m_iNowRecommand = ( m_iNowRecommand + 1 ) % m_RecommandList.Count;
	}
}
