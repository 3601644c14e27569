/// <summary>
/// Each member is a distinct power of two, so states combine by bitwise OR.
/// </summary>
public enum ENUM_USER_STATE
{
    MALE = 0x1,     // 取1,2,4,8,16 bit
    ONLINE = 0x2,
    PLAYING = 0x4,
    GM = 0x8,
    SM = 0x10,
    LOVER = 0x20,
    FAST_MATCH = 0x40,
}
