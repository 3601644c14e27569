using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the social requests to the game server and reads its social replies. The byte layouts of
/// both directions are the nested record classes below, so a server can write and read them with
/// this same code.
/// Every message is one record, or a list: a ushort count followed by that many records.
/// Numbers are little-endian; text is Big5 (SAPI) in a fixed-size field padded with zero bytes,
/// with no terminator when the text fills the field, and cut at a whole character when it is longer.
/// Field sizes come from Const: names 15, group names 21, mood 64, server name 21, message 80.
/// </summary>
public class CICCPacketMgr
{
	private static CICCPacketMgr _Instance = null;
	public static CICCPacketMgr Instance
	{
		get
		{
			if ( _Instance == null )
				_Instance = new CICCPacketMgr();
			return _Instance;
		}
	}

	#region Layout

	/// <summary>
	/// Writes numbers little-endian and text into fixed-size Big5 fields.
	/// </summary>
	public class Writer
	{
		private List<byte> m_Data = new List<byte>();

		public void WriteByte( byte yValue )		{ m_Data.Add( yValue ); }
		public void WriteUShort( ushort usValue )	{ m_Data.Add( (byte)usValue ); m_Data.Add( (byte)( usValue >> 8 ) ); }
		public void WriteInt( int iValue )
		{
			m_Data.Add( (byte)iValue );
			m_Data.Add( (byte)( iValue >> 8 ) );
			m_Data.Add( (byte)( iValue >> 16 ) );
			m_Data.Add( (byte)( iValue >> 24 ) );
		}

		public void WriteText( string rText, int iSize )
		{
			byte[] ayText = TextToBytes( rText, iSize );
			m_Data.AddRange( ayText );
			for ( int i = ayText.Length; i < iSize; i++ )
				m_Data.Add( 0 );
		}

		public void WriteList<T>( List<T> DataList ) where T : Record
		{
			WriteUShort( (ushort)DataList.Count );
			foreach ( T Data in DataList )
				Data.Write( this );
		}

		public byte[] ToArray()	{ return m_Data.ToArray(); }

		/// <summary>
		/// Drops whole characters from the end until the Big5 bytes fit the field.
		/// </summary>
		static byte[] TextToBytes( string rText, int iSize )
		{
			if ( string.IsNullOrEmpty( rText ) )
				return new byte[0];

			byte[] ayText = SAPI.String2Bytes( rText );
			while ( ayText.Length > iSize )
			{
				rText = rText.Substring( 0, rText.Length - 1 );
				ayText = SAPI.String2Bytes( rText );
			}
			return ayText;
		}
	}

	/// <summary>
	/// Reads what Writer writes, from an offset into a received buffer.
	/// </summary>
	public class Reader
	{
		private byte[] m_Data;
		private int m_iPos;

		public Reader( byte[] ayData, int iBeginIdx )
		{
			m_Data = ayData;
			m_iPos = iBeginIdx;
		}

		public byte ReadByte()		{ return m_Data[m_iPos++]; }
		public ushort ReadUShort()
		{
			ushort usValue = (ushort)( m_Data[m_iPos] | ( m_Data[m_iPos + 1] << 8 ) );
			m_iPos += 2;
			return usValue;
		}
		public int ReadInt()
		{
			int iValue = m_Data[m_iPos] | ( m_Data[m_iPos + 1] << 8 ) | ( m_Data[m_iPos + 2] << 16 ) | ( m_Data[m_iPos + 3] << 24 );
			m_iPos += 4;
			return iValue;
		}

		public string ReadText( int iSize )
		{
			byte[] ayText = new byte[iSize];
			System.Array.Copy( m_Data, m_iPos, ayText, 0, iSize );
			m_iPos += iSize;
			return SAPI.Bytes2String( ayText, (byte)iSize );
		}

		public List<T> ReadList<T>() where T : Record, new()
		{
			int iCount = ReadUShort();
			List<T> DataList = new List<T>( iCount );
			for ( int i = 0; i < iCount; i++ )
			{
				T Data = new T();
				Data.Read( this );
				DataList.Add( Data );
			}
			return DataList;
		}
	}

	public abstract class Record
	{
		public abstract void Write( Writer oWriter );
		public abstract void Read( Reader oReader );

		public byte[] ToBytes()
		{
			Writer oWriter = new Writer();
			Write( oWriter );
			return oWriter.ToArray();
		}
	}

	public static T Read<T>( byte[] ayData, int iBeginIdx ) where T : Record, new()
	{
		T Data = new T();
		Data.Read( new Reader( ayData, iBeginIdx ) );
		return Data;
	}

	public static List<T> ReadList<T>( byte[] ayData, int iBeginIdx ) where T : Record, new()
	{
		return new Reader( ayData, iBeginIdx ).ReadList<T>();
	}

	public static byte[] ListToBytes<T>( List<T> DataList ) where T : Record
	{
		Writer oWriter = new Writer();
		oWriter.WriteList( DataList );
		return oWriter.ToArray();
	}

	/// <summary>
	/// 4 bytes: ID. DELETE_GROUP (211).
	/// </summary>
	public class IDData : Record
	{
		public int ID;

		public override void Write( Writer w )	{ w.WriteInt( ID ); }
		public override void Read( Reader r )	{ ID = r.ReadInt(); }
	}

	/// <summary>
	/// 19 bytes: ID, name (15). QUERY_ADD_FRIEND (209, the asking player), the entries of
	/// MOBILE_GET_RECOMMAND_FRIEND (190), and the C2G ADD_FRIEND request (202, ID 0: by name).
	/// </summary>
	public class NameData : Record
	{
		public int ID;
		public string Name = string.Empty;

		public override void Write( Writer w )	{ w.WriteInt( ID ); w.WriteText( Name, Const.USER_NICKNAME_LENGTH ); }
		public override void Read( Reader r )	{ ID = r.ReadInt(); Name = r.ReadText( Const.USER_NICKNAME_LENGTH ); }
	}

	/// <summary>
	/// 5 bytes: ID, relation (ENUM_RELATION). CHANGE_RELATION both ways (C2G 208, G2C 214) and the
	/// C2G REPLY_ADD_FRIEND (203: the asking player's ID, FRIENDLIST to accept or REJECT).
	/// </summary>
	public class RelationData : Record
	{
		public int ID;
		public ENUM_RELATION Relation;

		public override void Write( Writer w )	{ w.WriteInt( ID ); w.WriteByte( (byte)Relation ); }
		public override void Read( Reader r )	{ ID = r.ReadInt(); Relation = (ENUM_RELATION)r.ReadByte(); }
	}

	/// <summary>
	/// 46 bytes: ID, name (15), group ID, state (1 male, 2 online, 4 playing), relation
	/// (ENUM_RELATION), server name (21). The entries of FRIEND_LIST (203) and of LOVER_LIST.
	/// </summary>
	public class MemberData : Record
	{
		public int ID;
		public string Name = string.Empty;
		public int GroupID;
		public byte State;
		public ENUM_RELATION Relation;
		public string ServerName = string.Empty;

		public override void Write( Writer w )
		{
			w.WriteInt( ID );
			w.WriteText( Name, Const.USER_NICKNAME_LENGTH );
			w.WriteInt( GroupID );
			w.WriteByte( State );
			w.WriteByte( (byte)Relation );
			w.WriteText( ServerName, Const.SERVER_NAME_LENGTH );
		}
		public override void Read( Reader r )
		{
			ID = r.ReadInt();
			Name = r.ReadText( Const.USER_NICKNAME_LENGTH );
			GroupID = r.ReadInt();
			State = r.ReadByte();
			Relation = (ENUM_RELATION)r.ReadByte();
			ServerName = r.ReadText( Const.SERVER_NAME_LENGTH );
		}
	}

	/// <summary>
	/// 47 bytes: result (ENUM_RELATION: FRIENDLIST on success, else the reason), then the new friend
	/// as MemberData (on failure only its name, the one that was asked for). ADD_FRIEND (208).
	/// </summary>
	public class AddFriendData : Record
	{
		public ENUM_RELATION Result;
		public MemberData Member = new MemberData();

		public override void Write( Writer w )	{ w.WriteByte( (byte)Result ); Member.Write( w ); }
		public override void Read( Reader r )	{ Result = (ENUM_RELATION)r.ReadByte(); Member.Read( r ); }
	}

	/// <summary>
	/// 26 bytes: group ID, relation (ENUM_RELATION: DUMMY for the dummy group), name (21; empty for
	/// group -2 and the dummy group, which the client names). The entries of GROUP_LIST (202),
	/// CREATE_GROUP (210) and RENAME_GROUP (212).
	/// </summary>
	public class GroupData : Record
	{
		public int ID;
		public ENUM_RELATION Relation;
		public string Name = string.Empty;

		public override void Write( Writer w )	{ w.WriteInt( ID ); w.WriteByte( (byte)Relation ); w.WriteText( Name, Const.USER_GROUPNAME_LENGTH ); }
		public override void Read( Reader r )	{ ID = r.ReadInt(); Relation = (ENUM_RELATION)r.ReadByte(); Name = r.ReadText( Const.USER_GROUPNAME_LENGTH ); }
	}

	/// <summary>
	/// 8 bytes: friend ID, group ID. MAINTAIN_GROUP_MEMBER (213).
	/// </summary>
	public class GroupMemberData : Record
	{
		public int ID;
		public int GroupID;

		public override void Write( Writer w )	{ w.WriteInt( ID ); w.WriteInt( GroupID ); }
		public override void Read( Reader r )	{ ID = r.ReadInt(); GroupID = r.ReadInt(); }
	}

	/// <summary>
	/// 68 bytes: ID, mood message (64). The entries of FRIEND_MEMO_LIST (206), MOBILE_REFRESH_MOOD_MSG
	/// (G2C 191, whose mood) and MOBILE_UPDATE_MOOD_MSG (C2G 196, the sender's own ID).
	/// </summary>
	public class MemoData : Record
	{
		public int ID;
		public string MoodMsg = string.Empty;

		public override void Write( Writer w )	{ w.WriteInt( ID ); w.WriteText( MoodMsg, Const.MOODMSG_LENGTH ); }
		public override void Read( Reader r )	{ ID = r.ReadInt(); MoodMsg = r.ReadText( Const.MOODMSG_LENGTH ); }
	}

	/// <summary>
	/// 84 bytes: ID, name (15), state (1 male, 2 online, 4 playing), mood message (64). The player's
	/// own PLAYER_BASE_DATA (201).
	/// </summary>
	public class BaseData : Record
	{
		public int ID;
		public string Name = string.Empty;
		public byte State;
		public string MoodMsg = string.Empty;

		public override void Write( Writer w )
		{
			w.WriteInt( ID );
			w.WriteText( Name, Const.USER_NICKNAME_LENGTH );
			w.WriteByte( State );
			w.WriteText( MoodMsg, Const.MOODMSG_LENGTH );
		}
		public override void Read( Reader r )
		{
			ID = r.ReadInt();
			Name = r.ReadText( Const.USER_NICKNAME_LENGTH );
			State = r.ReadByte();
			MoodMsg = r.ReadText( Const.MOODMSG_LENGTH );
		}
	}

	/// <summary>
	/// 26 bytes: ID, state (2 online, 4 playing), server name (21). PLAYER_LOGIN (200), PLAYER_LOGOUT
	/// (207) and CHANGE_PLAYING_STATE (221).
	/// </summary>
	public class StateData : Record
	{
		public int ID;
		public byte State;
		public string ServerName = string.Empty;

		public override void Write( Writer w )	{ w.WriteInt( ID ); w.WriteByte( State ); w.WriteText( ServerName, Const.SERVER_NAME_LENGTH ); }
		public override void Read( Reader r )	{ ID = r.ReadInt(); State = r.ReadByte(); ServerName = r.ReadText( Const.SERVER_NAME_LENGTH ); }
	}

	/// <summary>
	/// 102 bytes: ID, name (15), type (ENUM_MSG_TYPE), colour, state, message (80). The C2G WHISPER
	/// (209) names the receiver; the G2C SEND_WHISPER (216) names the sender.
	/// </summary>
	public class WhisperData : Record
	{
		public int ID;
		public string Name = string.Empty;
		public ENUM_MSG_TYPE Type;
		public byte Color;
		public byte State;
		public string Message = string.Empty;

		public override void Write( Writer w )
		{
			w.WriteInt( ID );
			w.WriteText( Name, Const.USER_NICKNAME_LENGTH );
			w.WriteByte( (byte)Type );
			w.WriteByte( Color );
			w.WriteByte( State );
			w.WriteText( Message, Const.MAX_TALK_DATA );
		}
		public override void Read( Reader r )
		{
			ID = r.ReadInt();
			Name = r.ReadText( Const.USER_NICKNAME_LENGTH );
			Type = (ENUM_MSG_TYPE)r.ReadByte();
			Color = r.ReadByte();
			State = r.ReadByte();
			Message = r.ReadText( Const.MAX_TALK_DATA );
		}
	}

	/// <summary>
	/// 5 bytes: result (ENUM_RESULT: SUCCESS, HE_IS_LOGOUT, TALK_TOO_FAST ...), receiver ID.
	/// WHISPER_RESULT (215).
	/// </summary>
	public class WhisperResultData : Record
	{
		public ENUM_RESULT Result;
		public int ID;

		public override void Write( Writer w )	{ w.WriteByte( (byte)Result ); w.WriteInt( ID ); }
		public override void Read( Reader r )	{ Result = (ENUM_RESULT)r.ReadByte(); ID = r.ReadInt(); }
	}

	/// <summary>
	/// LOVER_PACKET (199) starts with this sub-command byte (NSNetwork.G2C_LOVER); then LOVER_LIST
	/// has a list of MemberData.
	/// </summary>
	public class LoverHeadData : Record
	{
		public NSNetwork.G2C_LOVER SubCmd;

		public override void Write( Writer w )	{ w.WriteByte( (byte)SubCmd ); }
		public override void Read( Reader r )	{ SubCmd = (NSNetwork.G2C_LOVER)r.ReadByte(); }
	}

	#endregion

	#region Client to server

	private void Send( NSNetwork.C2G eCmd, byte[] ayData )
	{
		ConnectInterface.Instance.SendData( SERVER_TYPE.SOCIAL, (byte)eCmd, ayData, (ushort)ayData.Length );
	}

	/// <summary>
	/// C2G MOBILE_UPDATE_MOOD_MSG (196): MemoData with the player's own ID.
	/// </summary>
	public void CS_UpdateMoodMsg( string rMoodMsg )
	{
		MemoData Data = new MemoData();
		Data.ID = ICC.Avatar.ID;
		Data.MoodMsg = rMoodMsg;
		Send( NSNetwork.C2G.MOBILE_UPDATE_MOOD_MSG, Data.ToBytes() );
	}

	/// <summary>
	/// C2G WHISPER (209): WhisperData naming the receiver.
	/// </summary>
	public void CS_PersonWhisper( int iID, string rName, string rMessage, byte yColor, byte yState )
	{
		WhisperData Data = new WhisperData();
		Data.ID = iID;
		Data.Name = rName;
		Data.Type = ENUM_MSG_TYPE.WHISPER;
		Data.Color = yColor;
		Data.State = yState;
		Data.Message = rMessage;
		Send( NSNetwork.C2G.WHISPER, Data.ToBytes() );
	}

	/// <summary>
	/// C2G ADD_FRIEND (202): NameData with ID 0, the name to add. The answer is ADD_FRIEND (208).
	/// </summary>
	public void CS_AddFriend( string rName )
	{
		NameData Data = new NameData();
		Data.Name = rName;
		Send( NSNetwork.C2G.ADD_FRIEND, Data.ToBytes() );
	}

	/// <summary>
	/// C2G REPLY_ADD_FRIEND (203): RelationData, the asking player's ID and FRIENDLIST or REJECT.
	/// </summary>
	public void CS_ReplyAddFriend( int iID, bool bAccept )
	{
		RelationData Data = new RelationData();
		Data.ID = iID;
		Data.Relation = bAccept ? ENUM_RELATION.FRIENDLIST : ENUM_RELATION.REJECT;
		Send( NSNetwork.C2G.REPLY_ADD_FRIEND, Data.ToBytes() );
	}

	/// <summary>
	/// C2G CHANGE_RELATION (208): RelationData; NONE deletes the friend. The answer is
	/// CHANGE_RELATION (214).
	/// </summary>
	public void CS_ChangeRelation( int iID, ENUM_RELATION eRelation )
	{
		RelationData Data = new RelationData();
		Data.ID = iID;
		Data.Relation = eRelation;
		Send( NSNetwork.C2G.CHANGE_RELATION, Data.ToBytes() );
	}

	/// <summary>
	/// C2G MOBILE_GET_RECOMMAND_FRIEND (195), no payload. The answer is MOBILE_GET_RECOMMAND_FRIEND
	/// (190).
	/// </summary>
	public void CS_GetRecommandFriend()
	{
		Send( NSNetwork.C2G.MOBILE_GET_RECOMMAND_FRIEND, new byte[0] );
	}

	#endregion

	#region Server to client

	/// <summary>
	/// A friend or a lover with that ID, or null.
	/// </summary>
	private CFriendNode FindMember( int iID )
	{
		CFriendNode Node = ICC.FriendMgr.GetByID( iID );
		if ( Node == null )
			Node = ICC.LoverMgr.GetByID( iID );
		return Node;
	}

	private CFriendNode NewMember( MemberData Data )
	{
		return new CFriendNode( Data.ID, Data.Name, Data.GroupID, Data.State, Data.Relation, Data.ServerName );
	}

	private CGroupNode NewGroup( GroupData Data )
	{
		return new CGroupNode( Data.ID, GetGroupName( Data ), 0, Data.Relation );
	}

	/// <summary>
	/// Group -2 holds the lovers and the dummy group holds no one; both are named by the client
	/// when the server leaves the name empty.
	/// </summary>
	private string GetGroupName( GroupData Data )
	{
		if ( Data.Name.Length != 0 )
			return Data.Name;
		if ( Data.ID == -2 )
			return Libs.StringMgr.GetString( ENUM_STRING.LOVERGROUP );
		if ( Data.Relation == ENUM_RELATION.DUMMY )
			return Libs.StringMgr.GetString( ENUM_STRING.DUMMYGROUP );
		return Data.Name;
	}

	/// <summary>
	/// The whisper screen follows the online state of the friend it talks to.
	/// </summary>
	private void RefreshTalkState( CFriendNode Node )
	{
		UIMgr.Refresh( ENUM_UI.Whisper, ENUM_UI_UPDATE.Whisper_ChangeState, Node );
	}

	/// <summary>
	/// The answer shows on the add-friend screen; when that is closed but the social scene is up, in
	/// a message box; elsewhere not at all.
	/// </summary>
	private void ShowAddFriendResult( string rText )
	{
		if ( UIMgr.Refresh( ENUM_UI.AddFriend, ENUM_UI_UPDATE.AddFriend_Result, rText ) )
			return;
		if ( UIMgr.GetUI( ENUM_UI.Member ) != null )
			CMsgBoxUI.CreateMessageBox( rText, MessageBoxType.eNotification );
	}

	/// <summary>
	/// PLAYER_LOGIN (200), StateData: the friend is online on that server.
	/// </summary>
	public void SC_PlayerLogin( byte[] content, int beginIdx )
	{
		StateData Data = Read<StateData>( content, beginIdx );
		CFriendNode Node = FindMember( Data.ID );
		if ( Node == null )
			return;

		Node.ServerName = Data.ServerName;
		Node.Playing = SAPI.GetFlagByMask( Data.State, 4 );
		Node.Online = true;
		RefreshTalkState( Node );
	}

	/// <summary>
	/// PLAYER_LOGOUT (207), StateData: the friend is offline.
	/// </summary>
	public void SC_PlayerLogout( byte[] content, int beginIdx )
	{
		StateData Data = Read<StateData>( content, beginIdx );
		CFriendNode Node = FindMember( Data.ID );
		if ( Node == null )
			return;

		Node.Playing = false;
		Node.Online = false;
		RefreshTalkState( Node );
	}

	/// <summary>
	/// CHANGE_PLAYING_STATE (221), StateData: bit 4 of the state.
	/// </summary>
	public void SC_ChangePlayingState( byte[] content, int beginIdx )
	{
		StateData Data = Read<StateData>( content, beginIdx );
		CFriendNode Node = FindMember( Data.ID );
		if ( Node != null )
			Node.Playing = SAPI.GetFlagByMask( Data.State, 4 );
	}

	/// <summary>
	/// PLAYER_BASE_DATA (201), BaseData: the player's own name and mood.
	/// </summary>
	public void SC_PlayerBaseData( byte[] content, int beginIdx )
	{
		BaseData Data = Read<BaseData>( content, beginIdx );
		if ( ICC.Avatar == null )
			ICC.Avatar = new CAvatarNode( Data.ID, Data.Name );

		ICC.Avatar.UpdateNode( Data.Name );
		ICC.Avatar.MoodMsg = Data.MoodMsg;
	}

	/// <summary>
	/// GROUP_LIST (202), a list of GroupData: replaces every group.
	/// </summary>
	public void SC_GetAllGroup( byte[] content, int beginIdx )
	{
		List<GroupData> DataList = ReadList<GroupData>( content, beginIdx );
		List<CGroupNode> NodeList = new List<CGroupNode>();
		foreach ( GroupData Data in DataList )
			NodeList.Add( NewGroup( Data ) );

		ICC.GroupMgr.SetAll( NodeList );
	}

	/// <summary>
	/// FRIEND_LIST (203), a list of MemberData: replaces every friend.
	/// </summary>
	public void SC_GetAllFriend( byte[] content, int beginIdx )
	{
		List<MemberData> DataList = ReadList<MemberData>( content, beginIdx );
		List<CFriendNode> NodeList = new List<CFriendNode>();
		foreach ( MemberData Data in DataList )
			NodeList.Add( NewMember( Data ) );

		ICC.FriendMgr.SetAll( NodeList );
	}

	/// <summary>
	/// FRIEND_MEMO_LIST (206), a list of MemoData: the friends' and lovers' mood messages.
	/// </summary>
	public void SC_FriendMemoList( byte[] content, int beginIdx )
	{
		foreach ( MemoData Data in ReadList<MemoData>( content, beginIdx ) )
		{
			CFriendNode Node = FindMember( Data.ID );
			if ( Node != null )
				Node.MoodMsg = Data.MoodMsg;
		}
	}

	/// <summary>
	/// MOBILE_REFRESH_MOOD_MSG (191), MemoData: one friend's (or the player's own) new mood message.
	/// </summary>
	public void SC_UpdateMoodMsg( byte[] content, int beginIdx )
	{
		MemoData Data = Read<MemoData>( content, beginIdx );
		CFriendNode Node = FindMember( Data.ID );
		if ( Node == null && ICC.Avatar != null && ICC.Avatar.IsThis( Data.ID ) )
			Node = ICC.Avatar;

		if ( Node != null )
			Node.MoodMsg = Data.MoodMsg;
	}

	/// <summary>
	/// ADD_FRIEND (208), AddFriendData: the answer to an add-friend request, to both players when
	/// one accepts. On success the friend joins the list; any other result is told by its reason
	/// (THIS_RELATION_IS_WRONG when there is no text for it).
	/// </summary>
	public void SC_AddFriend( byte[] content, int beginIdx )
	{
		AddFriendData Data = Read<AddFriendData>( content, beginIdx );
		string rName = Data.Member.Name;

		ENUM_STRING eText;
		switch ( Data.Result )
		{
			case ENUM_RELATION.FRIENDLIST:
			{
				MemberData Member = Data.Member;
				CFriendNode Node = ICC.FriendMgr.GetByID( Member.ID );
				if ( Node == null )
					ICC.FriendMgr.Add( NewMember( Member ) );
				else
				{
					Node.UpdateNode( Member.Name, Member.GroupID, Member.State, Member.Relation, Member.ServerName );
					ICC.FriendMgr.RefreshUI();
				}
				eText = ENUM_STRING.ADD_FRIEND_SUCCESS;
				break;
			}
			case ENUM_RELATION.NOTFOUND:
			case ENUM_RELATION.LOGOUT:
				eText = ENUM_STRING.THE_PLAYER_NOT_FOUND;				break;
			case ENUM_RELATION.SELF_ERROR:
				eText = ENUM_STRING.DONT_MAKE_FRIEND_WITH_SELF;			break;
			case ENUM_RELATION.EXISTED:
			case ENUM_RELATION.BE_MADE_FRIEND:
				eText = ENUM_STRING.HE_IS_YOUR_FRIEND;					break;
			case ENUM_RELATION.EXCEED:
				eText = ENUM_STRING.EXCEED_YOUR_FRIEND_LIMIT;			break;
			case ENUM_RELATION.DONT_MAKE_FRIEND_WITH_GM:
				eText = ENUM_STRING.DONT_MAKE_FRIEND_WITH_GM;			break;
			case ENUM_RELATION.DONT_USE_PDA:
				eText = ENUM_STRING.DONT_USE_PDA;						break;
			case ENUM_RELATION.LOVER:
			case ENUM_RELATION.COUPLE:
				eText = ENUM_STRING.HE_IS_YOUR_LOVER;					break;
			case ENUM_RELATION.DB_ERROR:
			case ENUM_RELATION.TIMEOUT:
			case ENUM_RELATION.CONNECT_ERROR:
			case ENUM_RELATION.RESEND:
				eText = ENUM_STRING.DATABASE_BUSY;						break;
			default:
				eText = ENUM_STRING.THIS_RELATION_IS_WRONG;				break;
		}

		ShowAddFriendResult( Libs.StringMgr.GetString( eText, rName ) );
	}

	/// <summary>
	/// QUERY_ADD_FRIEND (209), NameData: someone asks to be a friend. The question shows at once
	/// in the social scene, and otherwise waits there in the queue.
	/// </summary>
	public void SC_QueryAddFriend( byte[] content, int beginIdx )
	{
		NameData Data = Read<NameData>( content, beginIdx );
		CAddFriendMsgBoxData MsgBox = new CAddFriendMsgBoxData( Data.ID, Data.Name );

		if ( UIMgr.GetUI( ENUM_UI.Member ) != null )
			CMsgBoxUI.CreateMessageBox( MsgBox );
		else
			ICC.DataMgr.QueryQeue.Enqueue( MsgBox );
	}

	/// <summary>
	/// CHANGE_RELATION (214), RelationData: NONE removes the friend.
	/// </summary>
	public void SC_ChangeRelation( byte[] content, int beginIdx )
	{
		RelationData Data = Read<RelationData>( content, beginIdx );
		CFriendNode Node = ICC.FriendMgr.GetByID( Data.ID );
		if ( Node == null )
			return;

		if ( Data.Relation == ENUM_RELATION.NONE )
			ICC.FriendMgr.Remove( Node );
		else
		{
			Node.Relation = Data.Relation;
			ICC.FriendMgr.RefreshUI();
		}
	}

	/// <summary>
	/// MAINTAIN_GROUP_MEMBER (213), GroupMemberData: a friend moves to another group.
	/// </summary>
	public void SC_MaintainGroupMember( byte[] content, int beginIdx )
	{
		GroupMemberData Data = Read<GroupMemberData>( content, beginIdx );
		CFriendNode Node = ICC.FriendMgr.GetByID( Data.ID );
		if ( Node == null )
			return;

		Node.GroupID = Data.GroupID;
	}

	/// <summary>
	/// CREATE_GROUP (210), GroupData.
	/// </summary>
	public void SC_AddGroup( byte[] content, int beginIdx )
	{
		GroupData Data = Read<GroupData>( content, beginIdx );
		if ( ICC.GroupMgr.GetByID( Data.ID ) == null )
			ICC.GroupMgr.Add( NewGroup( Data ) );
	}

	/// <summary>
	/// DELETE_GROUP (211), IDData.
	/// </summary>
	public void SC_DeleteGroup( byte[] content, int beginIdx )
	{
		IDData Data = Read<IDData>( content, beginIdx );
		CGroupNode Node = ICC.GroupMgr.GetByID( Data.ID );
		if ( Node != null )
			ICC.GroupMgr.Remove( Node );
	}

	/// <summary>
	/// RENAME_GROUP (212), GroupData.
	/// </summary>
	public void SC_RenameGroup( byte[] content, int beginIdx )
	{
		GroupData Data = Read<GroupData>( content, beginIdx );
		CGroupNode Node = ICC.GroupMgr.GetByID( Data.ID );
		if ( Node != null )
			Node.Name = GetGroupName( Data );
	}

	/// <summary>
	/// WHISPER_RESULT (215), WhisperResultData: a refused whisper is told in a message box.
	/// </summary>
	public void SC_WhisperResult( byte[] content, int beginIdx )
	{
		WhisperResultData Data = Read<WhisperResultData>( content, beginIdx );
		switch ( Data.Result )
		{
			case ENUM_RESULT.SUCCESS:
				break;
			case ENUM_RESULT.HE_IS_LOGOUT:
				CMsgBoxUI.CreateMessageBox( Libs.StringMgr.GetString( ENUM_STRING.YOUR_TARGET_IS_OFFLINE ), MessageBoxType.eNotification );
				break;
			case ENUM_RESULT.TALK_TOO_FAST:
				CMsgBoxUI.CreateMessageBox( Libs.StringMgr.GetString( ENUM_STRING.TALK_TOO_FAST ), MessageBoxType.eNotification );
				break;
			default:
				Debug.LogWarning( string.Format( "Whisper to {0} failed: {1}", Data.ID, Data.Result ) );
				break;
		}
	}

	/// <summary>
	/// SEND_WHISPER (216), WhisperData naming the sender, who must be a friend or a lover.
	/// </summary>
	public void SC_GetWhisper( byte[] content, int beginIdx )
	{
		WhisperData Data = Read<WhisperData>( content, beginIdx );
		CFriendNode Node = FindMember( Data.ID );
		if ( Node == null )
		{
			Debug.LogWarning( string.Format( "Whisper from unknown {0} {1}", Data.ID, Data.Name ) );
			return;
		}

		ICC.WhisperMgr.SC_GetWhisper( false, Node, Data.Type, Data.Color, Data.Message );
	}

	/// <summary>
	/// LOVER_PACKET (199): LoverHeadData, then for LOVER_LIST a list of MemberData: replaces every
	/// lover. No client code answers the other sub-commands.
	/// </summary>
	public void SC_LoverPacket( byte[] content, int beginIdx )
	{
		Reader oReader = new Reader( content, beginIdx );
		LoverHeadData Head = new LoverHeadData();
		Head.Read( oReader );

		if ( Head.SubCmd != NSNetwork.G2C_LOVER.LOVER_LIST )
		{
			Debug.LogWarning( "Unhandled lover packet " + Head.SubCmd );
			return;
		}

		List<CFriendNode> NodeList = new List<CFriendNode>();
		foreach ( MemberData Data in oReader.ReadList<MemberData>() )
			NodeList.Add( NewMember( Data ) );
		ICC.LoverMgr.SetAll( NodeList );
	}

	/// <summary>
	/// MOBILE_GET_RECOMMAND_FRIEND (190), a list of NameData: opens the recommended-friend screen,
	/// or tells that there is none.
	/// </summary>
	public void SC_GetRecommandFriendList( byte[] content, int beginIdx )
	{
		List<CRecFriendNode> NodeList = new List<CRecFriendNode>();
		foreach ( NameData Data in ReadList<NameData>( content, beginIdx ) )
			NodeList.Add( new CRecFriendNode( Data.ID, Data.Name ) );

		ICC.FriendMgr.SetRecommandFriend( NodeList );

		if ( NodeList.Count == 0 )
			ShowAddFriendResult( Libs.StringMgr.GetString( ENUM_STRING.NO_RECOMMAND_FRIEND ) );
		else
			UIMgr.Open( ENUM_UI.RecFriend );
	}

	#endregion
}
