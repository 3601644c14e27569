/*
 * Defines the data nodes behind the member list for the user, friends and groups. CMemberNode
 * decodes a state byte (bit 1 male, bit 2 online, bit 4 playing), and its setters refresh the UI
 * row only on a change and only while a row is bound. ShowNodeUI and HideNodeUI bind or release
 * rows and do nothing while the member window is hidden. CFriendNode adds mood, server name, an
 * unread count and talk time, and keeps a static unread total. CAvatarNode is the user's own node,
 * and CGroupNode holds friend children sorted by most recent talk.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
// ====================================================
// Node Code
// ====================================================
public class CAvatarNode : CFriendNode
{
	public AVA_USER_NAME	tUser = null;

	public CAvatarNode( int iID, string rName = "" )
                 : base( iID, rName, 0, 0, ENUM_RELATION.NONE, string.Empty )
	{

	}
	public void UpdateNode( string rName )
	{
		UpdateNode( rName, 0, 0, ENUM_RELATION.NONE, string.Empty );
	}
	
	public override void OnDelete()
	{
		// you can not delete your self.
	}
	
	public override void ShowNodeUI()
	{
		// Uses its own row from CAvatarNodeUI rather than the friend pool; nothing happens if a
		// row is already bound or the member window is hidden.
		if ( m_oUI != null || !UIMgr.IsVisible( ENUM_UI.Member ) )		return ;
		
		CMemberNodeUI oUI = (CMemberNodeUI) CAvatarNodeUI.CreateNewNode(0);
		oUI.Node = this;
		m_oUI = oUI;
		
		oUI.Open();
	}
	
	public override void HideNodeUI()
	{
		if ( m_oUI == null || !UIMgr.IsVisible( ENUM_UI.Member ) )	return ;
		
		m_oUI.Close();
		m_oUI.Node = null;
		m_oUI = null;
	}
	
	public bool SetMoodMsg( string rMoodMsg )
	{
		// A mood message is rejected if it is longer than 64 characters, unchanged, or blocked by
		// the filter. Only an accepted change is stored and sent to the server.
		bool IsChange = true;
		
		if ( rMoodMsg.Length > 64 )						IsChange = false;
		else if ( string.Compare( m_rMoodMsg, rMoodMsg ) == 0 )	IsChange = false;
		else if ( Libs.FilterMgr.IsBlock( rMoodMsg ) ) 
		{
			CMsgBoxUI.CreateMessageBox( Libs.StringMgr.GetString( ENUM_STRING.FILTHY_DATA ), MessageBoxType.eNotification );
			IsChange = false;
		}
		
		if ( IsChange )
		{
			m_rMoodMsg = rMoodMsg;
			ICC.PacketMgr.CS_UpdateMoodMsg( rMoodMsg );
			return true;
		}
			
		// On rejection the row is refreshed while m_rMoodMsg keeps its old value.
		if ( m_oUI != null )
			m_oUI.Refresh( ENUM_UI_UPDATE.Member_SetMoodMsg );
			
		return false;
	}
}


public class CFriendNode : CMemberNode
{
	protected  string	m_rMoodMsg;
	private    string	m_rServerName;
	/// <summary>
	/// Unread whisper count for this friend. Change it only through MsgNotify so that AllMsgNotify
	/// stays the sum over all friends.
	/// </summary>
	private    short	m_sMsgNotify;

	private    float	m_fLastTalkTime;
	private    int		m_iGroupID;


	public CFriendNode( int iID, string rName, int iGroupID = 0, byte yState = 0, ENUM_RELATION eRelation = ENUM_RELATION.NONE, string rServerName = "" )
					: base( iID, rName, false, yState, eRelation )
	{
		m_iGroupID = iGroupID;
		m_rServerName = rServerName;
		
		m_rMoodMsg = string.Empty;

		m_sMsgNotify = 0;

		// Online friends start at the current time and offline ones at 0, so online friends sort
		// first within their group.
		m_fLastTalkTime = ( m_bOnline ) ? ( Time.time ) : ( 0.0f );

		// This virtual call runs from the constructor, so CAvatarNode's override runs for the
		// avatar; the fields above are set before it.
		ShowNodeUI();
	}

	/// <summary>
	/// Text that the ServerName getter returns for offline friends.
	/// </summary>
	private			static string	OFFLINE = Libs.StringMgr.GetString( ENUM_STRING.OFFLINE );
	private static	int				_AllMsgNotify = 0;
	public	static	int				AllMsgNotify{	set{ 
														// Notifies DataMgr only when the total actually
														// changes.
														if ( _AllMsgNotify != value ) 
														{ 
															_AllMsgNotify = value; 
															ICC.DataMgr.UpdateAllMsgNotify(); 
														} 
													} get{ return _AllMsgNotify; } }

	public override bool Online
	{
		set{ if( m_bOnline != value ) { m_bOnline = value; 
											// Going online sets the talk time to now and going
											// offline sets it to 0; the list is then re-ordered.
											m_fLastTalkTime = ( m_bOnline ) ? ( Time.time ) : ( 0.0f );
									  		if ( m_oUI != null ) { m_oUI.Refresh( ENUM_UI_UPDATE.Member_SetServerName ); UIMgr.Refresh( ENUM_UI.Member, ENUM_UI_UPDATE.Member_Reposition ); } } }
		get{ return m_bOnline; }
	}
	public string MoodMsg
	{
		set{ if ( m_rMoodMsg != value ) { m_rMoodMsg = value; if ( m_oUI != null )	m_oUI.Refresh( ENUM_UI_UPDATE.Member_SetMoodMsg ); } }
		get{ return m_rMoodMsg; }
	}
	public string ServerName
	{
		set{ if ( m_rServerName != value ) { m_rServerName = value; if ( m_oUI != null )	m_oUI.Refresh( ENUM_UI_UPDATE.Member_SetServerName ); } }
		
		get
		{ 
			if ( Online ) return m_rServerName; 

			return OFFLINE;              
		}

	}
	
	public short MsgNotify
	{
		set
		{
			if ( m_sMsgNotify != value ) 
			{ 
				// Moves the total by the difference; with a total of 5 and this node going from 2
				// to 0, the total becomes 3.
				AllMsgNotify = AllMsgNotify - m_sMsgNotify + value;
				m_sMsgNotify = value; 
				if( m_oUI != null ) m_oUI.Refresh( ENUM_UI_UPDATE.Member_SetMsgNotify );		
			}	
		}
		get
		{
			return m_sMsgNotify;            
		}
	}
	
	public float LastTalkTime
	{
		set
		{
			if ( m_fLastTalkTime != value )
				m_fLastTalkTime = value;
			
			// Re-orders the list even when the value is unchanged, as long as a row is bound.
			if( m_oUI != null ) 
				UIMgr.Refresh( ENUM_UI.Member, ENUM_UI_UPDATE.Member_Reposition );
		}
		get
		{
			return m_fLastTalkTime;            
		}
	}	
	
	public int GroupID
	{
		set
		{
			if ( m_iGroupID != value ) 
			{
				m_iGroupID = value;
				if ( m_oUI != null )	UIMgr.Refresh( ENUM_UI.Member, ENUM_UI_UPDATE.Member_ReBuild );
			}
		}
		get
		{
			return m_iGroupID;
		}
	}	
	
	public int Intimate
	{
		set{ if( m_iGroupID != value ) m_iGroupID = value; }
		get{ return m_iGroupID; }
	}


	public void UpdateNode( string rName, int iGroupID = 0, byte yState = 0, 
		                    ENUM_RELATION eRelation = ENUM_RELATION.NONE, string rServerName = "" )
	{
		base.UpdateNode( rName, yState, eRelation );
		
		// Goes through the setters, so the row is rebuilt or refreshed only for values that
		// changed.
		GroupID = iGroupID;
		ServerName = rServerName;
	}
	
	
	
	// Interface Impl.
	public override void OnClick()
	{ 
		// Clicking a friend row opens the whisper window for this friend.
		ICC.WhisperMgr.OpenUI( this );
	}
	
	public override void OnDelete()
	{
		// Lover can not delete
		if ( IsLover() == true )	return ;
				
		// Asks for confirmation first; the callback receives the message box data and deletes its
		// Node through FriendMgr.
		CDelFriendMsgBoxData Data = new CDelFriendMsgBoxData(	MessageBoxStyle.Common,
																Libs.StringMgr.GetString( ENUM_STRING.DELETE_FRIEND_CHECK, Name ), 
																MessageBoxType.eCrossCheck, 
																this, OnConfirmDeleteFriend );
		
		CMsgBoxUI.CreateMessageBox(Data);
	}

	private void OnConfirmDeleteFriend( CMsgBoxData Data )
	{
		CDelFriendMsgBoxData RightData = (CDelFriendMsgBoxData) Data;
		ICC.FriendMgr.DeleteFriend( RightData.Node );
	}

	public override void ShowNodeUI()
	{
		if ( m_oUI != null || !UIMgr.IsVisible( ENUM_UI.Member ) )		return ;
		
		// Friends with the NONE or BLACKLIST relation get no row.
		if ( m_eRelation == ENUM_RELATION.NONE || m_eRelation == ENUM_RELATION.BLACKLIST )	return ;
		
		CMemberNodeUI oUI = (CMemberNodeUI) CMemberUI.FriendUIPoolMgr.GetFreeNode();
		oUI.Node = this;
		m_oUI = oUI;
			
		oUI.Open();
	}
	public override void HideNodeUI()
	{
		if ( m_oUI == null || !UIMgr.IsVisible( ENUM_UI.Member ) )	return ;
			
		// Returns the row to the pool by its index before unbinding it.
		CMemberUI.FriendUIPoolMgr.Free( m_oUI.Index );
		m_oUI.Node = null;
		m_oUI = null;
		
		// Notify what you douing, so set back to no content.
		MsgNotify = 0;
	}
}

public class CGroupNode : CMemberNode
{
	/// <summary>
	/// Friends shown under this group. The list is exposed directly, and SordLinkedChild sorts it
	/// in place.
	/// </summary>
	private List< CFriendNode > m_LinkedChild;

	public CGroupNode( int iID, string rName, byte yState = 0, ENUM_RELATION eRelation = ENUM_RELATION.NONE ) 
					: base( iID, rName, true, yState, eRelation )
	{
		m_LinkedChild = new List< CFriendNode >();
		ShowNodeUI();


	}
	
	public List< CFriendNode > LinkedChild{ get{ return m_LinkedChild; } }
	public int ChildNumber{ get{ return m_LinkedChild.Count; } }
	
	public void ClearChild()			{ m_LinkedChild.Clear(); }
	public void AddChild( CFriendNode Data )	{ m_LinkedChild.Add( Data ); }
	
	// Interface Impl.
	public override void ShowNodeUI()
	{
		if ( m_oUI != null || !UIMgr.IsVisible( ENUM_UI.Member ) )		return ;

		CMemberNodeUI oUI = (CMemberNodeUI) CMemberUI.GroupUIPoolMgr.GetFreeNode();
		oUI.Node = this;
		m_oUI = oUI;

		oUI.Open();
	}
	public override void HideNodeUI()
	{
		if ( m_oUI == null || !UIMgr.IsVisible( ENUM_UI.Member ) )	return ;
	
		CMemberUI.GroupUIPoolMgr.Free( m_oUI.Index );	
		m_oUI.Node = null;
		m_oUI = null;
	}
	
	// sort
	public void SordLinkedChild()
	{
		m_LinkedChild.Sort( CampareChildPos );		
	}
	static private int CampareChildPos(CFriendNode x, CFriendNode y)
	{						
		// The arguments are reversed to sort in descending order; talk times of 10 and 3 put the
		// friend with 10 first.
		return y.LastTalkTime.CompareTo(x.LastTalkTime);
	}	
}

public abstract class CMemberNode
{
	public readonly int		ID;
	public readonly bool	Group;
	public readonly bool	Male;

	/// <summary>
	/// UI row bound to this node while the member window shows it; null otherwise.
	/// </summary>
	protected CMemberNodeUI m_oUI;
	
	protected bool			m_bShow;
	protected string        m_rName;
	protected bool          m_bOnline;
	protected bool          m_bPlaying;
	protected ENUM_RELATION m_eRelation;
	
	public abstract void ShowNodeUI();
	public abstract void HideNodeUI();

	public CMemberNode( int iID, string rName, bool yGroup, byte yState = 0, 
		                ENUM_RELATION eRelation = ENUM_RELATION.NONE )
	{
		// Each flag is read from its own bit of yState. Male is fixed here, while UpdateNode later
		// refreshes only online and playing.
		Male = SAPI.GetFlagByMask( yState, 1 );
		m_bOnline = SAPI.GetFlagByMask( yState, 2 );
		m_bPlaying = SAPI.GetFlagByMask( yState, 4 );
		
		ID = iID;
		m_rName = rName;
		Group = yGroup;
		m_eRelation = eRelation;
		m_oUI = null;
		m_bShow = true;
	}
	
	public CMemberNodeUI UI
	{
		set{ m_oUI = value; }
		get{ return m_oUI; }
	}

	public bool Show
	{
		set
		{
			if ( m_bShow != value ) 
			{ 
				m_bShow = value;
				if ( m_oUI != null ) 
					UIMgr.Refresh( ENUM_UI.Member, ENUM_UI_UPDATE.Member_Reposition ); 
			} 
		}		
		get
		{
			return m_bShow; 
		}
	}
	
	public string Name
	{
		set
		{
			if ( m_rName != value ) 
			{ 
				m_rName = value;
				if ( m_oUI != null )	m_oUI.Refresh( ENUM_UI_UPDATE.Member_SetName );
			}
		}		
		get
		{
			return m_rName;
		}
	}
	public virtual bool Online
	{ 
		set
		{
			m_bOnline = value;
		}
		get						
		{ 
			return m_bOnline; 
		}
	}
	public bool Playing
	{ 
		set						
		{ 
			m_bPlaying = value; 
		}
		get
		{ 
			return m_bPlaying; 
		}                  
	}

	public ENUM_RELATION Relation
	{
		set
		{
			if ( m_eRelation != value )
			{
				m_eRelation = value;
				// A relation change hides or shows the row: NONE and BLACKLIST hide it and the
				// other listed relations show it. The list is then re-ordered.
				switch( m_eRelation )
				{
					case ENUM_RELATION.NONE:
					case ENUM_RELATION.BLACKLIST:
							HideNodeUI();
							break;									
					case ENUM_RELATION.LOVER:
					case ENUM_RELATION.COUPLE:
					case ENUM_RELATION.FRIENDLIST:
					case ENUM_RELATION.DUMMY:
							ShowNodeUI();						
							break;
				}
				
				UIMgr.Refresh( ENUM_UI.Member, ENUM_UI_UPDATE.Member_Reposition ); 
			}
		}
		get
		{
			return m_eRelation;
		}
	}

	public virtual void UpdateNode( string rName, byte yState = 0, ENUM_RELATION eRelation = ENUM_RELATION.NONE )
	{
		// Male is readonly and keeps its constructed value; each property setter handles its own
		// refresh.
		Online  = SAPI.GetFlagByMask( yState, 2 );
		Playing = SAPI.GetFlagByMask( yState, 4 );
		Name    = rName;
		Relation = eRelation;
	}
	
	public virtual void Destroy()
	{
		// Releases the node's UI row; the node's data stays.
		HideNodeUI();
	}

	public bool IsThis( int iID )				        { return ( ID == iID ); }
	/// <summary>
	/// Compares against the current Name with string.Compare's default culture-sensitive,
	/// case-sensitive rules.
	/// </summary>
	public bool IsThis( string rName )			        { return ( string.Compare( Name, rName ) == 0 ); }
	public bool IsFriend()						        { return ( m_eRelation == ENUM_RELATION.FRIENDLIST ); }
	public bool IsBlack()						        { return ( m_eRelation == ENUM_RELATION.BLACKLIST ); }
	public bool IsDummy()						        { return ( m_eRelation == ENUM_RELATION.DUMMY ); }
	/// <summary>
	/// COUPLE also counts as a lover, so OnDelete refuses to remove such friends.
	/// </summary>
	public bool IsLover()						        { return ( m_eRelation == ENUM_RELATION.LOVER || m_eRelation == ENUM_RELATION.COUPLE ); }
	public bool IsFriendOrLover()				        { return ( m_eRelation == ENUM_RELATION.FRIENDLIST || m_eRelation == ENUM_RELATION.LOVER || m_eRelation == ENUM_RELATION.COUPLE ); }

	public virtual void OnClick() {}
	public virtual void OnDelete() {}
}

/// <summary>
/// Plain pair of ID and name with no UI binding.
/// </summary>
public class CRecFriendNode
{
	public readonly int	    ID;
	public readonly string  Name;
	
	public CRecFriendNode( int iID, string rName )
	{ ID = iID; Name = rName; }
}
