using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The message box, one at a time: a box created while another waits for an answer is queued and
/// shows when that one closes. A display-only box waits for no answer, so a new box replaces it.
/// Buttons by type: eNotification one button (OK, or Retry for MessageBoxStyle.Retry) calling
/// callback [0]; eCrossCheck Yes [0] and No [1]; eDisplayOnly none, and a touch on the box closes
/// it. A button closes the box, then calls its callback.
/// The box is the prefab Resources "Prefabs/MsgBox/MsgBoxUI", put under "PersistRoot" so that it
/// stays across scenes (under "UI Root (2D)" when there is no PersistRoot).
/// </summary>
public class CMsgBoxUI : MonoBehaviour
{
    private const string PREFAB_PATH = "Prefabs/MsgBox/MsgBoxUI";

    /// <summary>
    /// True while a box is shown; CurrentMsgBoxData is then its data.
    /// </summary>
    public static bool Lock = false;
    public static CMsgBoxData CurrentMsgBoxData = null;

    private static CMsgBoxUI m_oCurrentUI = null;
    private static Queue<CMsgBoxData> m_oWaitQueue = new Queue<CMsgBoxData>();

    private CMsgBoxData m_oData = null;
    private UILabel m_oMsgLabel = null;
    private GameObject m_goBtnOK = null;
    private GameObject m_goBtnRetry = null;
    private GameObject m_goBtnYes = null;
    private GameObject m_goBtnNo = null;

    public static void CreateMessageBox(string msg)
    {
        CreateMessageBox(new CMsgBoxData(MessageBoxStyle.Common, msg, MessageBoxType.eNotification));
    }

    public static void CreateMessageBox(string msg, MessageBoxType type, params MessageBoxCallback[] callbacks)
    {
        CreateMessageBox(new CMsgBoxData(MessageBoxStyle.Common, msg, type, callbacks));
    }

    public static void CreateMessageBox(MessageBoxStyle style, string msg, MessageBoxType type, params MessageBoxCallback[] callbacks)
    {
        CreateMessageBox(new CMsgBoxData(style, msg, type, callbacks));
    }

    public static void CreateMessageBox(CMsgBoxData data)
    {
        if (Lock && CurrentMsgBoxData.Type == MessageBoxType.eDisplayOnly)
        {
            HideCurrent();
        }

        m_oWaitQueue.Enqueue(data);
        if (!Lock)
        {
            ShowNext();
        }
    }

    /// <summary>
    /// Closes the shown box without calling any callback; the next queued box shows.
    /// </summary>
    public static void CloseCurrentMessageBox()
    {
        if (!Lock)
        {
            return;
        }
        HideCurrent();
        ShowNext();
    }

    private static void ShowNext()
    {
        if (m_oWaitQueue.Count == 0)
        {
            return;
        }
        CMsgBoxData oData = m_oWaitQueue.Dequeue();

        GameObject goBox = (GameObject)Instantiate(Resources.Load(PREFAB_PATH));
        GameObject goParent = GameObject.Find("PersistRoot");
        if (goParent == null)
        {
            goParent = GameObject.Find("UI Root (2D)");
        }
        if (goParent != null)
        {
            goBox.transform.parent = goParent.transform;
        }
        goBox.transform.localPosition = new Vector3(0, 0, -100);
        goBox.transform.localScale = new Vector3(1, 1, 1);

        CMsgBoxUI oUI = goBox.GetComponent<CMsgBoxUI>();
        m_oCurrentUI = oUI;
        CurrentMsgBoxData = oData;
        Lock = true;
        oUI.SetData(oData);
    }

    private static void HideCurrent()
    {
        CMsgBoxUI oUI = m_oCurrentUI;
        ReleaseLock();
        if (oUI != null)
        {
            oUI.gameObject.SetActive(false);
            Destroy(oUI.gameObject);
        }
    }

    private static void ReleaseLock()
    {
        m_oCurrentUI = null;
        CurrentMsgBoxData = null;
        Lock = false;
    }

    void Awake()
    {
        m_oMsgLabel = transform.Find("Label").GetComponent<UILabel>();
        m_goBtnOK = transform.Find("Btn_OK").gameObject;
        m_goBtnRetry = transform.Find("Btn_Retry").gameObject;
        m_goBtnYes = transform.Find("Btn_Yes").gameObject;
        m_goBtnNo = transform.Find("Btn_No").gameObject;
    }

    /// <summary>
    /// A shown box destroyed from outside (its root unloaded) takes the waiting boxes with it.
    /// </summary>
    void OnDestroy()
    {
        if (m_oCurrentUI == this)
        {
            ReleaseLock();
            m_oWaitQueue.Clear();
        }
    }

    private void SetData(CMsgBoxData data)
    {
        m_oData = data;
        m_oMsgLabel.text = data.Msg;

        bool bOneButton = data.Type == MessageBoxType.eNotification;
        bool bTwoButtons = data.Type == MessageBoxType.eCrossCheck;
        m_goBtnOK.SetActive(bOneButton && data.Style != MessageBoxStyle.Retry);
        m_goBtnRetry.SetActive(bOneButton && data.Style == MessageBoxStyle.Retry);
        m_goBtnYes.SetActive(bTwoButtons);
        m_goBtnNo.SetActive(bTwoButtons);
    }

    private void OnAnswer(int iButton)
    {
        // Only the shown box answers, once.
        if (m_oCurrentUI != this)
        {
            return;
        }

        CMsgBoxData oData = m_oData;
        HideCurrent();
        if (iButton < oData.Callbacks.Length)
        {
            oData.Callbacks[iButton](oData);
        }
        if (!Lock)
        {
            ShowNext();
        }
    }

    void OnClickOK()
    {
        OnAnswer(0);
    }

    void OnClickRetry()
    {
        OnAnswer(0);
    }

    void OnClickYes()
    {
        OnAnswer(0);
    }

    void OnClickNo()
    {
        OnAnswer(1);
    }

    /// <summary>
    /// A touch on the box closes a display-only box, which has no button.
    /// </summary>
    void OnClickBackground()
    {
        if (m_oData.Type == MessageBoxType.eDisplayOnly)
        {
            OnAnswer(0);
        }
    }
}
