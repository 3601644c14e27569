/*
 * Gathers shared helpers for a Unity client: fixed limits and UI name strings, an on-screen debug
 * log panel, a one-shot ping test of network reach, Big5 conversion between strings and byte
 * arrays, and loaders that read CSV rows into server settings and a string table.
 * ServerInfoCsv.LoadCsv fills static fields that CheckMaintain and CheckVersion later read, so it
 * must run before either check. StaticMethods.DebugLog writes to both the Unity console and the UI
 * log through UIMgr. The two explicit-layout structs overlay a value on its raw bytes so it can be
 * read from or written to a byte buffer.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class Const
{
    public const int USER_NICKNAME_LENGTH = 15;
    public const int USER_GUILDNAME_LENGTH = 15;
    public const int USER_GROUPNAME_LENGTH = 21;
    public const int MOODMSG_LENGTH = 64;
    public const int SERVER_NAME_LENGTH = 21;
    public const int MAX_TALK_DATA = 80;

    public const int ICALL_MAILTITLE_LENGTH = 21;
    public const int MAX_FM_INTRO_LEN = 40;
    public const int MAX_BUFFER_SIZE = 4096; //4 * 1024;

    public const int MAX_MULTI_TALK_MAN = 3;

    public const int MAX_GROUP = 16;
    public const int MAX_FRIEND = 300;
    public const int MAX_LOVER = 10;

    /// <summary>
    /// π/2 rounded to single precision and widened to double.
    /// </summary>
    public const double PIDIV2 = 1.5707963705062866;

    public static float UI_DELAY_TIME = 0.5f;

    public static long RECORD_UPDATE_TIME = 30 * 60; //30 mins
}

public class StringConst
{
    public const string ANCHOR_TOPLEFT = "Anchor_TopLeft";
    public const string ANCHOR_TOP = "Anchor_Top";
    public const string ANCHOR_TOPRIGHT = "Anchor_TopRight";
    public const string ANCHOR_LEFT = "Anchor_Left";
    public const string ANCHOR_CENTER = "Anchor_Center";
    public const string ANCHOR_RIGHT = "Anchor_Right";
    public const string ANCHOR_BOTTOMLEFT = "Anchor_BottomLeft";
    public const string ANCHOR_BOTTOM = "Anchor_Bottom";
    public const string ANCHOR_BOTTOMRIGHT = "Anchor_BottomRight";

    public const string BG = "Background";
    public const string GRID = "Grid";
    public const string NAME = "Name";
    public const string FRAME = "Frame";
    public const string TIME = "Time";
    public const string CONTENT = "Content";
    public const string LABEL = "Label";
    public const string BUTTON = "Button";
    public const string INPUT = "Input";
    /// <summary>
    /// Format string whose {0} placeholder is filled with string.Format.
    /// </summary>
    public const string FILE_PREVIEW = "Preview_{0}";
}


public 
class
CsvHeader
{
    public string title ;
    public string version;
    public int start;
    public string date ;
    public int total ;
}

/// <summary>
/// Keeps the last MAX_LOG_SIZE messages and shows them in a label that the debug button hides or
/// reveals.
/// </summary>
public class DebugPanel : MonoBehaviour
{
    private const int MAX_LOG_SIZE = 100;
    GameObject m_DebugMsgLabelObj;
    UILabel m_DebugMsgLabel;
    Transform m_DebugBtnTfm;
    UISprite m_DebugBtnSprite;

    List<string> m_DebugMsgList = new List<string>();


	// Use this for initialization
	void Awake () 
	{
        // The child paths must exist under this object, or Find returns null and the chained calls
        // throw before any other method can run.
        m_DebugMsgLabelObj = this.transform.Find("DebugPanel/Label_DebugMsg").gameObject;
        m_DebugMsgLabel = m_DebugMsgLabelObj.GetComponent<UILabel>();
        m_DebugBtnTfm = this.transform.Find("Button_DebugMsg");
        m_DebugBtnSprite = m_DebugBtnTfm.Find("Sprite_DebugBtn").GetComponent<UISprite>();
	}

    void Start()
    {
        m_DebugBtnSprite.spriteName = "Icon-Light2";
        // The panel starts hidden; the sprite name matches the hidden state set in OnClickBtn.
        m_DebugMsgLabelObj.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void ResetUI()
    {
        // Sets the button's x to 35 and its y to 150 minus the height UIMgr reports; the label's
        // line width follows the width UIMgr reports.
        m_DebugBtnTfm.localPosition = new Vector3(35, 150 - UIMgr.GetHeight(), -10);
        m_DebugMsgLabel.lineWidth = (int)UIMgr.GetWidth();
    }

    /// <summary>
    /// Toggles the label and swaps the sprite, so "Icon-Light1" marks the visible state and
    /// "Icon-Light2" the hidden one.
    /// </summary>
    void OnClickBtn()
    {
        if (m_DebugMsgLabelObj.activeSelf)
        {
            m_DebugBtnSprite.spriteName = "Icon-Light2";
            m_DebugMsgLabelObj.SetActive(false);
        }
        else
        {
            m_DebugBtnSprite.spriteName = "Icon-Light1";
            m_DebugMsgLabelObj.SetActive(true);
        }
    }

    public void SetLog(string sLog)
    {
        // At the limit the oldest entry goes first, so after 101 calls the list holds messages 2
        // through 101.
        if (m_DebugMsgList.Count >= MAX_LOG_SIZE)
        {
            m_DebugMsgList.RemoveAt(0);
        }
        m_DebugMsgList.Add(sLog);
        UpdateMsgLabel();
    }

    void UpdateMsgLabel()
    {
        // Rebuilds the whole text on every call, one message per line, each followed by a newline.
        string sText = string.Empty;
        foreach (string msg in m_DebugMsgList)
        {
            sText += msg + "\n";
        }
        m_DebugMsgLabel.text = sText;
    }
}

public delegate void NetworkTestComplete(bool HasNetwork);

/// <summary>
/// Lazily created singleton that polls a Ping each frame and reports the result once through the
/// stored callback.
/// </summary>
public class NetworkTester : MonoBehaviour
{
    bool bIsTesting;
    NetworkTestComplete NTCallback;
    Ping ping;
    private float maxTime = 2f;
    float timeTaken;
    private static NetworkTester _Instance;

    public static NetworkTester Instance
    {
        get
        {
            if (_Instance == null)
            {
                // The instance lives on its own GameObject kept across scene loads, so a pending
                // test survives a scene change.
                var obj = new GameObject("NetworkTester");
                DontDestroyOnLoad(obj);
                _Instance = obj.AddComponent<NetworkTester>();
            }
            return _Instance;
        }
    }


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (bIsTesting)
        {
            if (ping != null)
            {
                if (!ping.isDone)
                {
                    // Counts only frames where the ping is still running; once it passes maxTime
                    // (2 seconds) the test ends as a failure and ping is cleared, so no later
                    // frame can report success.
                    timeTaken += Time.deltaTime;
                    if (timeTaken > maxTime)
                    {
                        Debug.Log("ping google timeout!");
                        TestComplete(false);
                    }
                }
                else
                {
                    // A finished ping counts as success only inside the time limit.
                    if (timeTaken <= maxTime)
                    {
                        TestComplete(true);
                    }
                }
            }
        }
    }


    public static void StartTesting(NetworkTestComplete callback)
    {
        Debug.Log("StartTesting!!!!");

        // When the platform reports no reachability, the callback runs at once with false and no
        // ping is started.
        if (Application.internetReachability == NetworkReachability.NotReachable )
        {
            Debug.Log("internetReachability check fail!");
            callback(false);
        }
        else
        {
            // Calling again before completion replaces the stored callback and ping and resets the
            // timer, so only the latest callback is invoked.
            Instance.bIsTesting = true;
            Instance.NTCallback = callback;
            // Pings the loopback address when AddressSetting.ThisMachine is set, otherwise the
            // public DNS address.
            Instance.ping = new Ping(AddressSetting.ThisMachine ? "127.0.0.1" : "8.8.8.8");
            Instance.timeTaken = 0;
        }
    }

    void TestComplete(bool HasNetwork)
    {
        Debug.Log("TestComplete!!!!" + HasNetwork);
        // The callback runs before the state is cleared; clearing bIsTesting and ping stops Update
        // from reporting again.
        if (Instance.NTCallback != null)
        {
            Instance.NTCallback(HasNetwork);
        }
        Instance.bIsTesting = false;
        Instance.NTCallback = null;
        Instance.ping = null;
        Instance.NTCallback = null;
    }
}

public static class SAPI
{
    /// <summary>
    /// Code page 950 is Big5, the encoding of the byte arrays these helpers read and write.
    /// </summary>
    public static Encoding Big5 = Encoding.GetEncoding(950);


    public static string Bytes2String(byte[] ayData, byte Length = 255)
    {
        // Length is a byte, so at most 255 bytes are read whatever the array size.
        int iRealLength = ayData.Length > Length ? Length : ayData.Length;
        if (iRealLength == 0) 
        { 
            return String.Empty; 
        }

        // Stops at the first zero byte, so {0x41, 0x42, 0x00, 0x43} yields "AB"; with no zero the
        // whole clamped length is used.
        int last = 0;
        for (; last < iRealLength; last++)
        {
            if (ayData[last] == 0)  { break; }
        }

        //ayData array is BIG5 , BIG5 -> Unicode(UTF-8)
        if (IsMac())
        {
            // On the listed platforms the Big5 bytes are first converted to UTF-8 and then
            // decoded; elsewhere Big5 decodes them directly.
            var ayUni8 = Encoding.Convert(Big5, Encoding.UTF8, ayData, 0, last);
            return Encoding.UTF8.GetString(ayUni8, 0, ayUni8.Length);
        }
        else
        {
            return Big5.GetString(ayData, 0, last);
        }

    }

    /// <summary>
    /// Returns Big5 bytes with no trailing zero byte added.
    /// </summary>
    public static byte[] String2Bytes(string tData)
    {
        //ayData array is Unicode(UTF-8) ,Unicode(UTF-8) -> BIG5
        if (IsMac())
        {
            var ayData = Encoding.UTF8.GetBytes(tData);
            return Encoding.Convert(Encoding.UTF8, Big5, ayData);
        }
        else 
        {
            return Big5.GetBytes(tData);
        }
    }

    public static bool IsMac()
    {
        //Mac下處理字編碼與window有所不同
        return Application.platform == RuntimePlatform.OSXPlayer
            || Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.IPhonePlayer;
    }

    /// <summary>
    /// True when any bit in Mask is set in yFlagList: flags 0x05 with mask 0x04 gives true, with
    /// mask 0x02 gives false.
    /// </summary>
    public static bool GetFlagByMask(byte yFlagList, byte Mask)
    {
        return (yFlagList & Mask) > 0;
    }
}

public enum ENUM_VERSION_CHECK
{
    eNormal,
    eNeedToUpdate,
    eAppleTest,
}


/// <summary>
/// Reads key/value rows into static fields shared by every instance; column 0 holds a number
/// matching ENUM_SERVER_INFO and column 1 its value.
/// </summary>
public class ServerInfoCsv
    : CCsv
{
    enum ENUM_SERVER_INFO
    {
        /// <summary>
        /// Numbering starts at 1, so a row keyed 0 matches no case.
        /// </summary>
        eG1LoginIP = 1 ,
        eG1LoginPort,
        eG2LoginIP ,
        eG2LoginPort ,
        eMantainStart ,
        eMantainEnd ,
        eVersion , 
        eExtraG1LoginIP,
        eExtraG1LoginPort,
        eExtraG2LoginIP,
        eExtraG2LoginPort,
        eNetworkVersion,

        eIphoneVer,
        eAndroidVer,
    }

    public string FILE_NAME = "ServerInfo";
    public static string BUNDLE_NAME = "ServerInfo";

    public static string m_sG1LoginIP = string.Empty;
    public static uint m_uiG1LoginPort = 0;
    public static string m_sG2LoginIP = string.Empty;
    public static uint m_uiG2LoginPort = 0;
    public static string m_sExtraG1LoginIP = string.Empty;
    public static uint m_uiExtraG1LoginPort = 0;
    public static string m_sExtraG2LoginIP = string.Empty;
    public static uint m_uiExtraG2LoginPort = 0;

    public static DateTime m_dtMaintainStart = DateTime.MinValue;
    public static DateTime m_dtMaintainEnd = DateTime.MinValue;

    public static VersionNumber m_oLocalVersion;
    public static VersionNumber m_oIphoneVersion;
    public static VersionNumber m_oAndroidVersion;

    public static uint m_uiVersion = 0;
    public static uint m_uiNetworkVersion = 0;

	public void LoadCsv( string Txt )
	{
		Init(64);
        if (!OpenTxt(Txt))
		{
			return ;	
		}

        // Rows with unknown keys are ignored, and a key repeated later in the text overwrites the
        // earlier value.
        while (ParseNext())
		{
			int iIndex ;
            iIndex = GetNum( 0 );
            switch( (ENUM_SERVER_INFO)iIndex )
            {
                case ENUM_SERVER_INFO.eG1LoginIP:
                    m_sG1LoginIP = GetStr( 1 );
                    break;

                case ENUM_SERVER_INFO.eG1LoginPort:
                    m_uiG1LoginPort = GetUint( 1 );
                    break;

                case ENUM_SERVER_INFO.eG2LoginIP:
                    m_sG2LoginIP = GetStr( 1 );
                    break;

                case ENUM_SERVER_INFO.eG2LoginPort:
                    m_uiG2LoginPort = GetUint( 1 );
                    break;

                case ENUM_SERVER_INFO.eMantainStart:
                    // Maintenance times are stored as a weekday and time, turned into a concrete
                    // date in the coming week at load time.
                    m_dtMaintainStart = GetThisWeekDate( GetStr(1) );
                    break ;

                case ENUM_SERVER_INFO.eMantainEnd:
                    m_dtMaintainEnd = GetThisWeekDate( GetStr( 1 ) );
                    break ;

                case ENUM_SERVER_INFO.eVersion:
                    m_uiVersion = GetUint( 1 );
                    break;

                case ENUM_SERVER_INFO.eExtraG1LoginIP:
                    m_sExtraG1LoginIP = GetStr( 1 );
                    break;

                case ENUM_SERVER_INFO.eExtraG1LoginPort:
                    m_uiExtraG1LoginPort = GetUint( 1 );
                    break;

                case ENUM_SERVER_INFO.eExtraG2LoginIP:
                    m_sExtraG2LoginIP = GetStr( 1 );
                    break;

                case ENUM_SERVER_INFO.eExtraG2LoginPort:
                    m_uiExtraG2LoginPort = GetUint( 1 );
                    break;

                case ENUM_SERVER_INFO.eNetworkVersion:
                    m_uiNetworkVersion = GetUint(1);
                    break;

                case ENUM_SERVER_INFO.eIphoneVer:
                    m_oIphoneVersion = VersionNumber.Parse(GetStr(1));
                    break;

                case ENUM_SERVER_INFO.eAndroidVer:
                    m_oAndroidVersion = VersionNumber.Parse(GetStr(1));
                    break;

            }
		}
        Close();
        // The local version is read after parsing so CheckVersion can compare it with the table's
        // values.
        m_oLocalVersion = NorrirelConfig.GetVersion();
    }

    /// <summary>
    /// Expects "DayName HH:MM"; the day name must match a DayOfWeek name or Enum.Parse throws, and
    /// non-numeric hour or minute makes int.Parse throw.
    /// </summary>
    public DateTime GetThisWeekDate(string dateString)
    {
        var dateArray = dateString.Split(' ');
        if (dateArray.Length < 2)
        {
            StaticMethods.DebugLog("Format not right");
            return default(DateTime);
        }

        var weekDay = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), dateArray[0]);

        var timeArray = dateArray[1].Split(':');
        if (timeArray.Length < 2)
        {
            StaticMethods.DebugLog("Format not right");
            return default(DateTime);
        }

        var hour = timeArray[0];
        var minute = timeArray[1];

        // Days ahead to that weekday, wrapped to 0..6: on a Wednesday, "Monday 02:00" gives 1 - 3
        // = -2, plus 7 = 5 days ahead; the same weekday gives today.
        var day = weekDay - DateTime.Now.DayOfWeek;
        if (day < 0)
            day += 7;

        var date = DateTime.Now;
        date = date.AddDays(day);

        var res = new TimeSpan(int.Parse(hour), int.Parse(minute), 0);
        // Date drops the current time of day so the result is exactly the given hour and minute.
        date = date.Date + res;

        return date;
    }

    public static bool CheckMaintain()
    {
        // An unset start, or one that failed to parse and returned default(DateTime), equals
        // MinValue and means no maintenance window.
        if (DateTime.Compare(m_dtMaintainStart, DateTime.MinValue) == 0)
            return false;

        // Both bounds are inclusive. Because both dates are resolved to the coming week
        // independently, a start that falls after the end is taken from the week before.
        DateTime dtStart = m_dtMaintainStart;
        if (DateTime.Compare(m_dtMaintainEnd, dtStart) < 0)
            dtStart = dtStart.AddDays(-7);
        if ( DateTime.Compare(DateTime.Now, dtStart) >= 0 && DateTime.Compare(DateTime.Now, m_dtMaintainEnd) <= 0)
        {
            return true;
        }

        return false;
    }

    public static ENUM_VERSION_CHECK CheckVersion()
    {
        // The iPhone version from the table is compared on iOS, the Android version elsewhere.
        VersionNumber newVersion = m_oAndroidVersion;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            newVersion = m_oIphoneVersion;
        // A table version above the local one asks for an update, an equal one is normal, and a
        // lower one returns eAppleTest.
        if (newVersion > m_oLocalVersion)
        {
            return ENUM_VERSION_CHECK.eNeedToUpdate;
        }
        else if (newVersion == m_oLocalVersion)
        {
            return ENUM_VERSION_CHECK.eNormal;
        }

        return ENUM_VERSION_CHECK.eAppleTest;
   }
}

public class ShowBasicMgr : MonoBehaviour
{

    /// <summary>
    /// Static log text appended by AddWebLog without any size limit and cleared with the C key.
    /// </summary>
    public static string oLog = string.Empty;
    private bool _bShowDebugBtn = false;
    private bool _bShowChatDlg = false;
    private bool _bShowProgresDlg = false;

    private float oLevelByte = 0.0f;


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            oLog = string.Empty;
        }

        if (Input.GetKeyDown(KeyCode.RightCommand))
        {
            _bShowDebugBtn = !_bShowDebugBtn;
        }

        // Bytes streamed so far, shown in kilobytes in the Level box.
        oLevelByte = Application.streamedBytes / 1024;
    }


    // Use this for initialization
    void Start()
    {
        
    }



    /// <summary>
    /// GUI.Button and the other immediate-mode GUI calls only work while Unity is handling OnGUI
    /// events, and the buttons appear only after RightCommand toggles _bShowDebugBtn on.
    /// </summary>
    private void DebugConsole_DebugGUI()
    {
        if (_bShowDebugBtn)
        {
            if (GUI.Button(new Rect(700, 100, 50, 20), "Log"))
            {
                _bShowChatDlg = !_bShowChatDlg;
            }

            if (GUI.Button(new Rect(650, 100, 50, 20), "Level"))
            {
                _bShowProgresDlg = !_bShowProgresDlg;
            }

            if (_bShowChatDlg)
            {
                GUI.TextArea(new Rect(350, 120, 380, 400), oLog, oLog.Length);
            }

            if (_bShowProgresDlg)
            {

                GUI.TextField(new Rect(600, 170, 150, 20), "下載量: " + oLevelByte.ToString() + " KB");        // Level Bytes
            }
        }
    }



    void OnDestroy()
    {

    }

    public static void  AddWebLog(string _Message)
    {
        oLog += _Message + "\n";
    }

}

public static class StaticMethods
{
    public static bool bShowLog = false;
    public static bool bShowWarning = false;
    public static bool bShowERROR = false ;
    public enum FileType
    {
        assetbundle = 1,
        ogg,
    }

    /// <summary>
    /// Always writes to the Unity console and also forwards the text to the UI log through UIMgr.
    /// </summary>
    public static void DebugLog(string log)
    {
        Debug.Log(log);
        UIMgr.SetLog(log);
    }
    /// <summary>
    /// The object overloads call ToString first, so a null argument throws before the flag is
    /// checked.
    /// </summary>
    public static void EditorLog(object log)
    {
        EditorLog(log.ToString());
    }
    public static void EditorLog(string log)
    {
        // Editor logs, warnings and errors stay silent until their static flag is set to true; all
        // three start false.
        if (bShowLog)
        {
            Debug.Log(log);
        }
    }
    public static void EditorERROR(object log)
    {
        EditorERROR(log.ToString());
    }
    public static void EditorERROR(string log)
    {
        if (bShowERROR)
        {
            Debug.LogError(log);
        }
    }
    public static void EditorWarning(object log)
    {
        EditorWarning(log.ToString());
    }
    public static void EditorWarning(string log)
    {
        if (bShowWarning)
        {
            Debug.LogWarning(log);
        }
    }
    /// <summary>
    /// Counts the declared constants of T, using Enum.GetValues.
    /// </summary>
    public static int GetEnumLenght<T>()
    {
        return System.Enum.GetValues(typeof(T)).Length;
    }


    public static void test(System.Enum e)
    {
    }
}

/// <summary>
/// Plain pair of bounds; nothing checks that min is not greater than max.
/// </summary>
public struct Range<T>
{
    public T min;       // Minimum value of this range
    public T max;       // Maximum value of this range

    public Range(T min, T max)
    {
        this.min = min;
        this.max = max;
    }
}

public class StringCsv : CCsv
{
	public Dictionary<uint, string> m_oMapString;		// Key, 字串

    public StringCsv()
    {
        m_oMapString = new Dictionary<uint, string>();
    }

    /// <summary>
    /// Reads a file through Open, unlike ServerInfoCsv, which parses text already in memory; false
    /// means the file could not be opened.
    /// </summary>
    public bool LoadCsv( string szFileName )
    {
        Init(64);

        if (!Open(szFileName))
        {
            return false;
        }

		while( ParseNext() )
		{
			uint uiKey = 0;
			uiKey = GetUint( 0 );

            // Key不為0
            if (  uiKey != 0 )
            {
                // Rows keyed 0 are skipped; Dictionary.Add throws on a repeated key, so each
                // nonzero key must appear once.
                m_oMapString.Add(GetUint(0), GetStr(1));
			}
		}
        
		Close();
        return true;
    }

    //! 取得字串
	public string GetString( uint uiIndex )
	{
        // A missing key yields an empty string, not an exception.
        if (m_oMapString.ContainsKey(uiIndex))
        {
            return m_oMapString[uiIndex];
        }
        else
        {
            return string.Empty;
        }
	}
}

/// <summary>
/// Explicit layout places _int and Byte0 through Byte7 on the same eight bytes, so writing either
/// side changes the other; byte order follows the machine, so Byte0 is the lowest byte on
/// little-endian hardware.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
struct i64Bytes : StructGInterFace
{
    const Int32 BYTESIZE = 8;
    [FieldOffset(0)]
    public Int64 _int;
    [FieldOffset(0)]
    public byte Byte0;
    [FieldOffset(1)]
    public byte Byte1;
    [FieldOffset(2)]
    public byte Byte2;
    [FieldOffset(3)]
    public byte Byte3;
    [FieldOffset(4)]
    public byte Byte4;
    [FieldOffset(5)]
    public byte Byte5;
    [FieldOffset(6)]
    public byte Byte6;
    [FieldOffset(7)]
    public byte Byte7;
    public i64Bytes(Int64 value)
    {
        // A struct constructor must assign every field; the bytes are zeroed first and _int is
        // written last, so the given value is what remains.
        Byte0 = Byte1 = Byte2 = Byte3 = Byte4 = Byte5 = Byte6 = Byte7 = 0;
        _int = value;
    }
    public byte[] GetBytes() { return new byte[] { Byte0, Byte1, Byte2, Byte3, Byte4, Byte5, Byte6, Byte7 }; }
    public int GetSize() { return BYTESIZE; }
    /// <summary>
    /// Needs at least eight entries in bDt or indexing throws.
    /// </summary>
    public void SetByte(byte[] bDt) { Byte0 = bDt[0]; Byte1 = bDt[1]; Byte2 = bDt[2]; Byte3 = bDt[3]; Byte4 = bDt[4]; Byte5 = bDt[5]; Byte6 = bDt[6]; Byte7 = bDt[7]; }


    public System.Object GetValue() { return _int; }
    /// <summary>
    /// Unboxing needs a boxed Int64 exactly; a boxed int throws InvalidCastException.
    /// </summary>
    public void SetValue(System.Object value) { _int = (Int64)value; }
    /// <summary>
    /// Returns a boxed copy of this struct, so changing the clone leaves the original as it was.
    /// </summary>
    public StructGInterFace Clone() { return (i64Bytes)this ; }
}


/// <summary>
/// Overlays one byte on a Boolean so the flag can be read from or written to a byte buffer of size
/// 1.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
struct BoolBytes : StructGInterFace
{
    const Int32 BYTESIZE = 1;
    [FieldOffset(0)] 
    public Boolean _bool;
    [FieldOffset(0)]
    public byte Byte0;
    public BoolBytes(bool value)
    {
        Byte0 = 0;
        _bool = value;
    }
    public byte[] GetBytes() { return new byte[] { Byte0 }; }
    public int GetSize() { return BYTESIZE; }
    /// <summary>
    /// Only the first entry of bDt is read, and it becomes the stored flag.
    /// </summary>
    public void SetByte(byte[] bDt) { Byte0 = bDt[0];  }
    public System.Object GetValue() { return _bool; }
    /// <summary>
    /// Unboxing needs a boxed bool exactly, or the cast throws.
    /// </summary>
    public void SetValue(System.Object value) { _bool = (bool)value; }
    public StructGInterFace Clone() { return (BoolBytes)this ; }
}
