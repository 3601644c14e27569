/// <summary>
/// Enums and a few plain structs for an aquarium feature and for ad display. Nearly all enums count
/// up from zero in declaration order, so each member's value is its position and inserting one
/// renumbers those after it. Several end in a MAX or MAX_COUNT member whose value equals the number
/// of members declared above it. Two enums add aliases that share a value with an earlier member,
/// and one uses explicit values with a gap. The structs only group fields; tagAQUARIUM_BASE_DATA
/// nests a background-setting value.
/// </summary>
public enum TapjoyViewType
{
    OFFERWALL = 0,        // offer wall
    FULL_SCREEN_AD,     // interstitial : full screen ad
    DAILY_REWARD_AD,    // after closing full screen ad to get reward 
    VIDEO_AD            // after closing video ad to get reward
};
public enum TapjoyDisplayAdSize
{
    /// <summary>
    /// DescriptionAttribute stores each size as text, but reading it needs reflection on the enum
    /// field, because ToString returns the member name such as SIZE_320X50.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("320x50")]
    SIZE_320X50 = 0,
    [System.ComponentModel.DescriptionAttribute("640x100")]
    SIZE_640X100,
    [System.ComponentModel.DescriptionAttribute("768x90")]
    SIZE_768X90
};
public enum eAQUA_BG_DYNAMIC_MOVE
{
    AQUA_BG_DROP = 0,               // 水滴
    AQUA_BG_FLOAT,                  // 亮晶晶泡泡
    AQUA_BG_DROP_LEFT_TO_RIGHT,     // 彩泡泡往右
    AQUA_BG_DROP_RIGHT_TO_LEFT      // 彩泡泡往左
};

public enum eAQUA_PRODUCT_TRICK
{
    /// <summary>
    /// Values run 0 to 5, and zero is the plain, untagged case, so a default value means no tag.
    /// </summary>
    AQUA_PRODUCT_NONE = 0,      //一般魚種
    AQUA_PRODUCT_HOT,           //最夯
    AQUA_PRODUCT_NEW,           //新魚種
    AQUA_PRODUCT_SPECIALS,      //限量
    AQUA_PRODUCT_RECOMMEND,     //推薦
    AQUA_PRODUCT_LIMIT,         //時限
}

public enum eAQUA_FISH_TRAITS
{
    AQUA_TRAITS_NONE = 0,
    AQUA_TRAITS_LUMINOUS,   // 發光
    AQUA_TRAITS_GHOST       // 幽靈
};

public enum eAQUA_PIC_TYPE
{
    /// <summary>
    /// Values run 0 to 7, so AQUARIUM_PIC_MAX is 8, the number of picture types above it.
    /// </summary>
    AQUARIUM_PIC_FEED = 0,
    AQUARIUM_PIC_FISH,
    AQUARIUM_PIC_JEWEL,     // 寶物
    AQUARIUM_PIC_BG,
    AQUARIUM_PIC_DYNAMIC_CONTEXT,   // DynamicContentPic.tga
    AQUARIUM_PIC_ITEM,      // OtherCompose.tga
    AQUARIUM_PIC_BALLOON,   // customballoon.tga
    AQUARIUM_PIC_OTHERS,    //OtherItem.tga ,1, FunrishBackground ,2,FunrishOther,
                            //3,AquariumItem ,4,Compose,5,InteractivePicture,7,OperationButton
    AQUARIUM_PIC_MAX,
};

public enum eAQUARIUM_MATERIAL_TYPE
{
    AQUARIUM_MATERIAL_TYPE_FISH = 0,
    AQUARIUM_MATERIAL_TYPE_TREASURE,
    AQUARIUM_MATERIAL_TYPE_SHELL_MONEY
};

public enum eAQUARIUM_ADD_REQ_TYPE
{
    AQUARIUM_ADD_REQ_TYPE_SHELL_MONEY = 0,
    AQUARIUM_ADD_REQ_TYPE_FISH,
    AQUARIUM_ADD_REQ_TYPE_FODDER,
    AQUARIUM_ADD_REQ_TYPE_FUNRISH
};

public enum eAQUARIUM_BONUS_TYPE
{
    /// <summary>
    /// Zero means no bonus, so a default value carries none; the four bonus kinds are 1 to 4.
    /// </summary>
    AQUARIUM_BONUS_TYPE_NULL = 0,
    AQUARIUM_BONUS_TYPE_SHELL_MONEY,
    AQUARIUM_BONUS_TYPE_EXPERIENCE,
    AQUARIUM_BONUS_TYPE_TREASURE,
    AQUARIUM_BONUS_TYPE_TIME_UP,
};

public enum eAQUARIUM_BUY_TYPE
{
    AQUARIUM_BUY_TYPE_FISH = 0,         // 買魚
    AQUARIUM_BUY_TYPE_FODDER,           // 買飼料
    AQUARIUM_BUY_TYPE_EXPAND            // 擴充魚槽
};

public enum eAQUARIUM_CHECK_DATA_TYPE
{
    /// <summary>
    /// Twelve codes numbered 0 to 11; COMPOSE2 is 11 and USER_FUNISH is 10, so adding a code
    /// anywhere but the end shifts the numbers of those after it.
    /// </summary>
    AQUARIUM_CHECK_DATA_BASE = 0,                   // 掃描檢查水族箱最基本資料
    AQUARIUM_CHECK_DATA_FODDER,                     // 掃描檢查水族箱飼料視覺化資料
    AQUARIUM_CHECK_DATA_MISSION,                    // 掃描檢查水族箱任務資料
    AQUARIUM_CHECK_DATA_BUY,                        // 購買完魚掃描新魚資料
    AQUARIUM_CHECK_DATA_SELL_FISH,                  // 賣魚後
    AQUARIUM_CHECK_DATA_USER_TREASURE,              // 我的訪客在我家撿寶物
    AQUARIUM_CHECK_DATA_MOVE,                       // 魚主移動交換魚的位置成功
    AQUARIUM_CHECK_DATA_VISITOR_PICK_UP_TREASURE,   // 訪客在別人家撿寶物
    AQUARIUM_CHECK_DATA_VISITOR_EAT_FODDER,         // 訪客在別人家餵飼料
    AQUARIUM_CHECK_DATA_COMPOSE,                    // 完成配種
    AQUARIUM_CHECK_DATA_USER_FUNISH,                // 掃描檢查水族箱設施資料
    AQUARIUM_CHECK_DATA_COMPOSE2                    // 小組合一完成配種
};

public enum eAQUARIUM_COMPOSE_TYPE
{
    /// <summary>
    /// AQUARIUM_COMPOSE_TYPE_MAX is 6, one past OTHERS at 5.
    /// </summary>
    AQUARIUM_COMPOSE_TYPE_FISH = 0,
    AQUARIUM_COMPOSE_TYPE_BALLOON,
    AQUARIUM_COMPOSE_TYPE_BACK_GROUND,
    AQUARIUM_COMPOSE_TYPE_FUNISH,
    AQUARIUM_COMPOSE_TYPE_MIX_FISH,
    AQUARIUM_COMPOSE_TYPE_OTHERS,
    AQUARIUM_COMPOSE_TYPE_MAX
};

public enum eAQUARIUM_FISH_PERIOD
{
    /// <summary>
    /// Numbered 0 to 3 in the listed order: childhood 0, adulthood 1, crown 2, diamond 3.
    /// </summary>
    AQUARIUM_FISH_PERIOD_CHILDHOOD = 0,     // 幼年期
    AQUARIUM_FISH_PERIOD_ADULTHOOD,         // 成熟期
    AQUARIUM_FISH_PERIOD_CROWN,             // 王冠期
    AQUARIUM_FISH_PERIOD_DIAMOND            // 鑽石期
};

public enum eAQUARIUM_FODDER_ID
{
    /// <summary>
    /// FODDER_1 is 0, so fodder N has value N-1, and FODDER_MAX is 3, the number of fodder kinds.
    /// </summary>
    AQUARIUM_FODDER_1 = 0,
    AQUARIUM_FODDER_2,
    AQUARIUM_FODDER_3,
    AQUARIUM_FODDER_MAX
};

public enum eAQUARIUM_LOG_CMD
{
    /// <summary>
    /// Thirteen commands numbered 0 to 12, with DELETE_FUNRISH last at 12.
    /// </summary>
    SOCIAL_AQUARIUM_LOG_CMD_BUY = 0,                // 買魚
    SOCIAL_AQUARIUM_LOG_CMD_SELL_FISH,              // 賣魚
    SOCIAL_AQUARIUM_LOG_CMD_FEED,                   // 餵食
    SOCIAL_AQUARIUM_LOG_CMD_HOST_PICK_UP_TREASURE,  // 撿寶物(魚)
    SOCIAL_AQUARIUM_LOG_CMD_HOST_FISH_EAT,          // 吃植物
    SOCIAL_AQUARIUM_LOG_CMD_VISITOR_INTERACT,       // 訪客互動
    SOCIAL_AQUARIUM_LOG_CMD_LEVEL_UP,               // 升級
    SOCIAL_AQUARIUM_LOG_CMD_COMPOSE,                // 單純小孩合成
    SOCIAL_AQUARIUM_LOG_CMD_NEW_CROWN_FISH,         // 皇冠魚育成
    SOCIAL_AQUARIUM_LOG_CMD_NEW_DIAMOND_FISH,       // 鑽石魚育成
    SOCIAL_AQUARIUM_LOG_CMD_RECEIVE_PRESENT,        // 贈禮接收
    SOCIAL_AQUARIUM_LOG_CMD_COMPOSE_SIMPLE,            // 一班簡單小孩
    SOCIAL_AQUARIUM_LOG_CMD_DELETE_FUNRISH             //交換魚缸背景
}

public enum eMonster_Over_Exp_Type
{
    /// <summary>
    /// Member values are positions 0 to 5, not the numbers in the names: eMOET_100 is 0, eMOET_1 is
    /// 5 and eMOET_MAX is 6.
    /// </summary>
    eMOET_100 = 0,
    eMOET_50,
    eMOET_25,
    eMOET_10,
    eMOET_5,
    eMOET_1,

    eMOET_MAX,
}

public enum eAQUARIUM_USER_FUNRISH_TYPE
{
    /// <summary>
    /// Values are explicit with a gap: 2 through 9 are unnamed and REMOVE is 10, so casting a gap
    /// value yields an unnamed member.
    /// </summary>
    AQUARIUM_USER_FUNRISH_TYPE_BACKGROUND       = 0,
    AQUARIUM_USER_FUNRISH_TYPE_ROCKERY          = 1,
    AQUARIUM_USER_FUNRISH_TYPE_REMOVE           = 10,
}

public enum eAQUARIUM_REFRESH_TYPE
{
    /// <summary>
    /// Values 0 to 4, with FUNISH last at 4.
    /// </summary>
    AQUARIUM_REFRESH_TYPE_FODDER = 0,
    AQUARIUM_REFRESH_TYPE_TREASURE,
    AQUARIUM_REFRESH_TYPE_MISSION,
    AQUARIUM_REFRESH_TYPE_BASE,
    AQUARIUM_REFRESH_TYPE_FUNISH
};

public enum eAQUARIUM_SCOIN_CHANGE_TYPE
{
    AQUARIUM_SCOIN_CHANGE_TYPE_BUY_FISH = 0,    // 買魚
    AQUARIUM_SCOIN_CHANGE_TYPE_BUY_FODDER,      // 買飼料
    AQUARIUM_SCOIN_CHANGE_TYPE_EXPAND,          // 擴充水族箱
    AQUARIUM_SCOIN_CHANGE_TYPE_SELL_FISH,       // 賣魚
    AQUARIUM_SCOIN_CHANGE_TYPE_LEVEL_UP,        // 升級獎勵
    AQUARIUM_SCOIN_CHANGE_TYPE_COMPOSE,         // 配種
    AQUARIUM_SCOIN_CHANGE_TYPE_GIFT             // 送禮物
}

public enum eAQUARIUM_MESSAGE
{
    /// <summary>
    /// Zero is UNKNOWN_ERROR, so an uninitialized value reads as an error rather than a success.
    /// </summary>
    AQUARIUM_MSG_UNKNOWN_ERROR = 0,
    AQUARIUM_MSG_BUY_SUCCESS,
    AQUARIUM_MSG_COMPOSE_SUCCESS,
    AQUARIUM_MSG_COMPOSE_FUNRISH_SUCCESS,
    AQUARIUM_MSG_EXPAND_MAX_FRIEND,
}

public enum eAQUARIUMGUESTBOOKCHK
{
    /// <summary>
    /// OK is 0, the two failures are 1 and 2, and MAX is 3.
    /// </summary>
    AQUARIUM_GUESTBOOKCHK_OK = 0,		    //成功
    AQUARIUM_GUESTBOOKCHK_UNDERCYCLE,      //時間不足
    AQUARIUM_GUESTBOOKCHK_OTHERERROR,      //其他原因失敗
    AQUARIUM_GUESTBOOKCHK_MAX,
}

public enum eAQUARIUM_SINGLE_FISH_REFRESH_TYPE
{
    /// <summary>
    /// These share the AQUARIUM_REFRESH_TYPE_ prefix with eAQUARIUM_REFRESH_TYPE but are separate
    /// values: SELL here is 1, as is TREASURE there, so values must not be compared across the two
    /// enums.
    /// </summary>
    AQUARIUM_REFRESH_TYPE_NORMAL = 0,
    AQUARIUM_REFRESH_TYPE_SELL,
    AQUARIUM_REFRESH_TYPE_VISITOR_FISH_STATE
};

public enum eAQUARIUM_VISITOR_FISH_STATE
{
    AQUARIUM_VISITOR_FISH_STATE_NULL = 0,
    AQUARIUM_VISITOR_FISH_STATE_HUNGRY,
    AQUARIUM_VISITOR_FISH_STATE_TREASURE,
    AQUARIUM_VISITOR_FISH_STATE_MAX
};

public struct tagAQUARIUM_ADD_REQ
{
    private uint uiItemID;
    private int iNumber;
    private byte ucType;
};

public struct tagAQUARIUM_BACKGROUND_OBJECT
{
    /// <summary>
    /// Positions are signed 16-bit, so each axis spans -32768 to 32767.
    /// </summary>
    public uint uiItemID;
    public uint uiObjectID;
    public short sPositionX;
    public short sPositionY;
    public byte ucType;
    public byte ucOrder;
};

public struct tagAQUARIUM_BASE_DATA
{
    public tagAQUARIUM_BACKGROUND_SETTING tBackground;
    /// <summary>
    /// Shell money is signed and can hold a negative amount, unlike the unsigned experience and
    /// popularity; the byte capacity and count fields below cap at 255.
    /// </summary>
    public int iShellMoney;
    public uint uiExperience;
    public uint uiPopularity;
    public byte ucMaxCapacity;
    public byte ucAquariumCapacity;
    public byte ucStockroomCapacity;
    public byte ucCrownFishNumber;
    public byte ucDiamondFishNumber;
    public byte ucLevel;
    public byte ucLight;
};
#region ==== 水族箱 ====

public enum eAquariumMissionType
{
    /// <summary>
    /// NULL is 0, the eight mission kinds are 1 to 8, and AQUARIUM_MISSION_MAX is 9.
    /// </summary>
    AQUARIUM_MISSION_NULL = 0,
    AQUARIUM_MISSION_BUY_FISH,
    AQUARIUM_MISSION_BUY_EXPAND_FISH,
    AQUARIUM_MISSION_GET_COMPOSE_FISH,
    AQUARIUM_MISSION_GET_CROWN_FISH,
    AQUARIUM_MISSION_GET_DIAMOND_FISH,
    AQUARIUM_MISSION_VISIT_FRIEND,
    AQUARIUM_MISSION_LEVEL_UP,
    AQUARIUM_MISSION_EXPAND,
    AQUARIUM_MISSION_MAX
};

public enum eAquariumMissionAct
{
    AQUARIUM_MISSION_REGISTER = 0,
    AQUARIUM_MISSION_SKIP,
    AQUARIUM_MISSION_CANCEL,
    AQUARIUM_MISSION_REPORT
};

public enum eAquariumMissionState
{
    AQUARIUM_MISSION_STATE_REGISTRABLE = 0,
    AQUARIUM_MISSION_STATE_GOING,
    AQUARIUM_MISSION_STATE_COMPLETED
};

public enum eAquariumMissionCheckCallerType
{
    AQUARIUM_CALLER_TYPE_BUY_FISH = 0,
    AQUARIUM_CALLER_TYPE_COMPOSE,
    AQUARIUM_CALLER_TYPE_PICK_UP_TREASURE,
    AQUARIUM_CALLER_TYPE_FABRICATION,
    AQUARIUM_CALLER_TYPE_VISIT,
    AQUARIUM_CALLER_TYPE_LEVEL_UP,
    AQUARIUM_CALLER_TYPE_MOVE
};
#endregion 水族箱 =====
public enum eAquaFishStatus
{
    AQUA_NORMAL = 0,
    AQUA_SLEEP,
    AQUA_HAPPY,
    AQUA_ANGER,
    AQUA_LOVE,
    AQUA_HUNGER,
    AQUA_SPAWN,

    /// <summary>
    /// Equals 7, the number of statuses above it; the aliases after it leave it unchanged.
    /// </summary>
    AQUA_STATUS_MAX,
    /// <summary>
    /// Aliases share values with earlier members, IDLE with 0 and ANIMATION01 with 5. A switch
    /// cannot list an alias and its target as separate cases, and ToString on a shared value may
    /// return either name.
    /// </summary>
    AQUA_FISH_STATUS_IDLE = AQUA_NORMAL,
    AQUA_ANIMATION01 = AQUA_HUNGER
};

public enum eAquaFishAI
{
    AQUA_AI_RANDOM = 0,
    AQUA_AI_REBOUND,

    AQUA_AI_MAX
};

public enum eAquaFishAction
{
    AQUA_WAIT = 0,                                  // 靜止
    AQUA_SWIM,                                      // 隨機直線
    AQUA_TURN,                                      // 轉身
    AQUA_FLEE,                                      // 受到攻擊時"逃跑"
    AQUA_CHASE,                                     // 往指定物件游去
    AQUA_ENTER,                                     // 從邊緣游入水族箱
    AQUA_SLEEP_ACT,
    AQUA_HAPPY_ACT,
    AQUA_ANGRY_ACT,
    AQUA_LOVE_ACT,

    AQUA_ACT_MAX,
    /// <summary>
    /// Alias with value 7, declared after AQUA_ACT_MAX (10), so the max still counts only the ten
    /// distinct actions.
    /// </summary>
    AQUA_JOYFUL = AQUA_HAPPY_ACT
};

public enum eAquaFishDirection
{
    /// <summary>
    /// Right-facing angles are 0 to 4 and left-facing 5 to 9 in the same angle order, so a left
    /// value is its right counterpart plus 5.
    /// </summary>
    AQUA_ANGLE_RIGHT_234_DEGREE = 0,                // 向右,234度
    AQUA_ANGLE_RIGHT_198_DEGREE,                    // 向右,198度
    AQUA_ANGLE_RIGHT_0_DEGREE,                      // 向右,0度
    AQUA_ANGLE_RIGHT_18_DEGREE,                     // 向右,18度
    AQUA_ANGLE_RIGHT_54_DEGREE,                     // 向右,54度

    AQUA_ANGLE_LEFT_234_DEGREE,                     // 向左,234度
    AQUA_ANGLE_LEFT_198_DEGREE,                     // 向左,198度
    AQUA_ANGLE_LEFT_0_DEGREE,                       // 向左,0度
    AQUA_ANGLE_LEFT_18_DEGREE,                      // 向左,18度
    AQUA_ANGLE_LEFT_54_DEGREE,                      // 向左,54度
};

public enum eAQUA_MONSTER_STATUS
{
    eAQUA_MONSTER_STATUS_READY,         // 初始,在某範圍內產生
    eAQUA_MONSTER_STATUS_NORMAL,        // 普通
    eAQUA_MONSTER_STATUS_MOVE,          // 移動
    eAQUA_MONSTER_STATUS_ATTACK,        // 攻擊
    eAQUA_MONSTER_STATUS_BE_ATTACKED,   // 被攻擊
    eAQUA_MONSTER_STATUS_STAND_BE_ATTACKED,   // 站場被攻擊
    eAQUA_MONSTER_STATUS_ESCAPE,        // 逃跑
    eAQUA_MONSTER_STATUS_TREASURE,      // 撿寶物
    eAQUA_MONSTER_STATUS_DISAPPEAR,     // 消失
    eAQUA_MONSTER_STATUS_SMOKE,         // 登場冒煙
    eAQUA_MONSTER_STATUS_SMOKE_ESCAPE,  // 登場冒煙之後趕快逃跑
    eAQUA_MONSTER_STATUS_PRIZE,         // 獲獎=吞金魚
    eAQUA_MONSTER_STATUS_PRIZE_DISAPPEAR,//獲獎後消失
    eAQUA_MONSTER_STATUS_MONSTER_BG,    // 破壞水族箱S

    /// <summary>
    /// Equals 14, the number of statuses above it.
    /// </summary>
    eAQUA_MONSTER_STATUS_MAX_COUNT      // MAX
};

public enum eAQUA_MONSTER_TRACK_TYPE
{
    eAQUA_MONSTER_TRACK_TYPE_MOVE_LEFT,                         // 往左移動
    eAQUA_MONSTER_TRACK_TYPE_MOVE_RIGHT,                        // 往右移動
    eAQUA_MONSTER_TRACK_TYPE_ATTACK,                            // 跑去吃魚
    eAQUA_MONSTER_TRACK_TYPE_ATTACK_BG,                         // 吃水草

    // rotate 180度呈現
    eAQUA_MONSTER_TRACK_TYPE_BE_ATTACKED_LEFT,                  // 被魚攻擊淘汰
    eAQUA_MONSTER_TRACK_TYPE_BE_ATTACKED_RIGHT,                 // 被魚攻擊淘汰

    // rotate 180度呈現
    eAQUA_MONSTER_TRACK_TYPE_STAND_BE_ATTACKED_LEFT,            // 站場被魚攻擊淘汰
    eAQUA_MONSTER_TRACK_TYPE_STAND_BE_ATTACKED_RIGHT,           // 站場被魚攻擊淘汰

    eAQUA_MONSTER_TRACK_TYPE_ESCAPE,                            // 逃跑
    eAQUA_MONSTER_TRACK_TYPE_TREASURE,                          // 撿寶物
    eAQUA_MONSTER_TRACK_TYPE_DISAPPEAR,                         // 置Alpha至0
    eAQUA_MONSTER_TRACK_TYPE_SMOKE,                             // 冒煙

    eAQUA_MONSTER_TRACK_TYPE_PRIZE,                             // 獲獎=吞金魚
    eAQUA_MONSTER_TRACK_TYPE_PRIZE_DISAPPEAR,                   // 獲獎後消失

    eAQUA_MONSTER_TRACK_TYPE_MONSTER_NORMAL_BG,                 // 正常普通狀態破壞水族箱
    eAQUA_MONSTER_TRACK_TYPE_MONSTER_DANGEROUS_BG,              // 危險狀態破壞水族箱

    /// <summary>
    /// Equals 16. Left and right variants sit in adjacent pairs (4 and 5, 6 and 7), so each right
    /// member is its left member plus one.
    /// </summary>
    eAQUA_MONSTER_TRACK_TYPE_MAX_COUNT
};
