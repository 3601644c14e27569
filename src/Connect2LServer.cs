/*
 * Keeps one login-server connection inside a Unity component that is created on first use. Init
 * stores the address and credentials and builds a new LoginConnector. Connect2LoginServer then
 * configures that connector and starts connecting. After that, Update calls the connector's
 * MainProcess once per frame until five reconnect attempts have been counted. Init must run before
 * Connect2LoginServer or LOGIN_DATA_INFO, because both use the connector without a null check.
 */
using UnityEngine;
using System;

public class Connect2LServer : MonoBehaviour,IDisposable  {

    static private Connect2LServer _Instance = null;
    private int _Port = 0;
    private string _Account = string.Empty;
    private string _PassWord = string.Empty;
    private string _IP = string.Empty;
    /// <summary>
    /// Connect2LoginServer sets this and Update clears it once the reconnect limit is reached; it
    /// gates all per-frame processing.
    /// </summary>
    private bool bStartConnect = false;


    public NSNetwork.LOGIN_PERMISSION_DATA_BYTE LOGIN_DATA_INFO
    {
        get{ 
            return _oLoginConnector._info;
        }
        set
        {
            _oLoginConnector._info = value;
        }
    }
    
    
    private LoginConnector _oLoginConnector = null;
    public LoginConnector loginConnector
    {
        get {return _oLoginConnector;}
    }


    public static Connect2LServer Instance
    {
        get{
           

            // The first access creates a GameObject named C2LServer that carries this component,
            // and later accesses reuse it.
            if(_Instance == null)
            {
                GameObject go = new GameObject("C2LServer");
                _Instance = go.AddComponent<Connect2LServer>();
            }

            return _Instance;
        }
    }

    public void Init(string IP, int Port, string Account, string PassWord)
    {
        _oLoginConnector = new LoginConnector();
        _IP = IP;
        _Port = Port;
        _Account = Account;
        _PassWord = PassWord;
    }

    private void Update()
    {
        if(bStartConnect && _oLoginConnector != null)
        {
            // A TRANS_INIT status only skips the current frame, while a count of five or more also
            // stops polling until Connect2LoginServer resets the count.
            if(_oLoginConnector.TRANS_STATUS == NSNetwork.TRANS_STATUS.TRANS_INIT ||  _oLoginConnector.iReConnCount >= 5 )
            {
                if(_oLoginConnector.iReConnCount >= 5)
                    bStartConnect = false;

                return;
            }
            _oLoginConnector.MainProcess();
        }
    }

    public void Collect()
    {
        GC.Collect();
    }

    #region DISPOSE

    public void Dispose()
    {
        GC.SuppressFinalize(this);
    }
   


     ~Connect2LServer()
    {
    }


    #endregion

    public  void Connect2LoginServer()
    {
        _oLoginConnector.SetRemoteAddress(_IP, (ushort)_Port);
        _oLoginConnector.HostInitialize();
        _oLoginConnector.SetLoginInfo(_Account, _PassWord);
        _oLoginConnector._info.idx = 0;
        // Resetting the count here lets Update start polling again after an earlier stop.
        _oLoginConnector.iReConnCount = 0;
        bStartConnect = true;

        ConnectInterface.Instance.RegisterSendDt(0, _oLoginConnector.SendData);
        _oLoginConnector.Connect(true, 0x12, true , 30,0); //0x12 = 18 Login Server
       

        
        
    }


    public void LogOut()
    {
        if (_oLoginConnector != null)
        {
            _oLoginConnector.LogOut();
        }
    }

    public bool  CheckConnected()
    {
       
        // Returns false when Init has not run yet.
        if (_oLoginConnector != null)
        {
            return _oLoginConnector.CheckConnected();
        }
        return false;
    }

}
