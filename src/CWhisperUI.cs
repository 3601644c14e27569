/*
 * Chat screen for a one-to-one conversation. Awake registers it, fits the panels, buttons and
 * input to the screen, hooks input submission, and creates three pools: right rows for the user's
 * messages, left rows for the friend's, and date separators. Messages arrive through Refresh. Each
 * add inserts a separator when the date differs from the last one seen, then stacks the row at
 * m_fNextPosY, which every placed node lowers by its height. Keyboard height changes shrink both
 * clip areas from the bottom, and the emote panel toggles together with the input's user lock.
 */
using UnityEngine;

public class CWhisperUI : BaseUI 
{
    /// <summary>
    /// Hour as a plain number, then the minutes in two digits from the DateTime; for example, 9:05
    /// gives "9:05".
    /// </summary>
    private const string SHORT_TIME_FORMAT = "{0}:{1:mm}";
    /// <summary>
    /// Month/day followed by the weekday text in parentheses; for example, March 7 gives "3/7("
    /// plus the weekday.
    /// </summary>
    private const string LONG_TIME_FORMAT = "{0}/{1}({2})";
    /// <summary>
    /// The base rectangles set in Awake, which OnChangeKeyBoardSize offsets rather than overwrites.
    /// </summary>
    private static UnityEngine.Vector4 MAIN_FRM_RANGE;
    private static UnityEngine.Vector4 DATA_FRM_RANGE;
    private static UnityEngine.Vector3 DATA_FRM_TRANS;

    private CRWhisperUIPoolMgr m_RNodePool = null;
    private CLWhisperUIPoolMgr m_LNodePool = null;
    private CTimeWhisperUIPoolMgr m_TimeNodePool = null;

    private UIPanel m_MainPanel = null;
    private Transform m_ContentTransform = null;
    private UIPanel m_ContentPanel = null;
    private UIDraggablePanel m_ContentDPanel = null;

    private UILabel m_TitleLabel = null;

    private Transform m_TalkUI = null;
    private UIImageButton2 m_SpeakButton = null;
    private UIImageButton2 m_EmoteButton = null;
    private BoxCollider m_InputBox = null;
    private UIWhisperInput m_InputUI = null;
    private CEmotePanelUI m_EmoteUI = null;

    private bool m_bShowEmotePanel = false;
    /// <summary>
    /// Top Y of the next row. It starts at 0 and goes negative as rows stack; only OnCleanWhisper
    /// resets it.
    /// </summary>
    private float m_fNextPosY = 0;

    /// <summary>
    /// Date of the last separator. It is set to now in Awake, so today's messages get no separator.
    /// </summary>
    private System.DateTime m_CurrentTime;

    private void Awake()
    {
        m_eTag = ENUM_UI.Whisper;
        UIMgr.Register(m_eTag, this);

        Transform trans = null;

        //Clip
        MAIN_FRM_RANGE = new UnityEngine.Vector4(0, 0, UIMgr.GetWidth(), UIMgr.GetHeight());

        m_MainPanel = GetComponent<UIPanel>();
        m_MainPanel.clipRange = MAIN_FRM_RANGE;

        ///Title
        trans = transform.FindChild("Anchor_Top");
        trans.FindChild("Background").localScale = new Vector3(UIMgr.GetWidth(), 106, 0);
        transform.FindChild("Background").localScale = new Vector3(UIMgr.GetWidth(), UIMgr.GetHeight(), 0);
        ///Label
        m_TitleLabel = trans.FindChild("TitleName").GetComponent<UILabel>();


        ///Clip
        m_ContentTransform = trans.FindChild("WhisperDragglePanel");
        DATA_FRM_TRANS = new Vector3(0, -100f, -1);
        m_ContentTransform.localPosition = DATA_FRM_TRANS;
        m_ContentPanel = m_ContentTransform.GetComponent<UIPanel>();

        // The message area is the screen height minus 220, centred half that below the origin; for
        // example, 1280 gives 1060 centred at -530.
        DATA_FRM_RANGE = new Vector4(0, -(UIMgr.GetHeight() - 220.0f) / 2, UIMgr.GetWidth(), UIMgr.GetHeight() - 220.0f);
        m_ContentPanel.clipRange = DATA_FRM_RANGE;

        m_ContentDPanel = m_ContentTransform.GetComponent<UIDraggablePanel>();


        ///Talk
        m_TalkUI = transform.FindChild("Anchor_Bottom/TalkUI");
        m_TalkUI.FindChild("Background").localScale = new Vector3(UIMgr.GetWidth(), 119, 0);

        //Emote
        trans = m_TalkUI.FindChild("Btn_Emote");
        trans.localPosition = new Vector3(-UIMgr.GetWidth()/2 + 5, 8, 0);
        m_EmoteButton = trans.GetComponent<UIImageButton2>();

        //Speak
        trans = m_TalkUI.FindChild("Btn_Speak");
        trans.localPosition = new Vector3(UIMgr.GetWidth()/2 - 5, 9, 0);
        m_SpeakButton = trans.GetComponent<UIImageButton2>();

        //EmoteUI
        trans = m_TalkUI.FindChild("EmoteUI");
        m_EmoteUI = trans.GetComponent<CEmotePanelUI>();

        //Input
        trans = m_TalkUI.FindChild("Input");
        m_InputUI = trans.GetComponent<UIWhisperInput>();
        m_InputBox = trans.GetComponent<BoxCollider>();

        // Leaves 210 for the two side buttons; for example, a width of 720 gives an input 510
        // wide.
        float InputWidth = UIMgr.GetWidth() - 210.0f;

        m_InputBox.size = new Vector3(InputWidth, 87, 0);
        trans.FindChild("Background").localScale = new Vector3(InputWidth, 87, 0);

        // The text starts 15 in from the input's left edge and wraps 30 short of its width.
        trans.FindChild("Content").localPosition = new Vector3(15 - InputWidth/2, 0, 0);
        trans.FindChild("Content/Label").GetComponent<UILabel>().lineWidth = (int)InputWidth - 30;

        m_InputUI.onSubmit += OnInputDone;

        m_CurrentTime = System.DateTime.Now;
        m_RNodePool = new CRWhisperUIPoolMgr(5, -5, int.MaxValue);
        m_LNodePool = new CLWhisperUIPoolMgr(5, -5, int.MaxValue);
        m_TimeNodePool = new CTimeWhisperUIPoolMgr(1, -5, int.MaxValue);

        Visible = false;
    }

    public override void OnDestroy()
    {
        UIMgr.Register(m_eTag, null);
        m_InputUI.onSubmit -= OnInputDone;
        m_RNodePool.Destroy();
        m_LNodePool.Destroy();
        m_TimeNodePool.Destroy();
        m_RNodePool = null;
        m_LNodePool = null;
        m_TimeNodePool = null;
        m_MainPanel = null;
        m_TitleLabel = null;
        m_ContentTransform = null;
        m_ContentDPanel = null;
        m_TalkUI = null;
        m_SpeakButton = null;
        m_EmoteButton = null;
        m_InputBox = null;
        m_InputUI = null;
        m_EmoteUI = null;
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The first Escape only clears the current UI selection; a second one leaves for the
            // member screen.
            if (UICamera.selectedObject != null)
            {
                UICamera.selectedObject = null;
            }
            else
            {
                UIMgr.Open(ENUM_UI.Member);
            }
        }
    }

    public override void Open()
    {
        Visible = true;
        UIMgr.Close(ENUM_UI.Member);
        muse.Muse.hideMenubar();
        UIMgr.BottomMenuUI.HideUI();

        // Relies on WhisperMgr.TalkNode being set before Open is called.
        m_TitleLabel.text = ICC.WhisperMgr.TalkNode.Name;
        OnChangeState(ICC.WhisperMgr.TalkNode);
    }

    public override void Close()
    {
        m_InputUI.text = string.Empty;
        Visible = false;
    }

    public override void Refresh(ENUM_UI_UPDATE eType, params System.Object[] ObjList)
    {
        // Argument order per type: user content takes (string, DateTime); friend content takes
        // (string, DateTime, name); a state change takes a CFriendNode; an emote takes a token
        // string; a height change takes an int.
        switch (eType)
        {
            case ENUM_UI_UPDATE.Whisper_AddUserContent:
                OnAddUserContent((string)ObjList[0], (System.DateTime )ObjList[1]);
                break;
            case ENUM_UI_UPDATE.Whisper_AddFriendContent :
                OnAddFriendWhisper((string)ObjList[0], (System.DateTime)ObjList[1], (string)ObjList[2]);
                break;
            case ENUM_UI_UPDATE.Whisper_RePosition :
                OnRePosition();
                break;
            case ENUM_UI_UPDATE.Whisper_ClearData :
                OnCleanWhisper();
                break;
            case ENUM_UI_UPDATE.Whisper_ChangeState :
                OnChangeState((CFriendNode)ObjList[0]);
                break;
            case ENUM_UI_UPDATE.Whisper_AddEmote :
                OnAddEmote((string)ObjList[0]);
                break;
            case ENUM_UI_UPDATE.Whisper_ChangeHeight :
                OnChangeKeyBoardSize((int)ObjList[0]);
                break;
            case ENUM_UI_UPDATE.Whisper_LostKBFocus :
                OnLostFocus();
                break;
            default:
                Debug.LogError("Unsupport update type " + eType + " when CWhisperUI Refresh");
                break;
        }
    }

    private void OnAddUserContent(string rContent, System.DateTime oTime)
    {
        CWhisperNodeUI UI = null;

        // Only day and month are compared, so the same date in another year gets no separator. The
        // separator is placed before the row, on the same running Y.
        if (m_CurrentTime.Day != oTime.Day
        ||  m_CurrentTime.Month != oTime.Month)
        {
            UI = (CWhisperNodeUI)m_TimeNodePool.GetFreeNode();
            UI.OnSetData(GetTimeFrameString(oTime));
            UI.OnSetPosition(ref m_fNextPosY);

            m_CurrentTime = oTime;
        }

        UI = (CWhisperNodeUI)m_RNodePool.GetFreeNode();
        UI.OnSetData(rContent, GetWhisperTimeString(oTime));
        UI.OnSetPosition(ref m_fNextPosY);
    }

    private void OnAddFriendWhisper(string rContent, System.DateTime oTime, string rName)
    {
        CWhisperNodeUI UI = null;

        // Same separator rule as for the user's messages, followed by a left row that also carries
        // the sender's name.
        if (m_CurrentTime.Day != oTime.Day
        ||  m_CurrentTime.Month != oTime.Month)
        {
            UI = (CWhisperNodeUI)m_TimeNodePool.GetFreeNode();
            UI.OnSetData(GetTimeFrameString(oTime));
            UI.OnSetPosition(ref m_fNextPosY);

            m_CurrentTime = oTime;
        }

        UI = (CWhisperNodeUI)m_LNodePool.GetFreeNode();
        UI.OnSetData(rContent, GetWhisperTimeString(oTime), rName);
        UI.OnSetPosition(ref m_fNextPosY);
    }

    public void OnRePosition()
    {
        // Scrolls the draggable panel to its bottom so the newest rows show.
        m_ContentDPanel.MoveToBottom(-90);
    }

    public void OnCleanWhisper()
    {
        // Resets the layout Y along with the pools so the next message starts at the top.
        // m_CurrentTime is kept, so a separator appears only if the date differs from the last
        // one.
        m_fNextPosY = 0;
        m_RNodePool.FreeAll();
        m_LNodePool.FreeAll();
        m_TimeNodePool.FreeAll();
    }

    private void OnChangeState(CFriendNode oNode)
    {
        // State changes for any friend other than the current partner are ignored. An offline
        // partner disables the input, emote and speak controls.
        if (!ICC.WhisperMgr.IsTalkingNode(oNode.ID))
        {
            return;
        }
        m_InputBox.enabled = oNode.Online;
        m_EmoteButton.enabled = oNode.Online;
        m_SpeakButton.enabled = oNode.Online;
    }

    private void OnAddEmote(string rToken)
    {
        m_InputUI.AddText(rToken);
    }

    private string GetWhisperTimeString(System.DateTime oTime)
    {
        return string.Format(SHORT_TIME_FORMAT, oTime.Hour, oTime);
    }

    private string GetTimeFrameString(System.DateTime oTime)
    {
        return string.Format(LONG_TIME_FORMAT, oTime.Month, oTime.Day, Libs.StringMgr.GetTimeOfWeek(oTime.DayOfWeek));
    }

    private void OnClickReturn()
    {
        UIMgr.Open(ENUM_UI.Member);
    }

    private void OnShowEmote()
    {
        // Opening the panel locks user editing of the input and closing it unlocks it; either way
        // the input stays selected.
        if (m_bShowEmotePanel)
        {
            m_EmoteUI.Close();
            m_InputUI.UserLocked  = false;
        }
        else
        {
            m_EmoteUI.Open();
            m_InputUI.UserLocked = true;
        }
        m_bShowEmotePanel = !m_bShowEmotePanel;
        m_InputUI.selected = true;
    }

    private void OnLostFocus()
    {
        // Only acts when the emote panel is open, and undoes it the same way OnShowEmote does.
        if (!m_bShowEmotePanel)
        {
            return;
        }
        m_EmoteUI.Close();
        m_InputUI.UserLocked = false;
        m_bShowEmotePanel = false;
    }

    private void OnSendMessage()
    {
        // Sends only non-empty text. The input is reselected if the keyboard or emote panel is up,
        // and afterwards both the field and the keyboard text are cleared.
        if (m_InputUI.text.Length != 0)
        {
            ICC.WhisperMgr.SendPersonWhisper(m_InputUI.text);
        }

        if (CKeyBoardMgr.IsVisible || m_bShowEmotePanel)
        {
            m_InputUI.selected = true;
        }

        m_InputUI.text = string.Empty;

        CKeyBoardMgr.Text = string.Empty;
    }

    private void OnChangeKeyBoardSize(int iHeight)
    {
        // Raises the bottom of the clip: the height shrinks by iHeight and the centre moves up by
        // half, so the top edge stays put. For example, 400 turns the 1060-high area centred at
        // -530 into 660 centred at -330. Integer division drops an odd remainder.
        UnityEngine.Vector4 Temp = new Vector4(0, iHeight / 2, 0, -iHeight);
        m_ContentPanel.clipRange = DATA_FRM_RANGE + Temp;
        // Puts the drag offset back at its starting position before scrolling again.
        m_ContentTransform.localPosition = DATA_FRM_TRANS;
        m_MainPanel.clipRange = MAIN_FRM_RANGE + Temp;
        OnRePosition();
    }

    private void OnInputDone(string rText)
    {
        // Submission sends only while the speak button is enabled, which OnChangeState ties to the
        // partner being online; the input is cleared either way.
        if (m_SpeakButton.enabled && rText.Length != 0)
        {
            ICC.WhisperMgr.SendPersonWhisper(rText);
        }
        m_InputUI.text = string.Empty;

        CKeyBoardMgr.Text = string.Empty;
    }
}
