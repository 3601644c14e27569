/*
 * Keeps the login settings in one instance that is created on first use and shared through
 * Instance. AddLoginIPAndPort stores the server address, port and lobby together, AddAccount
 * stores the account and password, and SetRunMode stores a flag, and each value is read back
 * through its matching getter. GetNowIP builds a base path from Application.dataPath that depends
 * on whether the player is a web player or the editor.
 */
using UnityEngine;
using DataStruct;

public class GetIP
{
    private static GetIP m_Instance = null;
    private int iLoginServerPort;
    private byte iLobby;


    private bool bRunMode;
    private bool bCanChangeLobby = true;
    private string oLoginServerIP = string.Empty;

    private string oAccount = string.Empty;
    private string oPassword = string.Empty;

    public string GetNowIP()
    {
        string strResult = string.Empty;
        if (Application.isWebPlayer)
        {
            strResult = Application.dataPath + "//";
        }
        else if (Application.isEditor)
        {
            strResult = "file://" + Application.dataPath + "//..//unity//";
        }

        // On any platform that is neither web player nor editor, strResult is still empty, so an
        // empty string is logged and returned.
        ShowBasicMgr.AddWebLog(strResult);

        return strResult;
    }
    public void AddLoginIPAndPort(string ip, int port, byte lobby)
    {
        oLoginServerIP = ip;
        iLoginServerPort = port;
        iLobby = lobby;
    }

    public void ChangeLoginLobby(byte lobby)
    {
        // bCanChangeLobby starts true and nothing in this class clears it, so this always
        // overwrites the lobby stored by AddLoginIPAndPort.
        if (bCanChangeLobby)
        {
            iLobby = lobby;
            StaticMethods.DebugLog("CHANGE Lobby:" + lobby.ToString());
        }

    }

    public void AddAccount(string account, string password)
    {
        oAccount = account;
        oPassword = password;
    }
    public void SetRunMode(bool mode)
    {
        bRunMode = mode;
    }

    public string GetLoginIP()
    {
        return oLoginServerIP;
    }

    public int GetLoginPort()
    {
        return iLoginServerPort;
    }

    public byte GetLobby()
    {
        return iLobby;
    }

    public string GetAccount()
    {
        return oAccount;
    }

    public string GetPassword()
    {
        return oPassword;
    }

    public bool GetRunMode()
    {
        return bRunMode;
    }

    /// <summary>
    /// The first access creates the instance, and every later access returns that same object.
    /// </summary>
    public static GetIP Instance
    {
        get
        {
            //If instance is not allocated.
            if (m_Instance == null)
            {
                //Allocate new instance.
                m_Instance = new GetIP();
                //If instance is fail to allocate.
                if (m_Instance == null)
                {
                    Debug.LogError("GetIP m_Instance = new GetIP() cause error!!!!!");
                    return null;
                }
            }

            //Return instance.
            return m_Instance;
        }
    }
}
