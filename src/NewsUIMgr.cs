/*
 * Gives the news screen one shared manager that collects its arrow, page-dot and page objects from
 * the scene by name and keeps the page dots centred. The first read of Instance creates a host
 * GameObject, adds this component and runs Init, so the scene objects must already exist by then.
 * The opening script reads Instance in its Start to hide the left arrow. Update turns Escape into
 * a confirm box: one answer switches to the home scene, the other re-arms the key.
 */
using UnityEngine;

public class NewsUIMgr : MonoBehaviour
{
    private static NewsUIMgr _Instance;
    /// <summary>
    /// Lazily creates the single instance on first access; later reads return the same component.
    /// </summary>
    public static NewsUIMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                GameObject go = new GameObject("NewsUIMgr");
                _Instance = go.AddComponent<NewsUIMgr>();
                _Instance.Init();
            }
            return _Instance;
        }
    }

    public GameObject goRightArrow;
    public GameObject goLeftArrow;

    public GameObject goSprite_PageCircle1;
    public GameObject goSprite_PageCircle2;
    public GameObject goSprite_PageCircle3;
    public GameObject goSprite_PageCircle4;
    public GameObject goSprite_PageCircle5;
    public GameObject goSprite_PageCircleGrid;

    public GameObject goSprite_Page1;
    public GameObject goSprite_Page2;
    public GameObject goSprite_Page3;
    public GameObject goSprite_Page4;
    public GameObject goSprite_Page5;

    public UIDraggablePanel dragPanel;

    /// <summary>
    /// Stays false while the confirm box is open so repeated Escape presses don't stack extra
    /// boxes; only IdontwanaLeave sets it back to true.
    /// </summary>
    bool ShowMSGBox = true;

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (ShowMSGBox)
            {
                // Clears the current input state so the same Escape release isn't acted on again
                // this frame.
                Input.ResetInputAxes();
                ShowMSGBox = false;

                CMsgBoxUI.CreateMessageBox(Libs.StringMgr.GetString(ENUM_STRING.SURE_TO_GO_TO_MAINPAGE)
                    , MessageBoxType.eCrossCheck
                    , new MessageBoxCallback(SureLeave)
                    , new MessageBoxCallback(IdontwanaLeave));
            }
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

    /// <summary>
    /// Each lookup uses GameObject.Find, which only finds active objects, so hidden elements come
    /// back as null.
    /// </summary>
    void Init()
    {
        goRightArrow = GameObject.Find("Btn_RightArrow");
        goLeftArrow = GameObject.Find("Btn_LeftArrow");
        goSprite_PageCircle1 = GameObject.Find("Sprite_PageCircle1");
        goSprite_PageCircle2 = GameObject.Find("Sprite_PageCircle2");
        goSprite_PageCircle3 = GameObject.Find("Sprite_PageCircle3");
        goSprite_PageCircle4 = GameObject.Find("Sprite_PageCircle4");
        goSprite_PageCircle5 = GameObject.Find("Sprite_PageCircle5");
        goSprite_PageCircleGrid = GameObject.Find("Pagecircle");
        goSprite_Page1 = GameObject.Find("Sprite_Page1");
        goSprite_Page2 = GameObject.Find("Sprite_Page2");
        goSprite_Page3 = GameObject.Find("Sprite_Page3");
        goSprite_Page4 = GameObject.Find("Sprite_Page4");
        goSprite_Page5 = GameObject.Find("Sprite_Page5");
        dragPanel = GameObject.Find("PagePanel").GetComponent<UIDraggablePanel>();
    }

    /// <summary>
    /// Hides dots num through 5, leaving num-1 visible; values outside 2–5 hide nothing. Dots are
    /// never re-shown, so earlier calls still count.
    /// </summary>
    public void HideCircle(int num)
    {
        if (num == 2)
        {
            goSprite_PageCircle2.SetActive(false);
            goSprite_PageCircle3.SetActive(false);
            goSprite_PageCircle4.SetActive(false);
            goSprite_PageCircle5.SetActive(false);
        }

        if (num == 3)
        {
            goSprite_PageCircle3.SetActive(false);
            goSprite_PageCircle4.SetActive(false);
            goSprite_PageCircle5.SetActive(false);
        }

        if (num == 4)
        {
            goSprite_PageCircle4.SetActive(false);
            goSprite_PageCircle5.SetActive(false);
        }

        if (num == 5)
        {
            goSprite_PageCircle5.SetActive(false);
        }

        // Recentres the dot row by shifting it 17.5 left for each visible dot beyond one; for
        // example num=4 leaves dots 1–3, so dot 4 is the first inactive one and x becomes -35.
        // With all five dots active, the position is left unchanged.
        if (goSprite_PageCircle2.activeSelf == false)
        {
            goSprite_PageCircleGrid.transform.localPosition = new Vector3(0f, 125f, 0f);
        }
        else if (goSprite_PageCircle3.activeSelf == false)
        {
            goSprite_PageCircleGrid.transform.localPosition = new Vector3(-17.5f, 125f, 0f);
        }
        else if (goSprite_PageCircle4.activeSelf == false)
        {
            goSprite_PageCircleGrid.transform.localPosition = new Vector3(-35f, 125f, 0f);
        }
        else if (goSprite_PageCircle5.activeSelf == false)
        {
            goSprite_PageCircleGrid.transform.localPosition = new Vector3(-52.5f, 125f, 0f);
        }
    }

    /// <summary>
    /// Drops the scene references when this component is destroyed.
    /// </summary>
    void OnDestroy()
    {

        goRightArrow = null;
        goLeftArrow = null;
        goSprite_PageCircle1 = null;
        goSprite_PageCircle2 = null;
        goSprite_PageCircle3 = null;
        goSprite_PageCircle4 = null;
        goSprite_PageCircle5 = null;
        goSprite_Page1 = null;
        goSprite_Page2 = null;
        goSprite_Page3 = null;
        goSprite_Page4 = null;
        goSprite_Page5 = null;
        dragPanel = null;
    }

}
