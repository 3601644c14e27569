using UnityEngine;

public class Connect2CServer : MonoBehaviour, System.IDisposable {
	
	private static Connect2CServer _Instance = null;
		
	public CentralConnector centralConnector { get{ return _oCentralConnector;} }
	
	/// <summary>
	/// Lazily creates a GameObject named "C2CenServer" on first access. It is not marked
	/// DontDestroyOnLoad, so a scene load destroys it, and the next access builds a new one with
	/// _bFirstConnect set back to true.
	/// </summary>
	public static Connect2CServer Instance {
		get {
			if ( _Instance == null ) {
				GameObject oGameObject = new GameObject("C2CenServer");
				_Instance = oGameObject.AddComponent<Connect2CServer>();
			}
			return _Instance;   
		}
	}	
	/// IP 位置
	private string _IP = string.Empty;		
	///port 位置 
	private int _Port;
	///中心主機連線物件
	private CentralConnector _oCentralConnector;
	///開始鏈接
	private bool bStartConnect;
	
	private bool _bFirstConnect = true;
		
	/// <summary>
	/// 各Frame進入迴圈,作用如同Unity Update
	/// </summary>
	void Update () {
		// While the status is NONE, processing is skipped but bStartConnect stays set, so it
		// resumes when the status changes. After five reconnects it stops until Init is called
		// again.
		if ( bStartConnect == true && _oCentralConnector != null ) {
			if (_oCentralConnector.TRANS_STATUS == NSNetwork.TRANS_STATUS.TRANS_INIT || _oCentralConnector.iReConnCount >= 5) {
				if (_oCentralConnector.iReConnCount >= 5) {
					bStartConnect = false;
				}
				return;
			}
			_oCentralConnector.MainProcess();
		}
	}
	
	/// <summary>
	/// Init the Specified IP, Port and tInfo.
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
		_oCentralConnector = new CentralConnector();
		Debug.Log( "init IP = " + IP);
		Debug.Log( "init Port = " + Port);  
		this._IP = IP;
		this._Port = Port;
		_oCentralConnector._info = tInfo;
		_oCentralConnector.iReConnCount = 0;
		bStartConnect = true;
		// Only the first Init on this instance sends client_id 1. Later calls send 0.
		if ( _bFirstConnect == true ) {
			_oCentralConnector._info.client_id = 1;
			_bFirstConnect = false;
		}
		else {
			_oCentralConnector._info.client_id = 0;
		}
	}	
	
	/// <summary>
	/// Collect this instance. 手動回收記憶體
	/// </summary>
	public void Collect() {
		System.GC.Collect();
	}
	/// <summary>
	/// Dispose this instance.
	/// </summary>
	public void Dispose() {
		System.GC.SuppressFinalize(this);
	}	
	~Connect2CServer() {
	}	
	/// <summary>
	/// Connect2s the central server. 連線中心主機
	/// </summary>
	public void Connect2CentralServer() {
        // The port is cast to ushort, so out-of-range values wrap, e.g. 70000 becomes 4464.
        _oCentralConnector.SetRemoteAddress(_IP, (ushort)_Port);
        _oCentralConnector.HostInitialize();    
		Debug.Log("IP = " + _IP);
		Debug.Log("_Port = " + _Port);
		_oCentralConnector.Connect(true, (byte)PROTOCOL_CENTER_TYPE.ID, true, 30U, 0);
        ConnectInterface.Instance.RegisterSendDt(1, _oCentralConnector.SendData);   
	}
	/// <summary>
	/// Logs the out. 登出
	/// </summary>
	public void LogOut() {
        if (_oCentralConnector != null) {
            _oCentralConnector.LogOut();
        }
    }	
	/// <summary>
	/// Checks the connected. 確認連線
	/// </summary>
	public bool CheckConnected() {
        if (_oCentralConnector != null) {
            return _oCentralConnector.CheckConnected();
        }
		return false;
	}	
	public NSNetwork.LOGIN_PERMISSION_DATA_BYTE LOGIN_DATA_INFO {
		get { 
			return _oCentralConnector._info; 
		} 
		set { 
			_oCentralConnector._info = value; 
		} 
	}
}
