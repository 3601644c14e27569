/// <summary>
/// Values are explicit and not contiguous: 4 and 7 are not members, and TORVAREN_WEB is 99. The
/// byte base caps any new value at 255.
/// </summary>
public enum WebDomainType : byte
{
    UNDEFINED = 0,
    TORVAREN = 1,
    TORVAREN_WEB = 99,
    GAMETOWER = TORVAREN,
    GAMETOWER_WEB = TORVAREN_WEB,
    HINET = 2,
    PCHOME = 3,
    HK_NOW = 5,
    SEEDNET = 6,
    GAMEBASE = 8,
    FACEBOOK = 9,
    YAHOO = 10,
    GAMER = 11,
    I_GAMER = 12,
    MORE_GAME = 13,
    PCHOME_GAME = 14,
    MSN = 15,
    BEANFUN = 16,
    NEW_WORLD_IMEDIA = 17,
    IN_GAME_113 = 18,
    WAYI = 19,
    QQ = 20,
}
