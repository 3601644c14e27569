/*
 * Keeps each friend's private chat history and feeds it to the whisper window. New messages go
 * into an in-memory list per friend ID through SC_GetWhisper. When a list passes its cap, or on
 * pause, quit, destroy or disconnect, the lists are appended to a per-avatar, per-friend text file
 * and cleared. OpenUI replays that file, trimmed to its newest lines, and then the unflushed list.
 * m_iCurrentShowCount tracks how much of the open friend's list the window already shows, and
 * STORE_PATH must be built in Awake before any save or load.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One chat line. Time holds a DateTime.ToBinary value, and ToString gives the file record
/// "flag,time,content", where the flag is 1 for the user's own line and 0 for the friend's.
/// </summary>
public class CWhisperContent
{
	public readonly bool IsAvatar;
	public readonly long Time;
	public readonly string Content;
	static string USER_WORD = "1,{0},{1}";
	static string FRIEND_WORD = "0,{0},{1}";
	
	public CWhisperContent( bool bIsAvatar, long lTime, string rContent )
	{
		IsAvatar = bIsAvatar;
		Time = lTime;
		Content = rContent;		
	}
	public override string ToString()
	{
		if ( IsAvatar )
			return string.Format( USER_WORD, Time, Content );
		else
			return string.Format( FRIEND_WORD, Time, Content );
	}
}

public class CWhisperMgr : MonoBehaviour 
{
	/// <summary>
	/// Format string whose {0} is the avatar ID and {1} the friend ID; it stays unset until Awake
	/// runs.
	/// </summary>
	static string STORE_PATH;
	static int WHISPER_CONTENT_CASH_MAX = 50; // do not change
	/// <summary>
	/// LoadFile keeps at most this many of the newest lines from a history file.
	/// </summary>
	static int FILE_CONTENT_CASH_MAX = 100;
	static char[] WHISPER_DATA_SPLIT = {','};
	
	/// <summary>
	/// Unflushed messages per friend ID, oldest first. Each flush clears the list, so its indexes
	/// restart at 0.
	/// </summary>
	private Dictionary< int, List<CWhisperContent> > m_CashContent = new Dictionary< int, List<CWhisperContent> >();
	
	CFriendNode m_TalkNode;
	public CFriendNode TalkNode { get { return m_TalkNode; } }
	
	/// <summary>
	/// Number of entries in m_TalkNode's cached list already passed to the window. OpenUI resumes
	/// from this index, so it must return to 0 whenever that list is cleared.
	/// </summary>
	short m_iCurrentShowCount;
	
	
	public CWhisperMgr()
	{

	}

	
	public bool IsTalkingNode( int ID )
	{
		if ( m_TalkNode != null && m_TalkNode.IsThis( ID ) )
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Appends to the friend's cached list and creates the list on first use. Adding the 51st entry
	/// triggers a flush, which leaves the list empty.
	/// </summary>
	void SaveContent( int iID, CWhisperContent Content )
	{
		if ( m_CashContent.ContainsKey( iID ) )
		{
			m_CashContent[iID].Add( Content );
			if ( m_CashContent[iID].Count > WHISPER_CONTENT_CASH_MAX )
				SaveFile( iID );	
		}
		else
		{
			m_CashContent[iID] = new List<CWhisperContent>();
			m_CashContent[iID].Add( Content );			
		}
	}

	int GetContentSize( int iID )
	{
		if ( m_CashContent.ContainsKey( iID ) )
			return m_CashContent[iID].Count;
		
		return 0;
	}
	
	CWhisperContent GetContent( int iID, int Count )
	{
		if ( !m_CashContent.ContainsKey( iID ) )
			return null;
		
		// An index at or past the end gives null; for example, Count 3 on a list of 3 entries.
		if ( m_CashContent[iID].Count <= Count )
			return null;

		return m_CashContent[iID][Count];
	}	
	void SaveFile( int iID )
	{
		string rPath = string.Format( STORE_PATH, ICC.Avatar.ID, iID );
		// AppendText creates the file if needed and writes after earlier flushes, so the file
		// keeps the history in order.
		using (StreamWriter sw = File.AppendText( rPath ) )
		{
			foreach(var data in m_CashContent[iID])
				sw.WriteLine( data.ToString() );
		}
		m_CashContent[iID].Clear();
		
		// The cache is now empty, so the show counter must restart or later entries would be
		// skipped.
		if ( IsTalkingNode( iID ) )
			m_iCurrentShowCount = 0;
	}
	
	void SaveAllFile()
	{
		// SaveFile clears only the lists and leaves the dictionary's keys alone, so iterating it
		// here is allowed; the dictionary itself is emptied afterwards.
		foreach(var data in m_CashContent)
			SaveFile( data.Key );
			
		m_CashContent.Clear();
	}
	
	string[] LoadFile( int iID )
	{
		string rPath = string.Format( STORE_PATH, ICC.Avatar.ID, iID );
		string[] rLines = null;
		
		if ( !File.Exists( rPath ) )
			return rLines;
		
		rLines = File.ReadAllLines( rPath );
		
		if ( rLines.Length > FILE_CONTENT_CASH_MAX )
		{
			string[] rNewLines = new string[ FILE_CONTENT_CASH_MAX ];
			System.Array.Copy( rLines, rLines.Length - FILE_CONTENT_CASH_MAX, rNewLines, 0, FILE_CONTENT_CASH_MAX );
			File.WriteAllLines( rPath, rNewLines );
			return rNewLines;
		}
		else
			return rLines;
	}
	
	void Awake()
	{
		STORE_PATH = Application.persistentDataPath;
		// Drops the last path segment, so the files go in the parent folder of persistentDataPath.
		STORE_PATH = STORE_PATH.Substring(0, STORE_PATH.LastIndexOf('/') );
		STORE_PATH += "/{0}_{1}.icc";
	}
	
	void Start ()
	{
		SceneMgr.SetLeaveSceneCallback( new LeaveSceneCallback( OnLeaveSecne ) );
		SceneMgr.SetDisconnectCallback( new DisconnectCallback( OnDisconnect ) );
	}
	

	void OnDisconnect()
	{
		OnDestroy();
	}
	/// <summary>
	/// Leaving that scene forgets the open chat, so the next OpenUI reloads the history from file.
	/// </summary>
	void OnLeaveSecne( ENUM_SCENE eSourceScene )
	{
		if ( eSourceScene == ENUM_SCENE.ICallCall )
		{
			m_TalkNode = null;
			m_iCurrentShowCount = 0;
		}
	}
	void OnApplicationPause( bool bLeave )
	{
		if( bLeave )
			SaveAllFile();
	}
	void OnApplicationQuit()
	{
		SaveAllFile();
	}
	void OnDestroy()
	{
		SaveAllFile();
		m_TalkNode = null;
	}
	
	public void OpenUI( CFriendNode oNode )
	{
		// Same friend as before: the window already holds the earlier lines, so only cached
		// entries not yet shown are added.
		if ( IsTalkingNode( oNode.ID ) )
		{
			UIMgr.Open( ENUM_UI.Whisper );
			CWhisperContent TmpContent = null;
			while( m_iCurrentShowCount < GetContentSize( m_TalkNode.ID ) )
			{
				TmpContent = GetContent( m_TalkNode.ID, m_iCurrentShowCount );
				AddWhisper( TmpContent.IsAvatar, System.DateTime.FromBinary( TmpContent.Time ), TmpContent.Content );
				m_iCurrentShowCount++;
			}
			UIMgr.Refresh( ENUM_UI.Whisper, ENUM_UI_UPDATE.Whisper_RePosition );
		}
		else
		{
			// New friend: clear the window, replay the file, then add the whole cache, which holds
			// the newer unflushed lines.
			m_TalkNode = oNode;
			m_iCurrentShowCount = 0;
			UIMgr.Open( ENUM_UI.Whisper );
			
			UIMgr.Refresh( ENUM_UI.Whisper, ENUM_UI_UPDATE.Whisper_ClearData );
			
			// Load from file
			string[] LoadData = LoadFile( m_TalkNode.ID );
			if ( LoadData != null )
			{
				string[] Data = null;
			    foreach (var data in LoadData)
			    {
					// The limit of 3 keeps commas inside the message text; "0,123,a,b" splits into
					// "0", "123" and "a,b".
					Data = data.Split( WHISPER_DATA_SPLIT , 3 );
					AddWhisper( int.Parse( Data[0] ) == 1, System.DateTime.FromBinary( long.Parse( Data[1] ) ), Data[2] );
			    }
			}
			
			// Use cash
			CWhisperContent TmpContent = null;
			while( m_iCurrentShowCount < GetContentSize( m_TalkNode.ID ) )
			{
				TmpContent = GetContent( m_TalkNode.ID, m_iCurrentShowCount );
				AddWhisper( TmpContent.IsAvatar, System.DateTime.FromBinary( TmpContent.Time ), TmpContent.Content );
				m_iCurrentShowCount++;
			}
			UIMgr.Refresh( ENUM_UI.Whisper, ENUM_UI_UPDATE.Whisper_RePosition );
		}
		// Opening the chat counts as reading it, which also lowers the global unread total.
		oNode.MsgNotify = 0;


	}
	
	public bool SendPersonWhisper( string rMessage, CFriendNode oNode = null, byte yColor = 0, byte yState = 0 )
	{
		if ( oNode == null )
			oNode = m_TalkNode;
		
		if( oNode == null || rMessage.Length == 0 )
			return false;
		
		if( !oNode.Online )
			return false;
		
		if ( Libs.FilterMgr.IsBlock( rMessage ) )
		{
			CMsgBoxUI.CreateMessageBox( Libs.StringMgr.GetString( ENUM_STRING.FILTHY_TALK ), MessageBoxType.eNotification );
			return false;
		}
		
		ICC.PacketMgr.CS_PersonWhisper( oNode.ID, oNode.Name, rMessage, yColor, yState );
		// The sent line is stored and shown through the same path as a received one, marked as the
		// user's own.
		SC_GetWhisper( true, oNode, ENUM_MSG_TYPE.WHISPER, yColor, rMessage );
		return true;
	}
	
	public void SC_GetWhisper( bool IsSelf, CFriendNode oNode, ENUM_MSG_TYPE eType, byte yColor, string rContent )
	{
		System.DateTime CurrentTime = System.DateTime.Now;

		SaveContent( oNode.ID, new CWhisperContent( IsSelf, CurrentTime.ToBinary(), rContent ) );
		
		if ( UIMgr.IsVisible( ENUM_UI.Whisper ) && IsTalkingNode( oNode.ID ) )
		{
			AddWhisper( IsSelf, CurrentTime, rContent );
			UIMgr.Refresh( ENUM_UI.Whisper, ENUM_UI_UPDATE.Whisper_RePosition );
			// If SaveContent just flushed, the list size is 0 and the counter, already reset to 0,
			// stays there. Otherwise the counter advances to cover the line just shown.
			if ( m_iCurrentShowCount < GetContentSize( oNode.ID ) )
				m_iCurrentShowCount++;
		}
		else
			oNode.MsgNotify++;

		// Only received lines move the friend's talk time, which orders friends within groups.
		if ( !IsSelf )
			oNode.LastTalkTime = Time.time;
	}
	void AddWhisper( bool IsSelf, System.DateTime oTime, string rContent )
	{
		if ( IsSelf )
			UIMgr.Refresh( ENUM_UI.Whisper, ENUM_UI_UPDATE.Whisper_AddUserContent, rContent, oTime );
		else
			UIMgr.Refresh( ENUM_UI.Whisper, ENUM_UI_UPDATE.Whisper_AddFriendContent, rContent, oTime, m_TalkNode.Name );
	}
}
