/*
 * Builds the scrolling member list, with a self-profile row followed by group headers and their
 * lover and friend rows, plus a search mode that filters those rows by name. CMemberUI registers
 * with UIMgr and sizes its panels to the screen. It creates the static row pools, and on Open it
 * rebuilds the group-to-member tree from ICC's managers, then stacks the open rows downward by
 * passing one running y value through each row's OnSetPosition. Row classes derive from
 * CMemberNodeUI, which shares a lazily found parent transform and a cached screen width across all
 * rows. Dragging the list sends the scroll offset to each CGroupNodeUI, so a header can follow the
 * view while its members scroll under it.
 */
using System;
using static Libs;
using System.Collections.Generic;
using UnityEngine;

public class BTN_ClickSearch : MonoBehaviour
{
    /// <summary>
    /// Passing false for Member_ChangeMode switches the member list into search mode.
    /// </summary>
    void OnClick()
    {
        UIMgr.Refresh(ENUM_UI.Member, ENUM_UI_UPDATE.Member_ChangeMode, false);
    }
}

public class CMemberUI : BaseUI
{
    /// <summary>
    /// Static so row code can reach the pools without a CMemberUI reference. They are created in
    /// Awake and destroyed and nulled in OnDestroyAllNode, so they are null whenever no member UI
    /// is alive.
    /// </summary>
    private static CFriendUIPoolMgr m_FriendUIPoolMgr = null;
    public static CFriendUIPoolMgr FriendUIPoolMgr
    {
        get { return m_FriendUIPoolMgr; }
    }

    private static CGroupUIPoolMgr m_GroupUIPoolMgr = null;
    public static CGroupUIPoolMgr GroupUIPoolMgr
    {
        get { return m_GroupUIPoolMgr; }
    }

    private UIDraggablePanel m_DPanelUI           = null;
    private UILabel          m_TitleLabel         = null;
    private GameObject       m_StandardTitleUI    = null;
    private GameObject       m_SearchTitleUI      = null;
    private UIInput          m_SearchInput        = null;
    private GameObject       m_SeachBGObject      = null;
    private GameObject       m_SearchFailObject   = null;
    private Transform        m_DPanelTransform    = null;
    /// <summary>
    /// Start y for stacking search results. Search lays rows out from this value instead of below
    /// the avatar row, because the avatar row is closed during a search.
    /// </summary>
    private float m_fStartPosY                    = 0.0f;

    /// <summary>
    /// Sentinel for the last seen panel y. The first move event whose y differs from -99 updates
    /// the headers, and repeated events at the same y are ignored.
    /// </summary>
    private float            m_fDPanelPosY = -99;

    void Awake()
    {
        m_eTag = ENUM_UI.Member;
        // Registration comes before anything else because CMemberNodeUI.PARENT finds the row
        // parent through UIMgr.GetUI(ENUM_UI.Member), so rows created later in Awake can attach to
        // this panel.
        UIMgr.Register(m_eTag, this);

		float fWidthCenter = UIMgr.GetWidth() / 2;
        
        Transform obj = null;
        Transform parent = null;

        gameObject.GetComponent<UIPanel>().clipRange = new Vector4(0.0f, 50.0f, UIMgr.GetWidth(), UIMgr.GetHeight() - 100.0f);
        transform.FindChild("Background").localScale = new Vector3(UIMgr.GetWidth(), UIMgr.GetHeight(), 0f);

        parent = transform.FindChild("Anchor_Top");
        
        m_DPanelTransform = parent.FindChild("MemberDragglePanel");
        m_DPanelUI = m_DPanelTransform.GetComponent<UIDraggablePanel>();
        
        // The list clip is the screen height minus 195, centred half that distance below the
        // origin so its top edge sits at local y 0. For example, with height 960 the clip is 765
        // tall, centred at -382.5, and spans 0 to -765.
        m_DPanelTransform.GetComponent<UIPanel>().clipRange = 
            new Vector4( 0.0f, -(UIMgr.GetHeight() - 195.0f) / 2, 
                UIMgr.GetWidth(), UIMgr.GetHeight() - 195.0f);
        
        // The resting y of -96 is also used in OnDraggablePanelMove to turn the panel position
        // into a content offset, so both values must change together.
        m_DPanelTransform.localPosition = new Vector3( 0, -96, -1 );
        
        parent = parent.FindChild("Panel_Top");
        
        parent.GetComponent<UIPanel>().clipRange = new Vector4(0.0f, -UIMgr.GetHeight() / 2, UIMgr.GetWidth(), UIMgr.GetHeight());
        parent.FindChild("Background").localScale = new Vector3(UIMgr.GetWidth(), 106f, 0f);

        obj = parent.FindChild( "Search" );
        m_SearchTitleUI = obj.gameObject;
        m_SearchInput = obj.FindChild("Input").GetComponent<UIInput>();
        // fWidthCenter is half the screen width, so the input sits 20 units inside the left edge
        // and its button 20 units inside the right edge. With width 640 these are x = -300 and x =
        // 300.
        m_SearchInput.transform.localPosition = new Vector3(20f-fWidthCenter, -48f, 0f);
        
        obj.FindChild("Button").localPosition = new Vector3(fWidthCenter-20f, -48f, 0f);
        m_SeachBGObject = obj.FindChild("Background").gameObject;
        m_SeachBGObject.transform.localScale = new Vector3(UIMgr.GetWidth(), UIMgr.GetHeight(), 0f);
        m_SearchFailObject = obj.FindChild("SearchFail").gameObject;
        // Each change to the search text runs OnSearch again, so the list filters as the user
        // types.
        m_SearchInput.OnInputChangeList += OnSearch;
        
        obj = parent.FindChild("Standard");
        m_StandardTitleUI = obj.gameObject;
        m_TitleLabel = obj.FindChild("Name").GetComponent<UILabel>();
        obj.FindChild("Button").localPosition = new Vector3(fWidthCenter-5f, -5f, 0f);

        // The avatar row is set up once here, while lover, friend and group rows are shown on each
        // Open through OnUpdateAllNode.
        ICC.Avatar.ShowNodeUI();

        m_FriendUIPoolMgr = new CFriendUIPoolMgr( 0, -5, Int32.MaxValue );
        m_GroupUIPoolMgr = new CGroupUIPoolMgr( 0, -2, Int32.MaxValue );

        m_DPanelUI.OnMoveEvent += OnDraggablePanelMove;
        // The panel starts hidden until Open runs. While hidden, OnDraggablePanelMove ignores
        // scroll events.
        Visible = false;
    }

    public override void OnDestroy()
    {
        // Data nodes are detached from their row UIs before the pools are destroyed, so no node
        // keeps a reference to a destroyed row.
        OnDestroyAllNode();

        UIMgr.Register(m_eTag, null);
        m_DPanelUI.OnMoveEvent -= OnDraggablePanelMove;
        m_SearchInput.OnInputChangeList -= OnSearch;
        m_DPanelUI = null;

        m_TitleLabel         = null;
        m_StandardTitleUI    = null;
        m_SearchTitleUI      = null;
        m_SearchInput        = null;
        m_SeachBGObject      = null;
        m_SearchFailObject   = null;
        m_DPanelTransform    = null;
    }

    private void OnDestroyAllNode()
    {
        ICC.Avatar.UI = null;

        foreach (CFriendNode Node in ICC.LoverMgr.DataList)
            Node.UI = null;

        foreach (CFriendNode Node in ICC.FriendMgr.DataList)
            Node.UI = null;

        foreach (CGroupNode Node in ICC.GroupMgr.DataList)
            Node.UI = null;

        m_FriendUIPoolMgr.Destroy();
        m_GroupUIPoolMgr.Destroy();
        m_FriendUIPoolMgr = null;
        // After this the static accessors return null, so nothing may use the pools after this UI
        // is destroyed.
        m_GroupUIPoolMgr = null;
    }
    public override void Open()
    {
        Visible = true;
        // The add-friend and whisper panels are closed so only the member list is shown.
        UIMgr.Close(ENUM_UI.AddFriend);
        UIMgr.Close(ENUM_UI.Whisper);
        UIMgr.BottomMenuUI.ShowUI();
        OnUpdateTitle();
        // This shows every node's row and rebuilds the tree, which already repositions.
        // OnChangeMode(true) then resets the search text and lays the list out again in standard
        // mode.
        OnUpdateAllNode();
        OnChangeMode(true);
    }

    #region Esc Code

    /// <summary>
    /// Guards against stacking confirmation boxes. It is cleared when a box opens and set again
    /// only by the cancel callback, because leaving switches scenes instead.
    /// </summary>
    private bool ShowMSGBox = true;

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && ShowMSGBox)
        {
            // Resets input so a single Escape press is not read twice.
            Input.ResetInputAxes();//避免偷按两次
            ShowMSGBox = false;
            CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.SURE_TO_GO_TO_MAINPAGE),
                                       MessageBoxType.eCrossCheck,new MessageBoxCallback(SureLeave),new MessageBoxCallback(IdontwanaLeave));
        }
    }

    public void SureLeave(CMsgBoxData Data)
    {
        SceneMgr.SwitchScene(ENUM_SCENE.Home);
    }

    public void IdontwanaLeave(CMsgBoxData Data)
    {
        ShowMSGBox = true;
    }

    #endregion 

    #region Refresh Code

    /// <summary>
    /// Member_ChangeMode expects ObjList[0] to be a bool. Any other argument, or an empty list,
    /// makes the cast or the index throw.
    /// </summary>
    public override void Refresh(ENUM_UI_UPDATE eType, params object[] ObjList)
    {
        switch (eType)
        {
            case ENUM_UI_UPDATE.Member_Reposition:
                OnReposition();
                break;

            case ENUM_UI_UPDATE.Member_ReBuild:
                OnBuildMemberTree();
                break;

            case ENUM_UI_UPDATE.Member_UpdateNumber:
                OnUpdateTitle();
                break;

            case ENUM_UI_UPDATE.Member_ChangeMode:
                OnChangeMode((bool)ObjList[0]);
                break;

            default:
                Debug.LogError(string.Format("Unsupport update type {0} when CMemberUI Refresh", eType));
                break;
        }
    }

    /// <summary>
    /// Builds the tree from scratch. It clears each group's children and indexes the groups by ID;
    /// a duplicate ID makes Dictionary.Add throw. Every lover goes into the group with ID -2, so
    /// that group must exist, or the lookup throws KeyNotFoundException. Friends whose GroupID has
    /// no group are logged and left out of the tree.
    /// </summary>
    private void OnBuildMemberTree()
    {
        Dictionary<int, CGroupNode> GroupDic = new Dictionary<int, CGroupNode>();

        foreach (CGroupNode Node in ICC.GroupMgr.DataList)
        {
            Node.ClearChild();
            GroupDic.Add(Node.ID, Node);
        }

        foreach (CFriendNode Node in ICC.LoverMgr.DataList)
            GroupDic[-2].AddChild(Node);

        foreach (CFriendNode Node in ICC.FriendMgr.DataList)
        {
            if (false == GroupDic.ContainsKey(Node.GroupID))
            {
                Debug.LogError(string.Format("Cant find group id {0}, Name {1} when MemberUI OnBuildMemberTree", Node.GroupID, Node.Name));
                continue;
            }

            GroupDic[Node.GroupID].AddChild(Node);
        }

        OnReposition();
    }

    private void OnUpdateAllNode()
    {
        foreach (CFriendNode Node in ICC.LoverMgr.DataList)
            Node.ShowNodeUI();

        foreach (CFriendNode Node in ICC.FriendMgr.DataList)
            Node.ShowNodeUI();

        foreach (CGroupNode Node in ICC.GroupMgr.DataList)
            Node.ShowNodeUI();

        OnBuildMemberTree();
    }

    private void OnUpdateTitle()
    {
        // The title count comes from FriendMgr.Number, formatted into the MEMBERUI_TITLE string.
        m_TitleLabel.text = StringMgr.GetString(ENUM_STRING.MEMBERUI_TITLE, ICC.FriendMgr.Number);
    }

    /// <summary>
    /// True restores the standard title, the menubar and the full grouped layout. False hides the
    /// menubar, focuses the search input and runs an empty search, which lists every lover and
    /// friend.
    /// </summary>
    private void OnChangeMode(bool bNormal)
    {
        if (bNormal)
        {
            muse.Muse.showMenubar();
            m_StandardTitleUI.SetActive(true);
            m_SearchTitleUI.SetActive(false);
            m_SearchInput.text = string.Empty;
            OnReposition();
        }
        else
        {
            muse.Muse.hideMenubar();
            m_StandardTitleUI.SetActive(false);
            m_SearchTitleUI.SetActive(true);

            m_SearchInput.selected = true;
            OnSearch(string.Empty);
        }
    }

    /// <summary>
    /// Filters rows with a case-sensitive substring match on Name. An empty token matches every
    /// name and shows the search background. Matching rows are stacked from m_fStartPosY in order,
    /// lovers first and then friends, and all avatar and group rows are closed. For example, the
    /// token "an" matches "Dan" but not "ANN".
    /// </summary>
    private void OnSearch(string SearchToken)
    {
        int mNumber = 0;

        if (SearchToken.Length == 0)
            m_SeachBGObject.SetActive(true);
        else
            m_SeachBGObject.SetActive(false);

        float fPosY = m_fStartPosY;
        ICC.Avatar.UI.Close();

        foreach (CFriendNode Node in ICC.LoverMgr.DataList)
        {
            // A node without a UI ends the whole search right here, so later nodes, the group rows
            // and the fail marker are left as they were.
            if (Node.UI == null)
				return;
			
            if (Node.Name.Contains(SearchToken))
            {
                Node.UI.Open();
                Node.UI.OnSetPosition(ref fPosY);
                mNumber++;
            }
            else
            {
                Node.UI.Close();
            }
        }

        foreach (CFriendNode Node in ICC.FriendMgr.DataList)
        {
            if (Node.UI == null)
				return;
			
            if (Node.Name.Contains(SearchToken))
            {
                Node.UI.Open();
                Node.UI.OnSetPosition(ref fPosY);
                mNumber++;
            }
            else
            {
                Node.UI.Close();
            }
        }

        foreach (CGroupNode Node in ICC.GroupMgr.DataList)
            Node.UI.Close();

        // The fail marker is shown only when no lover or friend matched.
        if (0 != mNumber)
            m_SearchFailObject.SetActive(false);
        else
            m_SearchFailObject.SetActive(true); ;
    }

    /// <summary>
    /// Lays out the standard list by threading one y value downward. OnSetPosition skips rows that
    /// are not Visible, so each Open must come before its OnSetPosition or the row takes no space.
    /// The avatar row is 242 tall and rows overlap by one unit, so starting at 0 the first group
    /// header lands at -241.
    /// </summary>
    private void OnReposition()
    {
        float fNowPostion = 0;
        ICC.Avatar.UI.Open();
        ICC.Avatar.UI.OnSetPosition(ref fNowPostion);

        foreach (CGroupNode GNode in ICC.GroupMgr.DataList)
        {
            // An empty dummy group gets no header. Every other group shows its header even when it
            // is empty.
            if (GNode.ChildNumber == 0 && GNode.IsDummy())
            {
                GNode.UI.Close();
            }
            else
            {
                //force show normal node
                GNode.UI.Open();
                GNode.UI.OnSetPosition(ref fNowPostion);
            }

            if (GNode.Show)
            {
                // Children are sorted before layout, so their order on screen follows
                // SordLinkedChild on each rebuild.
                GNode.SordLinkedChild();

                foreach (CFriendNode MNode in GNode.LinkedChild)
                {
                    if (MNode.UI == null)
						continue;
					
                    MNode.UI.Open();
                    MNode.UI.OnSetPosition(ref fNowPostion);
                }
            }
            else
            {
                foreach (CFriendNode MNode in GNode.LinkedChild)
                {
                    if (MNode.UI == null)
						continue;
					
                    MNode.UI.Close();
                }
            }

            // A header can follow the scroll only when its group is expanded and has children.
            // Then its lowest allowed y is worked out from the running position just past the last
            // child.
            if (GNode.ChildNumber == 0 || GNode.Show == false)
                ((CGroupNodeUI)GNode.UI).SetChildEnd();
            else
                ((CGroupNodeUI)GNode.UI).SetChildEnd(fNowPostion);
        }

        OnReposition_FillBlank(fNowPostion);
        // The panel's scroll is reset after the content changes, so the view starts again from the
        // top of the new layout.
        m_DPanelUI.ResetPosition();
    }

    private void OnReposition_FillBlank(float NowPostion_)
    {
    }

    #endregion

    #region UI Code

    /// <summary>
    /// Converts the panel's y into the content y now at the top of the view by subtracting it from
    /// the resting -96. At rest this gives 0, and a panel moved up to y = 104 gives -200. Each
    /// group header then receives this value.
    /// </summary>
    private void OnDraggablePanelMove(Vector3 fPos)
    {
        if( Visible && fPos.y != m_fDPanelPosY)
        {
            m_fDPanelPosY = fPos.y;

            float fPosY = -96 - m_fDPanelPosY;
            
            foreach (CGroupNode GNode in ICC.GroupMgr.DataList)
                ((CGroupNodeUI)GNode.UI).UpdatePos(fPosY);
        }
    }

    void OnClickAddFriend()
    {
        UIMgr.Open(ENUM_UI.AddFriend);
    }

    void OnClickSearchCancel()
    {
        OnChangeMode(true);
    }
    #endregion
}

public abstract class CMemberNodeUI : CUIPoolNode
{
    public static float m_fWidthCenter = 0;
    public static float _MaxWidth = 0;
    /// <summary>
    /// The first read caches the screen width and sets m_fWidthCenter to minus half of it.
    /// m_fWidthCenter stays 0 until MaxWidth has been read. Rows are placed with their left edge at
    /// that x; width 640 gives -320.
    /// </summary>
    public  static float  MaxWidth
    {
        get 
        {
            if( _MaxWidth == 0 )
            {
                _MaxWidth = UIMgr.GetWidth();
                m_fWidthCenter = (-_MaxWidth) / 2;
            }

            return _MaxWidth; 
        }
    }

    private static Transform _PARENT = null;
    /// <summary>
    /// The list's draggable panel is looked up lazily. It stays null while the member UI is not
    /// registered, so the next read tries again. ClearStaticData forces a new lookup for a new
    /// member UI instance.
    /// </summary>
    public static Transform PARENT
    {
        get
        {
            if (_PARENT == null)
            {
                BaseUI UI = UIMgr.GetUI(ENUM_UI.Member);

                if (UI != null)
                    _PARENT = UI.transform.FindChild("Anchor_Top/MemberDragglePanel");
            }

            return CMemberNodeUI._PARENT;
        }
    }

    public static void ClearStaticData()
    {
        _PARENT = null;
    }

    protected BoxCollider m_Box      = null;
    protected Transform   m_Transform= null;
    protected float       m_fHeight  = 0f;

    private   CMemberNode m_oNode    = null;
    public  virtual CMemberNode Node
    {
        get { return m_oNode ; }
        set { m_oNode = value; }
    }

    /// <summary>
    /// Time.time before which clicks and drags are ignored. It debounces row actions by
    /// Const.UI_DELAY_TIME.
    /// </summary>
    protected float m_fNextWorkTime = 0; 

    public  float  Height
    {
        get { return m_fHeight; }
    }

    protected virtual void Awake()
    {
        m_Transform             = transform;
        // The row is reparented under the list panel first, and position and scale are reset
        // afterwards, so they apply in the panel's local space.
        m_Transform.parent      = PARENT;
        m_Transform.localPosition = new Vector3( 0, 0, 0 );
        m_Transform.localScale    = new Vector3( 1, 1, 1 );
        m_Box = GetComponent< BoxCollider >();
    }

    public override void OnDestroy()
    {
        m_Box         = null;
        m_Transform   = null;
        m_oNode       = null;
    }

    /// <summary>
    /// Places a visible row at the left edge and moves fPosY down by Height minus one, so
    /// neighbouring rows overlap by one unit. A 100-tall row at -241 moves the cursor to -340.
    /// Hidden rows leave fPosY unchanged.
    /// </summary>
    public virtual void OnSetPosition( ref float fPosY )
    {
        if( false == Visible )
            return;

        m_Transform.localPosition = new Vector3( m_fWidthCenter, fPosY );
        fPosY = fPosY - (Height-1);
    }
}

public class CAvatarNodeUI : CMemberNodeUI
{
    private static UnityEngine.Object _PREFAB = null;
    public  static UnityEngine.Object  PREFAB
    {
        get 
        {
            if (_PREFAB == null)
                _PREFAB = Resources.Load("Prefabs/ICallCall/AvatarNodeUI");

            return CAvatarNodeUI._PREFAB;
        }
    }

    /// <summary>
    /// Pool factory: it instantiates the cached prefab and initialises its component with the pool
    /// index.
    /// </summary>
    public static CUIPoolNode CreateNewNode(int Index)
    {
        GameObject Avatar = (GameObject)Instantiate(PREFAB);
        CAvatarNodeUI UI = Avatar.GetComponent<CAvatarNodeUI>();
        UI.Init(Index);
        return UI;
    }

    /// <summary>
    /// Clears the shared base state as well, so the next avatar row reloads the prefab and finds
    /// the list panel again.
    /// </summary>
    public static new void ClearStaticData()
    {
        CMemberNodeUI.ClearStaticData();
        _PREFAB = null;
    }

    private CFriendNode m_oNode = null;
    /// <summary>
    /// A typed copy is kept beside the base field. A value that is not a CFriendNode makes the cast
    /// throw.
    /// </summary>
    public override CMemberNode Node
    {
        get { return m_oNode; }
        set 
        {
            m_oNode = (CFriendNode)value; 
            base.Node = value;
        }
    }

    private UILabel  m_NameLabel = null;
    private UIInput  m_MoodMsgInput = null;

    protected override void Awake()
    {
        base.Awake();

        // The height is set after base.Awake so the box and background below use 242. The box is
        // centred at half the width and half the height downward, so it covers the row from its
        // top-left origin.
        m_fHeight = 242;

		Transform obj = null;

		obj = m_Transform.FindChild( "SelfUI" );
		obj.localPosition = new Vector3(MaxWidth / 2 - 120f, -110f, 0f);
        m_NameLabel = obj.FindChild("Name").GetComponent<UILabel>();
		
		obj = obj.FindChild("MoodMsgUI");
        m_MoodMsgInput = obj.GetComponent<UIInput>();
        m_MoodMsgInput.OnSwitchKeyBoardList += OnMoodMsgSelectChange;

        m_Transform.FindChild("Background").localScale = new Vector3(MaxWidth, m_fHeight, 0f);
		
		m_Transform.FindChild("Input").localPosition = new Vector3(MaxWidth / 2 - 210f, -55f, 0f);

        m_Box.size = new Vector3(MaxWidth, m_fHeight, 0);
        m_Box.center = new Vector3(MaxWidth / 2, -m_fHeight / 2, 0);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_MoodMsgInput.OnSwitchKeyBoardList -= OnMoodMsgSelectChange;
        m_NameLabel   = null;
        m_MoodMsgInput= null;
        m_oNode       = null;
        // Destroying the avatar row clears the base PARENT too, which is shared by all row types.
        ClearStaticData();
    }

    public override void Open()
    {
        Visible = true;
        OnSetName();
        OnSetMoodMsg();
    }

    /// <summary>
    /// Updates are dropped while the row is hidden. Open sets every field again, so updates missed
    /// while hidden still show up.
    /// </summary>
    public override void Refresh(ENUM_UI_UPDATE eType, params object[] ObjList)
    {
        if (false == Visible)
            return;

        switch (eType)
        {
            case ENUM_UI_UPDATE.Member_SetName:
                OnSetName();
                break;

            case ENUM_UI_UPDATE.Member_SetMoodMsg:
                OnSetMoodMsg();
                break;
            default:
                Debug.LogError(string.Format("Unsupport update type {0} when CGroupNodeUI Refresh", eType));
                break;
        }
    }

    void OnSetName()
    {
        m_NameLabel.text = m_oNode.Name;
    }

    void OnSetMoodMsg()
    {
        m_MoodMsgInput.text = m_oNode.MoodMsg;
    }

    private void OnMoodMsgSelectChange(bool bSelected)
    {
        // Losing focus is the submit: the typed mood message is sent to the avatar then.
        if (!bSelected)//cancle selected, submit
            ICC.Avatar.SetMoodMsg(m_MoodMsgInput.text);
    }
}

public class CFriendNodeUI : CMemberNodeUI
{
    private static UnityEngine.Object _PREFAB;
    public  static UnityEngine.Object  PREFAB
    {
        get 
        {
            if (_PREFAB == null)
                _PREFAB = Resources.Load("Prefabs/ICallCall/FriendNodeUI");

            return CFriendNodeUI._PREFAB;
        }
    }

    public static CUIPoolNode CreateNewNode(int Index)
    {
        GameObject Avatar = (GameObject)Instantiate(PREFAB);
        CFriendNodeUI UI = Avatar.GetComponent<CFriendNodeUI>();
        UI.Init(Index);
        return UI;
    }

    public static new void ClearStaticData()
    {
        CMemberNodeUI.ClearStaticData();
        _PREFAB = null;
    }

    private CFriendNode m_oNode = null;
    public override CMemberNode Node
    {
        get { return m_oNode; }
        set 
        {
            m_oNode = (CFriendNode)value; 
            base.Node = value;
        }
    }

    private UILabel    m_NameLabel         = null;
    private UILabel    m_MoodMsgLabel      = null;
    private UILabel    m_ServerLabel       = null;
    private UILabel    m_MsgNumLabel       = null;
    private GameObject m_MsgBgObject       = null;

    /// <summary>
    /// Names of child objects under the row prefab, used to find labels in Awake.
    /// </summary>
    private static string MOOD_MSG          = "MoodMsg";
    private static string SERVER            = "Server";
    private static string MSG_NUMBER        = "MsgNumber";
    private static string MSG_BG            = "MsgBackground";

    protected override void Awake()
    {
        base.Awake();

        m_fHeight = 100;

        Transform obj = null;

        m_NameLabel = m_Transform.FindChild("Name").GetComponent<UILabel>();
        m_MoodMsgLabel = m_Transform.FindChild(MOOD_MSG).GetComponent<UILabel>();

        obj = m_Transform.FindChild(SERVER);
        m_ServerLabel = obj.GetComponent<UILabel>();
        // Server, count and badge are placed relative to MaxWidth so they stay right-aligned on
        // any screen width.
        obj.localPosition = new Vector3(MaxWidth - 15f, -20f, -1f);

        obj = m_Transform.FindChild(MSG_NUMBER);
        m_MsgNumLabel = obj.GetComponent<UILabel>();
        obj.localPosition = new Vector3(MaxWidth - 37f, -68f, -1f);

        obj = m_Transform.FindChild(MSG_BG);
        m_MsgBgObject = obj.gameObject;
        obj.localPosition = new Vector3(MaxWidth - 37f, -70f, -1f);

        m_Transform.FindChild( "Background" ).localScale = new Vector3(MaxWidth, 102f, 0f);

        m_Box.size = new Vector3(MaxWidth, m_fHeight, 0);
        m_Box.center = new Vector3(MaxWidth / 2, -m_fHeight / 2, 0);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_NameLabel        = null;
        m_MoodMsgLabel     = null;
        m_ServerLabel      = null;
        m_MsgNumLabel      = null;
        m_MsgBgObject      = null;
        m_oNode            = null;
    }

    void OnClick()
    {
        if (Time.time < m_fNextWorkTime)
            return;

        m_fNextWorkTime = Time.time + Const.UI_DELAY_TIME;
        m_oNode.OnClick();
    }

    /// <summary>
    /// Treated as a horizontal swipe to delete: the shift must be at least 50 horizontally and at
    /// most 50 vertically. A shift of (60, 10) deletes, while (60, 70) or (30, 0) is ignored. The
    /// row shares its debounce with OnClick.
    /// </summary>
    void OnDrag(Vector2 vShift)
    {
        if (Time.time < m_fNextWorkTime ||
            Mathf.Abs(vShift.x) < 50f ||
            Mathf.Abs(vShift.y) > 50f)
            return;

        m_fNextWorkTime = Time.time + Const.UI_DELAY_TIME;
        m_oNode.OnDelete();
    }

    public override void Open()
    {
        Visible = true;
        OnSetName();
        OnSetMoodMsg();
        OnSetServerName();
        OnSetMsgNotify();
    }

    public override void Refresh(ENUM_UI_UPDATE eType, params object[] ObjList)
    {
        if (false == Visible)
            return;

        switch (eType)
        {
            case ENUM_UI_UPDATE.Member_SetName:
                OnSetName();
                break;

            case ENUM_UI_UPDATE.Member_SetMoodMsg:
                OnSetMoodMsg();
                break;

            case ENUM_UI_UPDATE.Member_SetServerName:
                OnSetServerName();
                break;

            case ENUM_UI_UPDATE.Member_SetMsgNotify:
                OnSetMsgNotify();
                break;

            default:
                Debug.LogError(string.Format("Unsupport update type {0} when CGroupNodeUI Refresh", eType));
                break;
        }
    }

    void OnSetName()
    {
        m_NameLabel.text = m_oNode.Name;
    }

    void OnSetMoodMsg()
    {
        m_MoodMsgLabel.text = m_oNode.MoodMsg;
    }

    /// <summary>
    /// This also sets the name's opacity from Online, so a change in online state shows only
    /// through Member_SetServerName or Open.
    /// </summary>
    void OnSetServerName()
    {
        m_ServerLabel.text = m_oNode.ServerName;

        if (m_oNode.Online)
            m_NameLabel.alpha = 1.0f;
        else
            m_NameLabel.alpha = 0.5f;
    }

    void OnSetMsgNotify()
    {
        int Number = m_oNode.MsgNotify;

        // The count and its background appear only for a positive count. Zero or negative hides
        // both.
        if (Number > 0)
        {
            m_MsgNumLabel.text = Number.ToString();
            m_MsgNumLabel.gameObject.SetActive(true);
            m_MsgBgObject.SetActive(true);
        }
        else
        {
            m_MsgNumLabel.gameObject.SetActive(false);
            m_MsgBgObject.SetActive(false);
        }
    }
}

public class CGroupNodeUI : CMemberNodeUI
{
    private static UnityEngine.Object _PREFAB;
    public  static UnityEngine.Object  PREFAB
    {
        get 
        {
            if (_PREFAB == null)
                _PREFAB = Resources.Load("Prefabs/ICallCall/GroupNodeUI");

            return CGroupNodeUI._PREFAB;
        }
    }

    public static CUIPoolNode CreateNewNode(int Index)
    {
        GameObject Avatar = (GameObject)Instantiate(PREFAB);
        CGroupNodeUI UI = Avatar.GetComponent<CGroupNodeUI>();
        UI.Init(Index);
        return UI;
    }

    public static new void ClearStaticData()
    {
        CMemberNodeUI.ClearStaticData();
        _PREFAB = null;
    }

    /// <summary>
    /// Header text is the name followed by the child count, for example "Family(3)".
    /// </summary>
    private static string           NAME_FORMAT = "{0}({1})";

    private const  string           SHOW_MEMBER_IMG_PATH = "Btn_Show";
    private const  string           HIDE_MEMBER_IMG_PATH = "Btn_Hide";

    /// <summary>
    /// True only when the group is expanded and has children, as set by SetChildEnd. Otherwise
    /// UpdatePos does nothing.
    /// </summary>
    private bool   m_bCanMove = false;

    private float                   m_fStartPosY = 0f;
    private float                   m_fEndPosY = 0f;

    private enum ENUM_POS
    {
        NONE,
        TOP,
        MOVE,
        BOTTOM
    }

    /// <summary>
    /// Caches which zone the header is in, so it is not moved again each frame while pinned at TOP
    /// or BOTTOM.
    /// </summary>
    private ENUM_POS   m_eNowPosState;
    
    private CGroupNode m_oNode = null;
    public override CMemberNode Node
    {
        get { return m_oNode; }
        set 
        {
            m_oNode = (CGroupNode)value;
            base.Node = value;
        }
    }

    private UILabel         m_NameLabel = null;
    private UISlicedSprite  m_ButtonBGSprite = null;
    protected override void Awake()
    {
        base.Awake();

        m_fHeight = 59;

        m_NameLabel     = m_Transform.FindChild("Name").GetComponent<UILabel>();
        m_ButtonBGSprite= m_Transform.FindChild("Button").GetComponent<UISlicedSprite>();
        m_ButtonBGSprite.transform.localPosition = new Vector3(MaxWidth - 40f, -30f, 0);
		
        m_Transform.FindChild("Background").localScale = new Vector3(MaxWidth, 67f, 0f);

        //clip
        GetComponent<UIPanel>().clipRange = new Vector4(MaxWidth / 2f, -33.5f, MaxWidth, 67f); //set clip for every node, but i think have a better solution

        //box
        m_Box.size = new Vector3(MaxWidth, m_fHeight, 0);
        // The box centre is fixed at -29, about half of the 59 height, so it covers the header
        // from its top edge down.
        m_Box.center = new Vector3(MaxWidth / 2, -29f, 0);

        m_ButtonBGSprite.spriteName = SHOW_MEMBER_IMG_PATH;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        m_NameLabel        = null;
        m_ButtonBGSprite   = null;
        m_oNode            = null;
    }

    void OnClick()
    {
        if (Time.time < m_fNextWorkTime)
            return;

        m_fNextWorkTime = Time.time + Const.UI_DELAY_TIME;
        m_oNode.Show = !m_oNode.Show;
        // The button sprite follows the new Show state: Btn_Show when expanded, Btn_Hide when
        // collapsed.
        m_ButtonBGSprite.spriteName = m_oNode.Show ? SHOW_MEMBER_IMG_PATH : HIDE_MEMBER_IMG_PATH;
    }

    public override void Open()
    {
        Visible = true;
        OnSetName();
    }

    public override void Refresh(ENUM_UI_UPDATE eType, params object[] ObjList)
    {
        if (false == Visible)
            return;

        switch (eType)
        {
            case ENUM_UI_UPDATE.Member_SetName:
                OnSetName();
                break;

            default:
                Debug.LogError(string.Format("Unsupport update type {0} when CGroupNodeUI Refresh", eType));
                break;
        }
    }
    
    void OnSetName()
    {
        m_NameLabel.text = string.Format(NAME_FORMAT, m_oNode.Name, m_oNode.ChildNumber);
    }

    /// <summary>
    /// Each layout pass resets both limits to this header's slot and clears the zone, before base
    /// placement moves the running y.
    /// </summary>
    public override void OnSetPosition(ref float fPosY)
    {
        m_fStartPosY = fPosY;
        m_fEndPosY   = fPosY;
        m_eNowPosState = ENUM_POS.NONE;
        base.OnSetPosition(ref fPosY);
    }

    public  void SetChildEnd()
    {
        m_bCanMove = false;
    }

    /// <summary>
    /// fPosY is the running y just past the last child. Adding the header height gives the lowest
    /// top for the header so its bottom lines up with that point. For example, a header at -241
    /// with three 100-tall children gives a cursor of -596 and an end of -537.
    /// </summary>
    public void SetChildEnd(float fPosY)
    {
        m_fEndPosY = fPosY + m_fHeight;
        m_bCanMove = true;
    }

    /// <summary>
    /// Between its start and end the header follows the view top at z -2, in front of the rows.
    /// Above its start it rests in its slot, and past its end it stays at the end. With start -241
    /// and end -537, an input of -400 places the header at -400.
    /// </summary>
    public void UpdatePos(float fPosY)
    {
        if (!m_bCanMove || !Visible)
            return;

        if ( fPosY >= m_fStartPosY)
        {
            if (m_eNowPosState == ENUM_POS.TOP)
                return;

            m_eNowPosState = ENUM_POS.TOP;
            m_Transform.localPosition = new Vector3(CMemberNodeUI.m_fWidthCenter, m_fStartPosY, -2f);
        }
        else if (fPosY <= m_fEndPosY)
        {
            if (m_eNowPosState == ENUM_POS.BOTTOM)
                return;

            m_eNowPosState = ENUM_POS.BOTTOM;
            m_Transform.localPosition = new Vector3(CMemberNodeUI.m_fWidthCenter, m_fEndPosY, -2f);
        }
        else
        {
            m_eNowPosState = ENUM_POS.MOVE;
            m_Transform.localPosition = new Vector3(CMemberNodeUI.m_fWidthCenter, fPosY, -2f);
        }
    }
}
