/// <summary>
/// Enums and two small structs shared across the client. They name role and space states, the
/// transition IDs that move between those states, login permission results, transfer stages, note
/// hit kinds and friend relations, plus records for an avatar change and a song-list entry. Most
/// enums count up from zero in declaration order, so a member's value is its position and inserting
/// one renumbers every later member. eROLE_ST is the exception and starts at 8.
/// </summary>
public enum eROLE_ST
{
	eROLE_NONE				= 8,
	eROLE_IDLE				= 9,
	eROLE_WAIT_NOT_READY	= 10,
	eROLE_WAIT_READY		= 11,
	eROLE_DANCE_DANCING		= 12,
	eROLE_DANCE_ENDING		= 13,
	eROLE_IS_OUT			= 14,
	eROLE_IS_OFFLINE		= 15,
	eROLE_IS_DANCER			= 16,
	/// <summary>
	/// Implicitly 17, one past eROLE_IS_DANCER, so valid roles are 8 through 16; because values
	/// start at 8 it is a bound, not a count.
	/// </summary>
	eROLE_MAX,			
};

public enum eSPACE_ST
{
    // 狀態空間定義
    // 玩家自己改變
    eSPACE_DEFAULT,             // 初始,由S-C送進來
    /// <summary>
    /// Values run from 0 with no gaps, so eSPACE_DEFAULT is the state a zero-initialized field
    /// holds.
    /// </summary>
    eSPACE_DISCONNECT,	        // 斷線
    eSPACE_PROOM,	            // 個人房間 ( 為Wait Room的一種 )
    eSPACE_WAITROOM,	        // 等待房間
    eSPACE_DANCEROOM,	        // 舞蹈房間

    // Client自己改變
    eSPACE_LOGIN_CONN_GAME,	    // 正在連線至Game
    eSPACE_LOGIN_CONN_CENTRIAL,	// 正在連線至Central
    eSPACE_LOGIN_CONN_LOGIN,	// 正在連線至Login

    /// <summary>
    /// Equals 8, the number of states above it; new states belong before it to keep that true.
    /// </summary>
    eSPACE_MAX,
};

public enum eSONGLIST_PROPERTY
{
    /// <summary>
    /// The two values are separate bits, 1 and 2, so both can be set in one value at once.
    /// </summary>
    eSP_DEFAULT = 1,			// 預設，自己的歌本
    eSP_ISUPDATA = 2,			// 該首歌是否有成績被更新過
};

public enum eFUNC_ID
{
    // 靜態
    eFUNC_NONE,                 // Invalid
    eFUNC_LOGOUT,               // Logout

    eFUNC_DEFAULT_TRANSFER_TO_LOGIN_L,          // 初始狀態轉至Login_G與Login_C斷線

    eFUNC_LOGIN_L_TRANSFER_TO_LOGIN_C,          // 由Login_L轉至Login_C
    eFUNC_LOGIN_C_TRANSFER_TO_LOGIN_G,          // 由Login_C轉至Login_G
    eFUNC_LOGIN_G_TRANSFER_TO_PROOM,            // 由Login_G轉至ProomState(登入)

    // (切換時需要檢查Space狀態是否合法)
    eFUNC_PROOM_TRANSFER_TO_WAIT,               // 由ProomState轉至WaitState
    eFUNC_WAIT_TRANSFER_TO_PROOM,               // 由WaitState轉至ProomState

    eFUNC_WAIT_TRANSFER_TO_DANCE,               // 由WaitState轉至DanceState
    eFUNC_WAIT_TRANSFER_TO_WAIT,                // 不同房間之間轉換
    eFUNC_DANCE_TRANSFER_TO_WAIT,               // 由DanceState轉至WaitState

    eFUNC_PROOM_TRANSFER_TO_OPROOM,             // 由自己的ProomState轉至別人的OProomState
    eFUNC_PROOM_TRANSFER_TO_OWAIT,              // 由自己的ProomState轉至別人的OWaitState

    eFUNC_WAIT_TRANSFER_TO_OPROOM,              // 由自己的WaitState轉至別人的OProomState
    eFUNC_WAIT_TRANSFER_TO_OWAIT,               // 由自己的WaitState轉至別人的OWaitState

    // 動態 ( 跳過部份Space狀態 , 不檢查Space是否合法 , 或檢查Role的狀態 ) 
    eFUNC_DANCE_ENTER_DANCING,                  // 由"自己的"WaitRoom進入遊戲
    eFUNC_DANCE_ENTER_ENDING,                    // 由"自己的"DanceRoom進入結算畫面

    eFUNC_WAIT_READY,                           // WaitRoom內改為Ready
    eFUNC_WAIT_NOT_READY,                       // WaitRoom內改為NotReady

    eFUNC_TRANSFER_TO_OTHER_LOGIN_G,            // 由Login_L轉至Login_G,送封包給別人的Game Server,叫他斷線
   
    /// <summary>
    /// Equals 20, the number of IDs above it, and it shifts with every member inserted before it.
    /// </summary>
    eFUNC_MAX,
};

public enum PERMISSION_TYPE
{
    // Client
    PERMISSION_TYPE_NOT_READY = 0x0,
    /// <summary>
    /// Zero is NOT_READY, so a default-initialized value reads as not ready rather than OK.
    /// </summary>
    PERMISSION_TYPE_OK = 0x1,

    // Login Server
    PERMISSION_TYPE_UNKNOWN_USER = 0x2,
    PERMISSION_TYPE_DUPLICATE = 0x3,
    PERMISSION_TYPE_INVALID_ACCOUNT = 0x4,
    PERMISSION_TYPE_ACCESS_DENIED = 0x5,
    PERMISSION_TYPE_CONNECTION_FAILED = 0x6,
    PERMISSION_TYPE_CREDIT_UNSUCCESS = 0x7,
    PERMISSION_TYPE_USER_FULL = 0x8,
    PERMISSION_TYPE_VERSION_FAILED = 0x9,
    PERMISSION_TYPE_ACCOUNT_DISABLE = 0xa,
    PERMISSION_TYPE_NOT_SOBER = 0xb,
    PERMISSION_TYPE_UNDEFINED = 0xc,
    PERMISSION_TYPE_LOGIN_DENIED = 0xd,
    PERMISSION_TYPE_SERVER_CLOSE = 0xe,
};

public enum ePointCodeType
{
    /// <summary>
    /// None is 0, so a zero field reads as no hit type; the three hit kinds are 1 to 3.
    /// </summary>
    None = 0,
    SoloHit = 1,            //單向 (往上或往下皆可)
    CotinuousHit = 2,       //連續  (往上或往下皆可)  !!
    PressHit = 3,           //連續+長壓  (往上或往下皆可)
}
public enum TRANSMIT_STATUS
{
    /// <summary>
    /// Implicit values run 0 to 8 in declaration order, so a default value is the invalid NULL
    /// stage.
    /// </summary>
    TRANSMIT_STATUS_NULL,               // Invalid
    TRANSMIT_STATUS_LOGIN,              // 登入與連線中
    TRANSMIT_RECV_SERVER_STATUS,        // 收到伺服器發來的玩家登入狀態

    TRANSMIT_STATUS_WAIT_READY,         // 等待中 ( 檢查版本 )
    TRANSMIT_STATUS_READY,              // 等待完成進入遊戲畫面 ( 版本OK )
    TRANSMIT_STATUS_RECONNECT,          // 重新導入新的伺服器,等待連線
    TRANSMIT_STATUS_TIMEOUT,            // 舊版本，等待Timeout中
    TRANSMIT_STATUS_LOGOUT,             // 可登出(會關閉程式) 
    TRANSMIT_STATUS_DISCONNECT,         // 已經斷線 ( 正常結束 )
};

public enum eSONG_PROPERTY
{
    /// <summary>
    /// The only named bit; a property value with any other bit set matches no member.
    /// </summary>
    IS_FAVORITE = 0x01,		// 我的最愛
};

public enum eBB_FRIENDRELATION
{
    /// <summary>
    /// Starts at 1, and BB_FRIENDMAX is 5, one past the last relation, so valid relations are 1
    /// through 4 and zero is unnamed.
    /// </summary>
    BB_FRIENDEACHOTHER = 1,
    BB_FRIENDONLYSELF = 2,
    BB_FRIENDONLYOTHER = 3,
    BB_FRIENDNORELATION = 4,
    BB_FRIENDMAX = 5,
};

public struct TAG_CHANGE_AVATAR
{
    public long i64AvatarDBIdx;
    public uint uiAvatarID;
};

public struct TAG_SONG_LIST_DATA
{
    public long i64PlayerDBIdx;
    /// <summary>
    /// sSongID is signed 16-bit and holds at most 32767, while usSongSerial is unsigned and reaches
    /// 65535.
    /// </summary>
    public short sSongID;
    public ushort usSongSerial;
    public byte ucProperty;
};
