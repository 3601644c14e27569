using UnityEngine;

namespace NSNetwork
{
	public class NetworkConst
	{
		// Client -> Server
		public const int MB_GAME								= 1;	

		public const int MAX_LOBBY								= 30;

		public const string PathName							    = "PathCSV";		

		public const int NETWORK_VERSION						= 1;

		// packet length
		public const int CMD_LEN								= 1;
		public const int SIZE_LEN								= 2;
		public const int CHECKSUM_LEN							= 2;
		/// <summary>
		/// First checksum byte; it sits right after the sequence-number byte (offset 3 + 1 = 4).
		/// </summary>
		public const int CHECKSUM_OFFSET1						= 4;
		/// <summary>
		/// Second checksum byte, so CHECKSUM_OFFSET1 + 1 and the last header byte (index 5 of a
		/// 6-byte header).
		/// </summary>
		public const int CHECKSUM_OFFSET2						= 5;
		public const int NUMBER_PACKET_LEN						= 1;
		/// <summary>
		/// Sequence-number byte follows the 3-byte command and size prefix.
		/// </summary>
		public const int NUMBER_PACKET_OFFSET					= 3;
		/// <summary>
		/// Command byte plus size field (1 + 2 = 3). Keep in step with CMD_LEN and SIZE_LEN.
		/// </summary>
		public const int PACK_CMDSIZE_LEN						= 3; // CMD_LEN + SIZE_LEN
		/// <summary>
		/// Header is 6 bytes: 1 command byte, 2 size bytes, 1 sequence-number byte at offset 3,
		/// then 2 checksum bytes at offsets 4 and 5. Moving any field means updating every offset
		/// constant together.
		/// </summary>
		public const int PACK_HEADER_LEN						= 6;

		/// <summary>
		/// 16 elements of 192 bytes each: 16 * 192 = 3072.
		/// </summary>
		public const uint ELEM_MAX_SIZE							= 3072;  // 16 * 192 byte

		/// <summary>
		/// 10240 bytes = 10 * 1024.
		/// </summary>
		public const int DEFAULT_MAX_FLOW						= 10240;	// 10K	

		public const uint BLOCK_PER_SOCKET						= 25;

		public const uint MAX_SOCKET_BUFFER_SIZE				= 300;

		/// <summary>
		/// Twice 1280 bytes (1.25K * 2 = 2560); one packet including its 6-byte header must fit in
		/// this.
		/// </summary>
		public const int MAX_PACKET_SIZE						= 2560; // (1.25K * 2)	

		/// <summary>
		/// Milliseconds: 10000 = 10 seconds.
		/// </summary>
		public const uint EXCEPTION_PERIOD						= 10000;	// 10s

		public const int USER_EMAIL_LENGTH						= 17;

		public const int USER_PLAYER_EMAIL_LENGTH				= 256;

		public const int USER_NICKNAME_LENGTH					= 100;

		public const int TIME_LENGTH							= 20;

		public const int EMAIL_LENGTH							= 17;

		public const int URL_LENGTH								= 100;
		public const int USER_PASSWORD_LENGTH					= 15;

		/// <summary>
		/// Milliseconds between keep-alive sends: 2000 ms = 2 seconds.
		/// </summary>
		public const double	KEEP_ALIVE_PULSE					= 2000;			// 2초

		public const int MAX_GIFT_RECORD_NUM					= 50;	// 선물 기록

		/// <summary>
		/// Equals eEQUIP_KIND.EQK_MAX (9); arrays indexed by eEQUIP_KIND are sized by this, so both
		/// must change together.
		/// </summary>
		public const int EQUIPS_MAX								= 9;

		/// <summary>
		/// Equals eANGEL_EQUIP_KIND.AEQK_MAX (7); keep both in step.
		/// </summary>
		public const int ANGEL_EQUIPS_MAX						= 7;

		/// <summary>
		/// 12000, six keep-alive pulses of 2000; the timeout must stay longer than the pulse or a
		/// live connection would time out.
		/// </summary>
		public const int TIMEOUT_PULSE							= 12000;               

		public const int MAX_PLAYER_USER						= 6;	// 한 게임 화면에서 보여줄 수 있는 최대 가능 인원 수

		public const int MAX_COOKY_KIND							= 6;

		public const int ROOM_MAX_DESK							= 12;		// 방 최대 가능한 사이즈

		public const int MAX_SHOW_DESK_NUM						= 100;    // 최대 가능한 방 숫자       
	
		// 게임 화면에서 보여줄 수 있는 최대 방  개수
		public const int MAX_SHOW_VIP_DESK_NUM					= 20;	

		public const int MAX_ITEM_PRICE							= 6;

		public const int								MAX_TOUCHOBJ = 3;

		public const int MTITLE_MAX				= 27;
		public const int MBRIEF_MAX				= 123;
		public const int MTITLE_PAGE_MAX				= 6;
		
		/// <summary>
		/// 20 * 3 + 3 = 63.
		/// </summary>
		public const int MCONTENT_MAX				= 20 * 3 + 3;

		public const int FULLITOCD_MAX_LIST				= 10;

		public const int MAWARD_MAX				= 10;
		public const int GCOS_MAX_LIST				= 10;

		public const int GCOC_MAX_LIST				= 10; 

		public const int GCOND_BYTES				= 4;

		public const int MAX_PACKET_COUNT				= 10;
		public const int MAX_PIC_ITEM_PACKET_COUNT				= 20;

		public const int MAX_COMMODITYS_NAME				= 41;

		public const int MAX_COMMODITYS_DESC				= 97; 
		
		public const int SONGLIST_MAX				= 10;
		public const int NONE				= 0;
		public const int MAX_SONGER				= 41;
		public const int MAX_SONG_NAME				= 41;
		public const int MAX_SONG_LIST				= 500;
		public const int MAX_WAIT_SONG_LIST				= 10;
		
		public const int MAX_CHATROOM_NUM				= 20;

		// 게임 내부에서 가지고 있을 수 있는 최대 가능한 방 개수
		public const int ROOM_MAX_POPULAR				= 100; 

		public const float WAIT_SEND_UPDATE_FRIENDLIST = 10.0f;
		public const float CHECK_JOIN_FAN_TIME = 5.0f;

		public const int	MAX_RES_2D						= 16;		// 2D resource 16개 
		public const int	MAX_RES_3D						= 16;		// 3D resource 16개 
		public const int	MAX_DANCE_SCENE					= 20;		// 20개 dancescene 

		public const int ALREADY_CREATE_ROLE = 1;

		public const int MAX_EQUIPOFCREATE = 100;
		public const int MAX_BASE_EQUIPOFCR = 5;

		public const int USER_FB_NAME_LENGTH = 100;

		public const int INTEGRATE_BOARD_LENGTH	= 200;

		public const int MAX_PACK_FRIENDS_REQ	= 200;	/// Flash to Unity

		public const int MAX_PACK_FRIENDS_ACK	= 8;	/// Unity to Flash
		
		public const int MAX_SHADOW_COLOR		= 5;

		public const int MAX_MSG_LENGTH			= 100; // NetworkCommon 에서 사용

		public const int MAX_LEVEL				= 999; // level

		/// <summary>
		/// 999999999 fits in a signed 32-bit int (max 2147483647), so adding two capped values
		/// still does not overflow.
		/// </summary>
		public const int MAX_GCOIN				= 999999999; // NetworkCommon 에서 사용
		public const int MAX_MCOIN				= 999999999; // 사용 안함

		public const int KO_DOENEMY_NUM			= 100; // КО : 친구 추가 가능 숫자

		public const int KISS_DOLOVER_NUM		= 10; // 뽀뽀 : 더 좋은 친구 추가 가능 숫자

		public const int MAX_BOARD_MESSAGE_NUM	= 10; // 게시물 최대 숫자 : v0.84 ST

		public const int PACK_MAX_DETAIL_NUM	= 10;
		public const int LUCKYBAG_MAX_DETAIL_NUM	= 40;
		public const int MAX_NOLOGIN_DANCE_NUM  = 5;

		/// <summary>
		/// Aliased so a personal room always holds as many people as it has desks; changing
		/// ROOM_MAX_DESK changes this too.
		/// </summary>
		public const int MAX_PEOPLE_IN_PROOM = ROOM_MAX_DESK;
		/// <summary>
		/// Aliased to the per-screen player limit, so a waiting room never holds more avatars than
		/// one game screen shows.
		/// </summary>
		public const int MAX_PEOPLE_IN_WROOM = MAX_PLAYER_USER;			// 6명

		public const int MREWARDS_MAX = 3;

		/// <summary>
		/// Bytes per UTF-16 code unit; multiply a character limit by this to get its byte size on
		/// the wire.
		/// </summary>
		public const int UNICODE16_WORD_BYTE_LENGTH		= 2;

		public const int MAX_MESSAGE_INPUT = 49;
		public const int MAX_MESSAGE_INPUT_NEW = 30;
		public const int MAX_MESSAGE_NEWCHATBOX_LENGTH = 50;
		public const int MAX_MESSAGE_COUNT = 100;

		/// <summary>
		/// Relative folder prefix written with a doubled slash as stored.
		/// </summary>
		public const string ASSETBUNDLES_PATH = "assetbundles//";
		public const string CACHE_LICENSE_VER_FILE = "CacheLicenceVersion";		
		public const string XMl_VER_CHECK_FILE = "XmlVersionCkeck";
		public const string XMl_VER_FILE = "XmlVersion";

		public const int MAX_PACK_DANCE_CHALLENGE_NUM	= 100;

		public const int MAX_DANCER_LIST = 999;

		/// <summary>
		/// Kept below MAX_DANCER_LIST (999), so a full list is sent over several batches.
		/// </summary>
		public const int MAX_DANCER_LIST_SEND_COUNT = 99;

		public const int MAX_TIME_LIMIT_SEND_COUNT = 99;

		/// <summary>
		/// Base ID for song items; a song item ID is this base plus the song's own index.
		/// </summary>
		public const int SONGITME_HEAD_ID = 24000000;

		public const int MAX_ANGEL_PROC_GIFT_LIMITED = 10;

		/// <summary>
		/// The idle timers below are uint whole-number counts; their comments give different
		/// durations, so check the unit at the use site before changing them.
		/// </summary>
		public const uint IdleWarningTime = 4;     //웹에서 5분, 클라이언트 우선 10초.
		public const uint IdleKickAssTime = 5;      //웹에서 5분, 클라이언트 우선 10초.
		public const uint AniBroadCast = 10;       //웹에서 10초 클라이언트 우선 10초.
		public const uint IdleTime = 5;            //웹에서 15초 클라이언트 우선 10초.

		public const byte		PERCENT_100 = 100;

		public const int		MAX_SEND_FRIEND_NUM = 220;
		public const int		MAX_MONTH_DAY = 31;
		public const int		MAX_SCRATCH_LIST = 10;
		public const int USER_ACCOUNT_INCORD_LENGTH = 66;

		public const int MAX_FBFbPictureSize = 720;

		/// <summary>
		/// Field-of-view angles in degrees for the main camera at its near and far zoom ends.
		/// </summary>
		public const float MAIN_CAMERA_FOV_NEAR = 30.0000f;
		public const float MAIN_CAMERA_FOV_FAR = 49.60122f;

		public const int MAX_GIFT_MSG_COUNT = 20;
		public const int MAX_GIFT_MSG_LENGTH = 64;

		public const int iMAX_SANDBAG_APPEAR_NUM = 5; // 샌드백 등장개수

		public const int MAX_ASK_FRIEND_HELP = 10; // 최대 도움 요청 개수
		public const int MAX_ALREADY_FRIEND_HELP = 8;
		
		public const int ACTION_MISSION_OPEN_PAY = 5301;

		public const uint MAX_NEWPLAYER_COMPLETE_MISSION = 100;

		public const int MAX_RANK_LIST_COUNT = 10;
		public const int BILLBOARD_TOP_COUNT = 50;
		public const int BILLBOARD_ORDER_COUNT = 5;
		
		public const int MAX_ACHIEVEMAP_NUM = 10;
		public const int LATEST_ACHIEVEMAP_NUM = 4;

		/// <summary>
		/// Avatar visibility distances; Near is larger than Far, so code that picks among them must
		/// go by the names as defined here, not by their order.
		/// </summary>
		public const float AVA_VisibleDistance_Normal = 20.0f;
		public const float AVA_VisibleDistance_Far = 33.0f;
		public const float AVA_VisibleDistance_Near = 40.0f;

		public const int MAX_BGM_LIST				= 40;
		public const int MAX_BGM_ALREADY_LIST		= 100;
		public const int MAX_BGM_LIST_ACK			= 100;
		public const int MAX_BGM_LIST_DETAIL_ACK	= 4;
		public const int MAX_BGM_MSG_BROADCAST_LENGTH = 100;
		
		
		public const int iNPC_Count		= 100;
		public const int MAX_NPC_USEDDATA		= 50;


		#region enum
		// 방가입유저리스트의 요청 타입 
		public enum eCHANGE_MISSION_GOAL	: int
		{
			/// <summary>
			/// Values start at 1, and CHANGE_MAX marks the end for range checks, so 0 is not a
			/// valid goal.
			/// </summary>
			CHANGE_INVITE = 1,
			CHANGE_SHOW_COIN = 2,
			CHANGE_MAX = 3,
		};

		// 게임 연결 종류
		public enum eConnectID
		{
			LOGIN,
			CENTERIAL,
			GAME,
			FLASH,
		};

		public enum eVALUEC_TYPE
		{
			/// <summary>
			/// PLAYER_GCOIN through PLAYER_SONGNUM take 2 to 5 in order, and PLAYER_PICTURE is
			/// pinned at 6 so adding a member between them would collide.
			/// </summary>
			PLAYER_LV			= 1,
			PLAYER_GCOIN,
			PLAYER_FRIENDSNUM,
			PLAYER_MCOIN,
			PLAYER_SONGNUM,
			PLAYER_PICTURE		= 6,
		};

		// 유저 성별 ( Boy, Girl )
		public enum eGENDER
		{
			eG_None,
			eG_Boy,
			eG_Girl,
			eG_Angel
		};

		// 도전 미션 성공, 실패 시 타입 
		public enum eCR_ACK
		{
			CR_OK = 0,
			CR_FAIL
		};

		public enum eMISSION_TIME_TYPE
		{
			MTIME_NONE	= 0,	// 없음
			MTIME_TAKE  = 1,	// 획득후 시간
			MTIME_OPEN  = 2,	// 설정된 시간
			MTIME_LIMIT = 3,	// 아바타는 획득후 10분만 노출되고 10분이 지나면 소멸됩니다. 클라에 아이템에 대한 데이터 있을 시 
		};

		/// <summary>
		/// Numbers are sent as raw values, so the gaps (16 to 32) must stay unused, and
		/// eMISSION_MAX stays one past the last real type.
		/// </summary>
		public enum eMISSION_TYPE
		{
			eMISSION_CALLPOST		= 1,	// 호출 미션
			eMISSION_MUI			= 2,	// 우측 혀랑 뚫기.
			eMISSION_BC				= 3,	// 반바지랑, 비키니 
			eMISSION_SM				= 4,	// 쓰리점
			eMISSION_ANGEL			= 5,	// 천사 입장, 무드 돈으로 입장.
			eMISSION_GUIDE			= 6,
			eMISSION_MUI_GUIDE		= 7,
			eMISSION_DAY			= 8,	// 매일 수행 
			eMISSION_SONG			= 9,	// 노래 수행
			eMISSION_ROOM			= 10,	// 방 ( 클라 이용 )
			eMISSION_RANDOM			= 11,	// 랜덤 노래 
			eMISSION_LOGIN_AWARD	= 12,	// 로그인 보상.

			eMISSION_EGG_FEED_CORRECT = 13,
			eMISSION_EGG_FEED_WRONG = 14,
			eMISSION_EGG_GET_REWARD = 15,

			eMISSION_ACTION         = 33,	// 액션 미션.
			eMISSION_LIMIT_TIME = 34,

			eMISSION_NEWPLAYER_RECORD = 35,	// 신규 유저 기록 갱신
			eMISSION_QUIZ = 36,
			eMISSION_MAX			= 37,
		}

		// ProcMgr : NPC 등장을 위한 행동 ( point to avatar, point to room ) 
		public enum ePickMe
		{
			MY_ANGEL_NEWBIE		= 0,
			MY_ANGEL			= 1,

		};

		// 오른쪽 하단에 알림창에 변화 내용
		public enum eChangeAreaMissionClient
		{
			VISIT_LOGOUT_FRIEND	= 1,	// 오프라인 상태인 친구 초대
			VISIT_FRIEND		= 2,	// 친구 방문
			JOIN_DESK			= 3,	// 게임 방 입장
		}

		/// <summary>
		/// The angel slot order differs from eEQUIP_KIND (no shoes, BACK is 4, HOLD is 5), so never
		/// cast between the two enums.
		/// </summary>
		public enum eANGEL_EQUIP_KIND
		{
			AEQK_HAIR               = 0,	// 머리
			AEQK_FACE               = 1,	// 얼굴
			AEQK_BODY               = 2,	// 몸
			AEQK_PANTS              = 3,	// 바지
			AEQK_BACK               = 4,	// 등 
			AEQK_HOLD               = 5,	// 손에 들기
			AEQK_TOP				= 6,	// 상반신
			/// <summary>
			/// Count of real slots; NONE is placed after MAX so loops up to MAX skip it.
			/// </summary>
			AEQK_MAX				= 7,
			AEQK_NONE               = 8,	// 아무것도 아님
		};

		public enum eASK_HELP_TYPE
		{
			ASK_NEED_NUM_LEVEL_NONE		= 0,
			ASK_GIFT_BOX				= 1,
			ASK_NEED_NUM_LEVEL_MAX		= 2,
		};

		public enum eASK_LEVEL
		{
			ASK_LEVEL_NONE		= 0,
			ASK_LEVEL_1			= 1,
			ASK_LEVEL_2			= 2,
			ASK_LEVEL_3			= 3,
			/// <summary>
			/// Sentinel one past the highest real level (3).
			/// </summary>
			ASK_LEVEL_MAX		= 4,
		};

		/// <summary>
		/// Explicit IDs with gaps; keep the numbers fixed, because they are matched by value and
		/// renumbering breaks that.
		/// </summary>
		public enum eAffairID
		{
			CTRLER_UI								= 15,
			CTRLER_GAMEPROC							= 17,
			CTRLER_PICK_LEFT_TIP					= 19,
			CTRLER_PICKME							= 26,
			CTRLER_EXPPICMSG_MUI_GUILD				= 32,
			CLIENTCTRL_NOTIFY_CHANGE_AREA			= 33,
			CLIENTCTRL_NOTIFY_FRIEND_NUM			= 35,
			CLIENTCTRL_NOTIFY_RAND_PLAY_SONG		= 36,
			CLIENTCTRL_NOTIFY_SEND_INTERACTION_GIFT	= 37,
			CLIENTCTRL_NOTIFY_INVITE_DANCER			= 40,
			CLIENTCTRL_NOTIFY_INVITE_FRIEND			= 41,
			CLIENTCTRL_NOTIFY_NOTIFY_DANCER_SUCCESS	= 42,
			CLIENTCTRL_NOTIFY_PLAYER_VALUE			= 57,
			CLIENTCTRL_NOTIFY_JOIN_FAN				= 61,
			CLIENTCTRL_NOTIFY_GET_RANDOM_PLAY_SONG	= 62,
			CLIENTCTRL_NOTIFY_NO_ONLINE_FRIEND		= 63,
			CLIENTCTRL_NOTIFY_ANGEL_BECOME_BABY		= 64,
			CLIENTCTRL_NOTIFY_FULL_SCREEN			= 65,
			CLIENTCTRL_NOTIFY_DANCE_FULL_SCREEN		= 66,
			CLIENTCTRL_NOTIFY_DRESSROOM_PHOTO		= 85,
			CLIENTCTRL_NOTIFY_CHANGE_ROOM_VIEW		= 86,
			CLIENTCTRL_NOTIFY_PICK_BONUS_BTN		= 88,
			CLIENTCTRL_NOTIFY_PICK_NEWPLAYER_MAP_BTN	= 90,
		};

		public enum eAngelType
		{
			eEgg,
			eHuman,
		};

		// 이펙트 옷은 포함 시키지 않음, 이펙트옷 별도로 처리.
		public enum eEQUIP_KIND
		{
			EQK_HAIR = 0,	// 머리
			EQK_FACE = 1,	// 얼굴
			EQK_BODY = 2,	// 몸
			EQK_PANTS = 3,	// 바지
			EQK_SHOES = 4,	// 신발
			EQK_BACK = 5,	// 등 
			EQK_TOP = 6,	// 상반신
			EQK_EFFECT = 7,	// 이펙트 ( 특정 랜덤으로 나오게 하는 얼굴 id 적용 )
			EQK_HOLD = 8,	// 손에 들기
			EQK_MAX = 9,	// 맥스
			EQK_NONE = 10, 	// 아무것도 아님
		};

		/// <summary>
		/// Order is the reverse of eGENDER (here girl is 0), so convert by name, not by numeric
		/// value.
		/// </summary>
		public enum ePlayerSex
		{
			eGirl,
			eBoy
		};

		/// <summary>
		/// eNS_END closes the first sequence at 8; the later steps start at 10 and 13, leaving 9
		/// and 12 unused.
		/// </summary>
		public enum eNEWBIE_STEP
		{
			eNS_PROOM = 0,    // 게임 시작 하면서 뜨는 첫 팝업
			eNS_WAIT,         // 대기실 로딩 후
			eNS_PLAY,		  // 대기실 - play - 음악 등록 - 게임 시작하기
			eNS_RET_WAIT,     // 만약 다시 대기실로 돌아가면 -> 대기실 on01 팝업
			eNS_SHOP,         // 상정으로 이동
			eNS_DRESS,        // 드레싱룸 -> 상의 선택
			eNS_EXIT_DRESS,   // 드레싱룸 반드시 나가기로 함 
			eNS_RET_PROOM,    /// 게임대기실로 이동
			eNS_END,

			eNS_MUSIC_START = 10,        // 뮤턴트 유아 준비
			eNS_GAME_END,         // 하트 유아가 춤추고 있을 때 -> 
			eNS_DRESSING_BEGIN_NPC = 13,
			eNS_ARROW_AVATAR,
			eNS_HIT_AVATAR,
			eNS_DRESSING_BTN_OPEN,
			eNS_ARROW_DRESSING_BTN,
			eNS_HIT_DRESSING_BTN,
			eNS_HIT_ITEM_PIC,
			eNS_CLOSE_BEGINNER_MAP,
		};

		// 유니티 내부에서 진행하는 메시지 종류.
		public enum eLOG_TYPE
		{
			eLT_POST,
			eLT_NOTIFY,			/// 알림 메시지
			eLT_INVITE,
			eLT_SYSTEM_INFO,	/// 시스템 정보
			eLT_LOADING,		/// 게임 시작 후
			eLT_NEWBIE,			/// 초보자 튜토리얼 & ENTER 가이드 관련 정보
			eLT_IDLE,			/// guest 정보
			eLT_GO_SHOP,		/// 상점에 이동
			eLT_AD_GAME,		/// 게임 하기 이동
			eLT_PROFILE,		/// 로그 프로파일.
			eLT_DANCE_PROC,		/// 춤추기 과정
			eLT_POST_PROC,		/// 게시물 과정
			eLT_CDN_TEST,		/// CDN 테스트
			eLT_ENTER_ROOM,		/// 방 입장
			eLT_SEND_MESSAGE_INVITE,	// 코인 구매 팝업 관련 
			eLT_PAYMISSION,		/// 유료화 미션 사항
			eLT_PRT_SCR,		/// 프린트 스크린 저장
			eLT_CHAT_IN,		/// 채팅 입장 
			eLT_CHAT_OUT,		/// 채팅 퇴장 
			eLT_ASKHELP,		/// 불000 버튼 테스트
			eLT_OPEN_RANK_LIST,	/// 랭킹 리스트 보기
			eLT_RANK_TO_SHOP,	/// 랭킹에서 상점으로 이동
			eLT_JOIN_FANS,		/// 가입팬 번 넘버 메시지 저장
			eLT_EXIST_IN_CHAT,	/// 채팅 방에 혼자 들어와 있었음
		};

		// 춤을 추어서 얻는 게시물 종류 (DataMgr::IsDancePost 에서 사용)
		public enum eDANCE_GIFT_TYPE
		{
			DANCE_GIFT_NONE = 0,		// 이것 입니다.
			DANCE_GIFT_RUN,				// 도전 미션 
			DANCE_GIFT_MSDAY,			// 기념
			DANCE_GIFT_REWARDSONG,		// 무료 곡 리워드 
			/// <summary>
			/// Count of gift kinds, not a gift kind itself.
			/// </summary>
			DANCE_GIFT_MAX,				// 기념 종류 최대 개수.
		}

		public enum eDANCE_PROC
		{
			eDP_DANCE_BTN,
			eDP_START_NOW,
			eDP_ARROW_ST,
			eDP_LOAD_TIME,
			eDP_LOAD_TOO_LONG,	/// 노래 재생 로딩 너무 오래. 
			eDP_FAIL,			/// 노래 재생 못함
		};

		// 방 입장 행동에 따른 메시지 전송을 위한 열거체.
		public enum eENTER_ROOM
		{
			eER_CREATE_ROOM,
			eER_PUBLIC_ROOM,
			eER_FRIEND_ROOM,
			eER_INVITE_ROOM,
			eER_CLICK_ROOM,
		};

		// 알림창을 위한 게시물 정보를 저장
		public enum eBOARD_DATA_TYPE
		{
			eFB_POST,		/// 페북 게시물
			eINVITE,		/// 친구 초대 (FB 포함)
			eRECEIVE_GIFT,	/// 선물 보낸 것
			eRECEIVE_POST,
			eDAILY_GIFT,
			eRECEIVE_DANCER,
			eTRANS_POINT,
			eINVITE_FRIEND,
			eSCRATCH,		// 스크래치 받은 것
			eREQUEST_HANB,	// 한밥콘 적은것
			eHelpFriend,	// 친구의 도움
			eThankHelpFriend, // 친구의 도움에 대해 답을 한 것
			eRECEIVE_BGM,
		};

		public enum eBROWSER_TYPE
		{
			eDefault,
			eIE6,
			eIE7,
			eIE8,
			eFireFox,
			eSafiraOrGoogle,
			eOpera,
		};

		public enum eCheckItemUnPackFrom
		{
			ItemUI,
			BackPack,
		};

		// 페북 로직를 통한 접속자 로그인정보( 가입, 가입성공, 로그인, 가입창보기 )를 저장하기 위한 enum
		public enum eFB_ENTER_PROGRESS
		{
			FEP_NONE = 0,
			FEP_LOGIN,						/// Login, 로그인하기 (평소 로그인도 포함)
			FEP_SEE_CREATE,					/// 가입창보기, 가입하기 들어감
			FEP_CREATE_SUCCESS,				/// 가입할 때 이미 페북 정보가 남아있어서 자동 로그인 함, 페북 캐릭터 생성 성공
			/// <summary>
			/// Count sentinel, not a login state.
			/// </summary>
			FEP_MAX,						
		};

		public enum eFB_POST_INDEX_KIND
		{
			FKID_POST					= 0,
			FKID_INVITE					= 1,
			FKID_NOTIFY					= 2,	
			FKID_SENDMESSAGE			= 3,	// 선물보내기, 도움요청하기
			FKID_ASKHELP				= 4,
			/// <summary>
			/// Count of index kinds; arrays indexed by this enum use FKID_MAX as their length.
			/// </summary>
			FKID_MAX					= 5,
		};

		public enum eFB_POST_INDEX_TYPE
		{
			FPIT_INSERT					= 0,
			FPIT_SELECT					= 1,
			/// <summary>
			/// Count sentinel for the insert/select index types.
			/// </summary>
			FPIT_MAX					= 2,
		};

		public enum eFBPost
		{
			Login,
			CreateBoyRoleSuccess,
			CreateGirlRoleSuccess,
			RoleLevelUP,
			AngerLevelUP,
			AngerBorn,
			GetNewSong,
			NewScoreRec,
			ScoreS,
			InviteFriend,
			SendGift,
			SendSuperise,
			GetGoodHang,
			KoYou,
			KissYou,
			HopeItem,
			DanceGift,
			DoEnemy,
			DoLover,
			SnapPic,
			GetSuperiseGood,
			GetSuperiseBad,
			ShareKOMoney,
			ShareKissGift,
			OpenAward,
			CPDanceChallengeOtherWin,
			CPDanceChallengeOtherLose,
			KoMe,
			KissMe,
			DanceWithFriend,
			GetDancerMoney,
			Revenge,
			ComeBackRevenge,
			Scratch_Big,
			Scratch_Me,
			CPDanceChallengeWin,
			CPDanceChallengeLose,
			StickerBookCheckGift,
			RequestHanb,
			GiftThankBackPost,
			GiftGetFlower,
			GiftGetBear,
			FindAngelWinInOthersRoom,
			FindAngelLoseInOthersRoom,
			FindAngelWinInChat,
			FindAngelLoseInChat,
			FinishPayGuidingMission,
			BabyGiveGift,
			IsTheChampionInFullTableBattleMode,
			IsTheChampionInFunMode,
			FindAngelWinInMyRoom,
			FindAngelLoseInMyRoom,
			GiftGetFlower_BlueRose,
			GiftGetFlower_YellowRose,
			GiftGetBear_Fat,
			GiftGetBear_Strawberry,
			GiftGetFountain_Heart,
			BillboardSeeAvatar,
			AchievePostOne,
			AchievePostTwo,
			AchievePostThree,
			AchievePostFour,
			AchievePostFive,
			AchievePostSix,
			AchievePostSeven,
			AchievePostEight,
			AchievePostNine,
			AchievePostTen,
			AchievePostEleven,
			AchievePostTwelve,
			AchievePostThirteen,
			AchievePostFourteen,
			AchievePostFifteen,
			AchievePostSixteen,
			AchievePostSeventeen,
			AchievePostEighteen,
			AchievePostNineteen,
			AchievePostTwenty,
			AchievePostTwentyOne,
			AchievePostTwentyTwo,
			AchievePostTwentyThree,
			AchievePostTwentyFour,
			AchievePostTwentyFive,
			AchievePostTwentySix,
			AchievePostTwentySeven,
			AchievePostTwentyEight,
			AchievePostTwentyNine,
			AchievePostThirty,
			GiftGetCat,
			GiftGetGhost,
			OnDemandSongToReceiver,
			OnDemandSongSeeAvatar,
			FlyLanternWish_LOVE,
			FlyLanternWish_FRIENDSHIP,
			FlyLanternWish_STUDY,
			FlyLanternWish_HEALTH,
			FlyLanternWish_WEALTH,
			OnDemandSongToThanks,
			GiftGetXmas1,
			GiftGetXmas2,
			/// <summary>
			/// Count of post kinds; add new posts before MAX so existing numbers stay the same.
			/// </summary>
			MAX,
		};

		public enum eFBUrlToPic
		{
			eMyDataMgr,
			ePlayerDataMgr,
			eDeskMasterPic,
			eBannerPic,
			eFriendsPic,
			eInviteFriendsPic,
			eMatchFriendsPic,
			eTableListPic,
			eMainSceneSandbagAndBackPack,
			eCommonGetFBPic,
			eIntegrateMessage,
		};

		// 로그인 결과 메시지.
		public enum eLOGIN_MSG
		{
			success,	// 성공 로그인.
			empty,		// 비어있음 
			error,		// 에러 
			exist,		// 이미 있음 
			none,		// 없음
			passerror,	// 비번 틀림 
			linkerror,	// 물림 
			nomoney,	// 돈 없음 
			serverfull,	// 서버 꽉차서 못들어옴 
			versionerror,	// 클라이언트 버전 호환 안됨 
			hockid,  // 임시저장 캐릭터가 존재해서 접속 할수 없다
		};

		// 로그인 후 게임 안에서 사용자 이동 부분 체크를 위한 Level Name
		public enum eLV_NAME
		{
			/// <summary>
			/// -1 marks "not moved yet", so Login can stay 0.
			/// </summary>
			eLV_NONE = -1,	// 로그인 후 이동 하지 않았음.
			Login = 0,		// 로비에 있음
			PersonalRoom,	//  자유게임방에 있음
			simpleScene		// 간단한 씬
	   };

		// 게임 내 내 아바타 또는 다른 사람 아바타 정보 체크
		public enum eTrainBtnID
		{
			NONE,
			PbtnPMainDance,
			PbtnOpenTable,
			PbtnSelectGame,
			PbtnSelectMode,
			PbtnSelectLevel,
			PbtnSelectCheck,
			WbtnWMainSelectSong,
			WbtnCheckSong = 9,
			WbtnSendSongCheck,
			WbtnCloseSongWindow,
			WbtnWMainGoDance,
			DbtnGetGift,
			DbtnGetOtherGift,
			AbtnAngelCare = 16,
			AbtnAngelCareItem,
			CbtnWarningClose = 20000,
			/// <summary>
			/// Pinned back down to 19 after the 20000 entry so the members that follow continue
			/// from 20 onward.
			/// </summary>
			DbtnCloseEndWindow = 19,
			NbtnNPCDiaChk = 22,
			CbtnWarningChk = 20001,
			WSelectSongGrp = 24,
			PGrpMissionAngel,
			CbtnShop,
			CShopBtnBG,
			CShopBtnBuy,
			CShopCheckBuy,
			CShopSendGift,
			CShopBuyConfirmClose,
			CShopClose,
			CInviteBtn,
			CDressingClothesBtn,
			CClothesItem,
			CDressingViewBtn = 37,
			CDressingRoomConfirm,
			CMUIGuideConfirmBtn,
			CMUIGuideCloseBtn,
			WbtnWGoBackProom,
			WbtnWbtnStart,
			CShopMoreColor,
			CShop2ndColor,
			CBeginnerMapBtn,
			CBeginnerMapCloseBtn,
			/// <summary>
			/// MAX ends the sequential button IDs at 47; the window IDs from 10000 and the warning
			/// IDs from 20000 come after it and are not counted by it.
			/// </summary>
			MAX,
			WarningCancel = 20000,	// 첫번째 취소 버튼
			WarningConfirm1,		// 첫번째 확인 버튼
			WarningConfirm2,		// 두번째 확인 버튼
			win_Advanced	= 10000,        // win_Advanced
			win_AngelChkName,               // win_AngelChkName
			win_AngelColorConfirm,               // win_AngelColorConfirm
			win_AngelCreated,               // win_AngelCreated
			win_AngelItem,               // win_AngelItem
			win_AngelManager,               // win_AngelManager
			win_AngelSetName,               // win_AngelSetName
			win_BackPack,               // win_BackPack
			win_ChatBox,               // win_ChatBox
			win_Closet,               // win_Closet
			win_CreateRole,               // win_CreateRole
			win_DownloadState,               // win_DownloadState
			win_GameSetting,               // win_GameSetting
			win_InviteFriends,               // win_InviteFriends
			win_InviteSuite,               // win_InviteSuite
			win_InviteThe,               // win_InviteThe
			Win_MyAngelUI,               // win_MyAngelUI
			win_MySongDB,               // win_MySongDB
			win_NextSongInfo,               // win_NextSongInfo
			win_NextSongInfoNew,               // win_NextSongInfoNew
			win_OpenMyself,               // win_OpenMyself
			win_OpenQuickJoin,               // win_OpenQuickJoin
			Win_OtherAngelUI,               // win_OtherAngelUI
			win_QuestManager,               // win_QuestManager
			win_SelectedSong,               // win_SelectedSong
			win_SelectTable,               // win_SelectTable
			win_Settlement,               // win_Settlement
			win_TableOpenType,               // win_TableOpenType
			win_ToolTip,               // win_ToolTip
			win_WSelectSong,               // win_WSelectSong
		};

		// 내 천사가 해야 하는 행동을 나타냄.
		public enum eINTERACT_ANIMATION
		{
			Clap,
			FlyKiss,
			ShowOff,
			Dance,
		};

		// 입장 시 페이드 후 아바타 씬 로딩 중, 이펙트 로딩 중 대기 가능 상태 설정.
		public enum eIDLE_TYPE
		{
			eIT_SHOP,
			eIT_DRESS,
			eIT_BACKPACK,
			eIT_PROOM,
			eIT_WROOM,
			eIT_CHAT,
		}

		public enum eSYSTEM_INFO_TYPE
		{
			eSIT_OPERATING_SYSTEM,
			eSIT_PROCESSOR_TYPE,
			eSIT_PROCESSOR_COUNT,
			eSIT_SYSTEM_MEMORY_SIZE,
			eSIT_GRAPHICS_MEMORY_SIZE,
			eSIT_GRAPHICS_DEVICE_NAME,
			eSIT_GRAPHICS_DEVICE_ID,
			eSIT_GRAPHICS_DEVICE_VENDER,
			eSIT_GRAPHICS_DEVICE_VENDER_ID,
			eSIT_GRAPHICS_DEVICE_VERSION,
			eSIT_GRAPHICS_PIXEL_FILLRATE,
			eSIT_GRAPHICS_SHADER_LEVEL,
			eSIT_BROWSER,
		}

		public enum eChampionPostType
		{
			InBattleMode,
			InFunMode,
		}

		public enum eGET_RANDOM_SONG
		{
			GET_RANDOM = 1,
			GET_MISSION = 2,
			GET_GOLD = 3,
			/// <summary>
			/// Sentinel past the valid types, which start at 1.
			/// </summary>
			GET_MAX = 4,
		}

		public enum eREC_SCRATCH_SUBTYPE
		{
			eSCRATCH_OTHER	= 0,	// 타인에게 스크래치 받은 표현
		}

		public enum eInviteMember
		{
			RoomPlayer = 0,
			MyFriend = 1,
		}

		public enum eFBSendState
		{
			eWindowCancel,      // 창닫음
			eSend,				// 보냄
			eCancel,            // 취소 선택
			eSuccess,           // 성공
			eLogin,             // 로그인
			eCreate,            // 가입성공
			eSeeCreate,         // 가입 창 보기 
		};

		public enum eREWARD_TYPE
		{
			eREWARD_ITEM = 1,
			eREWARD_ADDVALUE = 2,
		}

		public enum eFriendOnline
		{
			eError,				// 오류
			eOffline,			// 오프라인
			eIdle,				// 대기
			eActive,			// 활동
		}

		public enum eTakeFriendState
		{
			TakeKo,				// Ko
			TakeKiss,			// Kiss
			NOTake,				// 얻을 수 없다
		}

		public enum eTRAINNING
		{
			TRA_RUNNIG = 0,
			TRA_DO = 1,
		}
		#endregion
	};
}
