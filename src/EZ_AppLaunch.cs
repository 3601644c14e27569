/*
 * Declares shared types for the rest of the program: result and relation codes, enums for scene,
 * message, level, record and pivot, download and bundle states, callback delegates and a challenge
 * record struct. Nothing here runs; the declarations only fix numeric values and signatures that
 * other code compares against or passes along. Several enums reserve -1 as NONE below a zero-based
 * first real value. Several give a second name to an existing value, so two different names can
 * compare equal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void DisconnectCallback();
/// <summary>
/// Receives both the scene being left and the one being entered, so a handler can react to the
/// specific transition pair.
/// </summary>
public delegate void ChangeSceneCallback(ENUM_SCENE eSourceScene, ENUM_SCENE eTargetScene);

/* declaration */
public enum ENUM_RESULT
{
    /// <summary>
    /// Values run without gaps from 0 to 26, so casting any int in that range yields a named
    /// result.
    /// </summary>
    SUCCESS = 0,
    FAIL = 1,
    NOTFOUND = 2,
    RESULT_TIMEOUT = 3,
    RESULT_CONNECTERROR = 4,
    EXISTED = 5,
    GROUP_NOTFOUND = 6,
    DB_ERROR = 7,
    RESULT_PARAMETER_ERROR = 8,
    EXCEED = 9,
    HE_IS_LOGOUT = 10,
    RESEND = 11,
    TALK_TOO_FAST = 12,
    DONT_USE_PDA = 13,
    RESULT_TARGETINCONTEST = 14,
    RESULT_THE_SAME_TABLE = 15,

    /// <summary>
    /// After the two ASK_ACK codes, each FM outcome pairs an even SUCCESS with the next odd FAIL,
    /// for example sign-up 18 and 19.
    /// </summary>
    RESULT_FM_SIGN_UP_ASK_ACK = 16,
    RESULT_FM_MATCH_ASK_ACK = 17,
    RESULT_FM_SIGN_UP_SUCCESS = 18,
    RESULT_FM_SIGN_UP_FAIL = 19,
    RESULT_FM_SIGN_MODIFY_SUCCESS = 20,
    RESULT_FM_SIGN_MODIFY_FAIL = 21,
    RESULT_FM_SIGN_CANCEL_SUCCESS = 22,
    RESULT_FM_SIGN_CANCEL_FAIL = 23,
    RESULT_FM_MATCH_SUCCESS = 24,
    RESULT_FM_MATCH_FAIL = 25,

    RESULT_THE_FIRST_TIME = 26,
}

public enum ENUM_RELATION
{
    #region 0
    /// <summary>
    /// The two regions hold 0 to 19 and 20 to 32. Values 33 to 74, 79 to 99 and 104 to 126 are
    /// unassigned, so casts from those integers give unnamed values.
    /// </summary>
    NONE = 0,
    FRIENDLIST = 1,
    BLACKLIST = 2,
    NOTFOUND = 3,
    REJECT = 4,
    DB_ERROR = 5,
    TIMEOUT = 6,
    CONNECT_ERROR = 7,
    SELF_ERROR = 8,
    EXISTED = 9,
    RELATION_ERROR = 10,
    EXCEED = 11,
    LOGOUT = 12,
    BE_MADE_FRIEND = 13,
    RESEND = 14,
    DONT_MAKE_FRIEND_WITH_GM = 15,
    DONT_USE_PDA = 16,
    GUILDLIST = 17,
    RELATION_GUILDTALK = 18,
    PLAYING = 19,
    #endregion

    #region 20
    LOVER = 20,
    LOVER_REPLY_YES = 21,
    LOVER_REPLY_NO = 22,
    COUPLE = 23,
    RELATION_BE_DELETED_LOVER = 24,
    RELATION_DEVORCE = 25,
    SADISM = 26,
    MASOCHISM = 27,
    STRANGER = 28,
    RELATION_BEMADE_STRANGER = 29,
    RELATION_KUSOFRIEND = 30,
    RELATION_BEMADE_KUSOFRIEND = 31,
    RELATION_GUILD_MEMBER = 32, // 狀態為公會成員
    #endregion


    // 以下新加項目
    RELATION_STRANGER_TO_CALL = 75,
    RELATION_STRANGER_FOR_AA = 76,
    RELATION_STRANGER_FOR_AA_INVITE = 77,
    RELATION_STRANGER_EASY_VIEW = 78,

    /// <summary>
    /// Each BEMADE entry sits exactly 25 above its STRANGER counterpart; for example, FOR_AA 76
    /// pairs with 101.
    /// </summary>
    RELATION_BEMADE_TO_CALL = 100,
    RELATION_BEMADE_FOR_AA = 101,
    RELATION_BEMADE_FOR_AA_INVITE = 102,
    RELATION_BEMADE_EASY_VIEW = 103,

    /// <summary>
    /// 127 is the largest signed byte value, so every member of this enum fits in an sbyte.
    /// </summary>
    DUMMY = 127
}

public enum ENUM_MSG_TYPE
{
    WHISPER = 0,
    SYSTEM = 1,
    TYPE_GUILD_BULLETIN = 2,

    /// <summary>
    /// Jumping to 128 leaves 3 to 127 unused and makes this the first value with a byte's high bit
    /// set.
    /// </summary>
    MULTI_WHISPER = 128,
};

public enum ENUM_SCENE
{
    None = 0,
    /// <summary>
    /// Alias of None, so both names equal 0 and ToString on 0 may return either name.
    /// </summary>
    SCENE_NULL = None,
    Login = 1,
    Central = 2,
    Home = 3,
    News = 4,
    MainStage = 5,
    DianDian = 6,
    Aquarium = 7,
    ICallCall = 8,
    FastMatch = 9,
    SelectSong = 10,
    AttandanceBook = 11,
}

public enum ENUM_MUSICSHOW
{
    /// <summary>
    /// A freshly default-initialized field holds NOUSED (0), not NONE, so NONE must be assigned
    /// explicitly.
    /// </summary>
    NONE = -1,
    NOUSED = 0,
    OLD = 1,
    NEW = 2,
    NEW_FIRST = 3,
    OLD_FIRST = 4,
    HIDE = 5
}

public enum ENUM_RECORD
{
    NONE = -1,
    TOP = 0,    // 最佳成績
    STAR = 1,   // 星星獎勵
    /// <summary>
    /// Alias of TOP; both are 0, which is also the default of an unset field.
    /// </summary>
    TOPRECORD = TOP
}

public enum ENUM_LEVEL
{
    /// <summary>
    /// The default value of this enum is EASY (0), so an unset field reads as EASY rather than
    /// NONE.
    /// </summary>
    NONE = -1,
    EASY = 0,
    HARD = 1
}


// 聲明獎勵類型
public enum ENUM_REWARD_TYPE
{
    ePCItem = 0, // 小朋友雜貨
    eFish = 1, // 海洋生物
    eFeed = 2, // 海洋生物飼料
    eShellMoney = 3, // 蚌殼幣
    /// <summary>
    /// eMAX equals the count of real reward types (4), which makes it usable as an array size or
    /// loop bound.
    /// </summary>
    eMAX = 4
};

// 聲明獎勵領取結果
public enum ENUM_REWARD_RECEIVE_RESULT
{
    eToAquariem = 0, // 成功領取，遊戲退出和運行中領取
    eToWe5Online = 1, // 成功領取，運行中的Aquariem領取
    eAquaNoSpace = 2, // 海洋生物櫃空間不足
    eAquaTooMuchFeed = 3, // 海洋生物飼料超過上限
    eAquaTooMuchShellFish = 4, // 蚌殼幣超過上限
    eAlreadyReceive = 5, // 已經領取過
    eNotExist = 6, // 請求領取的獎勵不存在
    eExpired = 7, // 獎勵已過期
    eUnknown = 8 // 尚不明原因
};

public enum ENUM_MEMBERUI
{
    SELF = 0, // 正常情況
    GROUP = 1, // 群組模式開啟
    FRIEND = 2, // 好友搜尋中 = 加好友模式
};

public enum ENUM_PIVOT
{
    /// <summary>
    /// Members are declared row by row over a 3x3 grid with implicit values, so Center is 4 and
    /// BottomRight is 8.
    /// </summary>
    TopLeft,
    Top,
    TopRight,
    Left,
    Center,
    Right,
    BottomLeft,
    Bottom,
    BottomRight
}

public enum ENUM_BTN_TRIGGER
{
    /// <summary>
    /// OnClick through OnDoubleClick take 0 to 5 implicitly; CLICK below adds a second name for 0.
    /// </summary>
    OnClick,
    OnMouseOver,
    OnMouseOut,
    OnPress,        // Raise by button down send none param
    OnRelease,        // Raise by button up send none param
    OnDoubleClick,
    CLICK = OnClick

}

public enum DL_STATUS
{
    /// <summary>
    /// START_DL through DL_FAIL are implicitly 1 to 4, so inserting a member shifts every later
    /// value.
    /// </summary>
    IDLE = 0,
    START_DL,
    DL_DONE,
    DL_ABORT,
    DL_FAIL
}


public enum ENUM_BUNDLE_TYPE
{
    eNormal = 0, // 讀取Asset Bundle
    eStatic, // 讀取Static Asset Bundle
    ePreload, // 預先讀取Asset Bundle包含lSize跟bPreLoad
    ePreloadNoCache, // 預先讀取Asset Bundle包含lSize跟bPreLoad, 不存本地端版本和大小, 不用模擬收資料流程
}



/* delegate */
public delegate void DLDoneCB(ResourcePack Res);

public delegate void DoWithTexture(Texture2D oTexture);
public delegate void DoWithNoParam();
/// <summary>
/// Passes a single long, matching the 64-bit index fields declared in this document.
/// </summary>
public delegate void DoWithDALVEREX64(long i64);
public delegate void DoWithDALVEREX64List(List<long> i64List);
public delegate void DoWithVector3(Vector3 vecPosition);



/* struct in use */
public struct DANCE_CHALLENGE_CLIENT
{
    /// <summary>
    /// Byte fields range from 0 to 255, and the unsigned score ranges from 0 to 4,294,967,295.
    /// </summary>
    public long i64ChallengerFBIdx;
    public short sSongID;
    public byte cChallengerGender;
    public byte cChallengerEval;
    public byte cChallengerGameType;
    public byte cChallengerLevel;
    public UInt32 iChallengerScore;
    public byte cPlayerEval;	// 邀戰者個人舞台評價

}
