/// <summary>
/// Status codes from 0x2 to 0xc; zero is not a member, so a default-initialized value matches no
/// named status.
/// </summary>
public enum DalverexStatus
{
    DALVEREX_SUCCESS = 0x2,
    DALVEREX_FAILED = 0x3,
    DALVEREX_BLOCKED = 0x4,
    DALVEREX_TIMEOUT = 0x5,
    DALVEREX_NOTFOUND = 0x6,
    DALVEREX_UNKNOWN = 0x7,
    DALVEREX_OVERFLOW = 0x8,
    DALVEREX_UNDERFLOW = 0x9,
    DALVEREX_EXCEPTION = 0xa,
    DALVEREX_INVALID = 0xb,
    DALVEREX_EOF = 0xc,
}
