/*
 * Drives one falling feed item in the aquarium view. CreateFeed instantiates the prefab under the
 * "AquaContent" object. SetFeedID then looks up the item's picture data, which supplies the fall
 * speed, and sets its image. Refresh moves the item down by that speed times the elapsed time and
 * redraws it. The position is kept in screen pixels with y growing downward and is converted to
 * centered local coordinates only when drawn.
 */
using UnityEngine;

/////////////////////////////////////////////////////
/// 文件名:     AquariumFeed.cs
/// 功能描述：  水族箱饲料类
/////////////////////////////////////////////////////
public class CAquariumFeed : MonoBehaviour
{
    //饲料在管理器中的索引
    public byte ucIndex;
    //饲料类型
    public uint uiKind;
    //饲料当前X坐标
    public float fPosX;
    //饲料当前Y坐标
    public float fPosY;
    //饲料属性
    public C_AQUA_PIC ptFeedInfo;

    //是否显示
    private bool bIsVisible;
    //饲料UI
    private GameObject poFeedUI;
    //饲料变换属性
    private Transform poFeedTfm;
    //饲料图片加载器
    private FeedImgLoader m_oFeedImgLoader;

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        // Caches the object, its transform and its image loader once, so SetVisible and
        // SetLocation do not look them up each frame.
        poFeedUI = gameObject;
        poFeedTfm = transform;
        m_oFeedImgLoader = transform.GetComponent<FeedImgLoader>();
    }

    /// <summary>
    /// 启动
    /// </summary>
    void Start()
    {
        // Hides the object at Start unless SetVisible(true) was already called after creation.
        if (!bIsVisible)
            SetVisible(false);
    }

    /// <summary>
    /// 创建饲料
    /// </summary>
    static public CAquariumFeed CreateFeed()
    {
        //创建UI
        Object feed_obj = Instantiate(Resources.Load("Prefabs/Aquarium/feed"), new Vector3(0, 0, 1), Quaternion.identity);
        GameObject feed_ = feed_obj as GameObject;
        // Parents the new feed to the scene object named "AquaContent", which must exist when this
        // runs.
        feed_.transform.parent = GameObject.Find("AquaContent").transform;
        // The 33 scale is applied after parenting, so it is relative to AquaContent.
        feed_.transform.localScale = new Vector3(33, 33, 1);

        CAquariumFeed feed = feed_.GetComponent<CAquariumFeed>();

        return feed;
    }

    /// <summary>
    /// 刷新水族箱食物
    /// </summary>
    public void Refresh(float fTimePass)
    {
        if (!bIsVisible)
            return;

        if (ptFeedInfo == null)
            return;

        // With a usFeedSpeed of 40 and an fTimePass of 0.5, fPosY grows by 20. A larger y is lower
        // on screen after SetLocation flips the axis.
        fPosY += (float)ptFeedInfo.usFeedSpeed * fTimePass;

        RefreshFeedUI(fTimePass);
    }

    //==================================for inside function======================================
    /// <summary>
    /// 检查是否显示
    /// </summary>
    public bool IsVisible()
    {
        return bIsVisible;
    }

    /// <summary>
    /// 设置显示
    /// </summary>
    public void SetVisible(bool isVisible)
    {
        bIsVisible = isVisible;
        poFeedUI.SetActive(isVisible);
    }

    //----------------------------------------------------------------------------------------
    //---------------------------------- implementation --------------------------------------
    //----------------------------------------------------------------------------------------
    /// <summary>
    /// 刷新水族箱食物界面
    /// </summary>
    public void RefreshFeedUI(float fTimePass)
    {
        SetLocation(fPosX, fPosY);
    }

    /// <summary>
    /// 设置水族箱食物ID
    /// </summary>
    public void SetFeedID(uint uiFeedID)
    {
        uiKind = uiFeedID;
        // If the lookup returns null, Refresh does nothing until a valid ID is set.
        ptFeedInfo = Libs.AquariumMgr_.GetAquariumPicCsv().GetAquariumPicInfo(uiFeedID);
        SetFeedImg(uiFeedID);
    }

    /// <summary>
    /// 设置水族箱食物图片
    /// </summary>
    public void SetFeedImg(uint uiFeedID)
    {
        // A prefab without FeedImgLoader still gets its kind and info, just no image change.
        if (m_oFeedImgLoader == null)
            return;

        m_oFeedImgLoader.SetFeedImg(uiFeedID);
    }

    /// <summary>
    /// 设置本地位置:(0,0)
    /// </summary>
    void SetLocation(float x, float y)
    {
        // Shifts the origin from the top-left corner of the aquarium screen to its center and
        // flips y. A point at half the width and half the height maps to (0, 0).
        float finalX = x - (float)AquariumConst.AQUA_SCREEN_PIXELS_W / 2;
        float finalY = (float)AquariumConst.AQUA_SCREEN_PIXELS_H / 2- y;
        // The z of -10 is fixed here regardless of the z given at instantiation.
        poFeedTfm.localPosition = new Vector3(finalX, finalY, -10);
    }
}
