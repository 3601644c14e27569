/// <summary>
/// What the connections hand on to each other: the login data (set after the login server's
/// transfer, sent to the central and game servers) and the central and game server addresses from
/// the servers' replies.
/// </summary>
public class ConnectionDataMgr
{
	private static ConnectionDataMgr _Instance;
	public static ConnectionDataMgr Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new ConnectionDataMgr();
			}
			return _Instance;
		}
	}

	public NSNetwork.LOGIN_PERMISSION_DATA_BYTE Info;

	public string CentralServerIP = string.Empty;
	public int CentralServerPort;

	public string GameServerIP = string.Empty;
	public int GameServerPort;

	public int MyLobby;
}
