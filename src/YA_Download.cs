/// <summary>
/// Codes begin at 0x2 like DalverexStatus. A zero value is not a named message.
/// </summary>
public enum NETWORK_MESSAGE
{
    NETWORK_OK = 0x2,
    NETWORK_FAILED = 0x3,
    NETWORK_WINSOCK_NOT_FOUND = 0x4,
    NETWORK_UNABLE_TO_SOCKET = 0x5,
    NETWORK_UNABLE_TO_BIND = 0x6,
    NETWORK_UNABLE_TO_LISTEN = 0x7,
    NETWORK_UNABLE_TO_SELECT = 0x8,
    NETWORK_UNABLE_TO_ACCEPT = 0x9,
    NETWORK_SOCKET_SET_ERROR = 0xa,
    NETWORK_UNABLE_TO_CONNECT = 0xb,
    NETWORK_DISCONNECT = 0xc,
    NETWORK_RESET = 0xd,
    NETWORK_ABORT = 0xe,
    NETWORK_BLOCKED = 0xf,
    NETWORK_UNDEFINED = 0x10,
}
/// <summary>
/// The order gives the values 0..3. eMultiChoice is declared but, per its own comment, not yet used
/// by the game.
/// </summary>
public enum MessageBoxType
{
    eDisplayOnly,					// 純顯示訊息			長時間停留 , 手機跳出	
    eNotification,					// 通知型			短時間停留 , 手機跳出
    eCrossCheck,					// 複數選擇			複數選項 , 手機跳出
    eMultiChoice,					// 多選				現階段遊戲未使用類型 , 手機跳出
};
/// <summary>
/// None is 0, so a default style shows neither Common nor Retry.
/// </summary>
public enum MessageBoxStyle
{
    None = 0,
    Common,
    Retry,
};
