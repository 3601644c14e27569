/*
 * Screen showing the current recommended friend, reached from the AddFriend screen and returning
 * to it. Awake registers the UI so nodes and other screens can find it, fits the clip panels to
 * the screen, creates a node pool and hides itself. Each Open frees all rows and adds at most one,
 * for the manager's current recommendation. Add requests from rows come back through Refresh, and
 * going back advances the manager to the next recommendation before reopening AddFriend.
 */
using UnityEngine;

public class CRecFriendUI : BaseUI 
{
    private CRecFriendUIPoolMgr m_RecFriendUIPoolMgr = null;

    private UIGrid m_Grid = null;

    private void Awake()
    {
        m_eTag = ENUM_UI.RecFriend;
        // This must happen before any CRecFriendNodeUI is created, because their PARENT looks this
        // UI up through UIMgr.
        UIMgr.Register(m_eTag, this);

        Transform trans = null;  

        //clip
        gameObject.GetComponent<UIPanel>().clipRange = new Vector4(0, 0, UIMgr.GetWidth(), UIMgr.GetHeight());

        trans = transform.FindChild("Anchor_Top");
        trans.FindChild("Background").localScale = new Vector3(UIMgr.GetWidth(), 106, 0);

        trans = trans.FindChild("DragglePanel");
        // The list area is the screen height minus 95 for the title bar; for example, 1280 gives
        // 1185, clipped downward from the panel's origin.
        float Height = UIMgr.GetHeight() - 95.0f;

        trans.GetComponent<UIPanel>().clipRange = new Vector4(0, -Height / 2, UIMgr.GetWidth(), Height);

        trans = trans.FindChild("Grid");
        m_Grid = trans.GetComponent<UIGrid>();
        // Moves the grid to the left screen edge, where the rows place their origin.
        trans.localPosition = new Vector3(-UIMgr.GetWidth() / 2, 0, 0);

        m_RecFriendUIPoolMgr = new CRecFriendUIPoolMgr(1, -1, int.MaxValue);


        Visible = false;
    }

    public override void OnDestroy()
    {
        UIMgr.Register(m_eTag, null);
        m_RecFriendUIPoolMgr.Destroy();
        m_RecFriendUIPoolMgr = null;
        m_Grid = null;
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Unlike OnClickBack, Escape returns without advancing to the next recommendation.
            UIMgr.Open(ENUM_UI.AddFriend);
        }
    }

    public override void Open()
    {
        Visible = true;
        UIMgr.Close(ENUM_UI.AddFriend);
        UIMgr.BottomMenuUI.HideUI();

        OnUpdateList();
    }

    public override void Refresh(ENUM_UI_UPDATE eType, params object[] ObjList)
    {
        switch (eType)
        {
            case ENUM_UI_UPDATE.RecFriend_AddFriend :
                // Expects the clicked node as the first argument.
                OnAddFriend((CRecFriendNodeUI)ObjList[0]);
                break;
            default :
                Debug.LogError("Unsupport update type " + eType + " when CRecFreindUI Refresh");
                break;
        }
    }

    private void OnUpdateList()
    {
        m_RecFriendUIPoolMgr.FreeAll();

        CRecFriendNode Node = ICC.FriendMgr.GetNowRecommandFriend();
        // With no current recommendation, the list is left empty.
        if (Node != null)
        {
            CRecFriendNodeUI UI = (CRecFriendNodeUI)m_RecFriendUIPoolMgr.GetFreeNode();
            UI.OnSetData(Node.Name);
        }

        // Makes the grid lay out its children again after the rows change.
        m_Grid.repositionNow = true;
    }

    private void OnAddFriend(CRecFriendNodeUI UI)
    {
        ICC.FriendMgr.AddFriend(UI.Name);
    }

    private void OnClickBack()
    {
        ICC.FriendMgr.SwitchNowRecommandFriend();
        UIMgr.Open(ENUM_UI.AddFriend);
    }
}
