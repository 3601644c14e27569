/*
 * Row in the recommended-friend list, showing one name and an add button. Static members lazily
 * resolve the list's grid transform through the registered RecFriend UI and load the prefab once;
 * ClearStaticData drops both. Awake reparents each new instance under that grid and sizes the
 * background, button and collider from the screen width and the fixed height. The RecFriend UI
 * must therefore be registered before any node is created. Tapping add hands the node itself to
 * the RecFriend UI, which reads Name.
 */
using UnityEngine;

public class CRecFriendNodeUI : CUIPoolNode
{
    public static float Height = 102;
    public static float _Width = 0;
    public static float Width
    {
        get
        {
            if (_Width == 0)
            {
                _Width = UIMgr.GetWidth();
            }
            return _Width;
        }
    }

    private static UnityEngine.Transform _PARENT = null;
    public static UnityEngine.Transform PARENT
    {
        get
        {
            if (_PARENT == null)
            {
                // While the UI is not registered, PARENT returns null and the lookup is retried on
                // the next access.
                BaseUI UI = UIMgr.GetUI(ENUM_UI.RecFriend);
                if (UI != null)
                {
                    _PARENT = UI.transform.FindChild("Anchor_Top/DragglePanel/Grid");
                }
            }

            return _PARENT;
        }
    }
    private static UnityEngine.Object _PREFAB = null;
    public static UnityEngine.Object PREFAB
    {
        get
        {
            if (_PREFAB == null )
            {
                _PREFAB = UnityEngine.Resources.Load("Prefabs/ICallCall/RecFriendNodeUI");
            }
            return _PREFAB;
        }
    }

    public static CUIPoolNode CreateNewNode(int Index)
    {
        GameObject Temp = (GameObject)GameObject.Instantiate(PREFAB);
        CRecFriendNodeUI Node = Temp.GetComponent<CRecFriendNodeUI>();
        Node.Init(Index);
        return Node;
    }

    public static void ClearStaticData()
    {
        _PARENT = null;
        _PREFAB = null;
    }

    private void Awake()
    {
        this.transform.parent = PARENT;
        this.transform.localPosition = new Vector3(0, 0, 0);
        this.transform.localScale = new Vector3(1, 1, 1);

        this.transform.FindChild("Background").localScale = new Vector3(Width, Height, 0);

        m_NameLabel = this.transform.FindChild("Name").GetComponent<UILabel>();

        // The button sits 10 in from the right end, centred vertically.
        this.transform.FindChild("Button").localPosition = new Vector3(Width-10, -Height/2, 0);
        this.transform.FindChild("Background").localScale = new Vector3(Width, 102, 0);

        BoxCollider Box = GetComponent<BoxCollider>();
        Box.size = new Vector3(Width, Height, 0);
        // The centre offset makes the collider cover width by height, extending right and down
        // from the row's origin.
        Box.center = new Vector3(Width/2, -Height / 2, 0);
    }

    public string Name = null;
    private UILabel m_NameLabel = null;

    public override void OnDestroy()
    {
        m_NameLabel = null;
    }

    public void OnSetData(string rName)
    {
        // Name is kept on the node because the add handler reads it from there rather than from
        // the label.
        Name = rName;
        m_NameLabel.text = rName;
    }

    private void OnClickAdd()
    {
        UIMgr.Refresh(ENUM_UI.RecFriend, ENUM_UI_UPDATE.RecFriend_AddFriend, this);
    }
}
