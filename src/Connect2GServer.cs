/*
 * Creates, on first use, one persistent component that owns a GameConnector and drives it each
 * frame. Init stores the address and login info and builds a fresh connector. Connect2GameServer
 * then sets the remote address, resets the retry count, turns on pumping, registers the
 * connector's SendData under id 2 and starts the connection. Update does nothing while
 * WaitForLoadLevel is true or the status is TRANS_INIT. Init must run before Connect2GameServer,
 * because the connector is null until then.
 */
using UnityEngine;

public class Connect2GServer : MonoBehaviour, System.IDisposable {
	
	private static Connect2GServer _Instance = null;
	
	public bool WaitForLoadLevel { get{ return _bWaitForLoadLevel;} set { _bWaitForLoadLevel = value; } }
	
	public GameConnector gameConnector { get{ return _oGameConnector;} }

	public static Connect2GServer Instance {
		get {
			if ( _Instance == null ) {
				GameObject oGameObject = new GameObject("C2GServer");
				_Instance = oGameObject.AddComponent<Connect2GServer>();
				// Keeps the object, and with it the connector, alive across scene loads.
				DontDestroyOnLoad(_Instance.gameObject);
			}
			return _Instance;   
		}
	}	

	private string _IP = string.Empty;		
	
	private int _Port;
	
	private GameConnector _oGameConnector;
	
	private bool bStartConnect;
	
	private bool _bWaitForLoadLevel = false;

	void Update () {
		if (_bWaitForLoadLevel == false && bStartConnect == true && _oGameConnector != null) {
			// Once iReConnCount reaches 5, bStartConnect is cleared, so pumping stays off until
			// Connect2GameServer sets it again.
			if (_oGameConnector.TRANS_STATUS == NSNetwork.TRANS_STATUS.TRANS_INIT || _oGameConnector.iReConnCount >= 5) {
				if (_oGameConnector.iReConnCount >= 5) {
					bStartConnect = false;
				}
				return;
			}
			_oGameConnector.MainProcess();
		}
	}
	
	/// <summary>
	/// Init the specified IP, Port and tInfo.
	/// </summary>
	/// <param name='IP'>
	/// IP.
	/// </param>
	/// <param name='Port'>
	/// Port.
	/// </param>
	/// <param name='tInfo'>
	/// TInfo.
	/// </param>
	public void Init( string IP, int Port, NSNetwork.LOGIN_PERMISSION_DATA_BYTE tInfo) {
		_oGameConnector = new GameConnector();
		this._IP = IP;
		this._Port = Port;
		Debug.Log( "Init IP = " + IP);
		Debug.Log( "Init Port = " + Port);	
		_oGameConnector._info = tInfo;
	}		

	public void Collect() {
		System.GC.Collect();
	}

	public void Dispose() {
		System.GC.SuppressFinalize(this);
	}	
	
	~Connect2GServer() {
	}	
	/// <summary>
	/// Connect2s the game server. 連線遊戲主機
	/// </summary>
	public void Connect2GameServer() {
		Debug.Log( "Connect to GameServer IP = " + _IP);
		_oGameConnector.SetRemoteAddress(_IP, (ushort)_Port);
		_oGameConnector.HostInitialize();		
		// The count is reset before pumping is turned on, so Update does not stop at once on a
		// count left from an earlier connection.
		_oGameConnector.iReConnCount = 0;
		bStartConnect = true;
        ConnectInterface.Instance.RegisterSendDt(2, _oGameConnector.SendData);  
        _oGameConnector.Connect(true, (byte)PROTOCOL_GAME_TYPE.ID, true, 30, 0);
	}	
	/// <summary>
	/// OnApplicationQuit.
	/// </summary>
	public void OnApplicationQuit() {
	}	
	/// <summary>
	/// Logs the out. 登出
	/// </summary>
	public void LogOut() {
        if (_oGameConnector != null) {
            _oGameConnector.LogOut();
        }
    }	
	/// <summary>
	/// Checks the connected. 確認連線
	/// </summary>
	public bool CheckConnected() {
        // Returns false when Init has not run.
        if (_oGameConnector != null) {
		    return _oGameConnector.CheckConnected();
        }
		return false;
	}		
}
