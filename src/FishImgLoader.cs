/*
 * Shows a fish image from a group atlas on this object's UISprite, with a spinning placeholder
 * while it loads. Awake sets a default sprite. Start adds a rotating loading icon as a sibling
 * unless a load has already finished. SetFishImg derives the atlas and sprite names from the fish
 * kind, and DownloadFishImgDone binds them, hides the icon and sets IsLoadComplete.
 */
using UnityEngine;

public class FishImgLoader : MonoBehaviour
{
    private const string PRIZE_SPRITE = "Prize";
    private const string PRIZE_SPRITE_ICON = "Prize_Icon";
    private const string DEFAULT_SPRITE_NAME = "Default_1";
    private const string LOADING_SPRITE_NAME = "Loading";

    private UISprite m_oFishImgSprite;
    private string m_sFishAtlasName;
    private string m_sFishSpriteName;

    private GameObject m_objLoadingIcon;

    public bool IsLoadComplete = false;

    void Awake()
    {
        m_oFishImgSprite = gameObject.GetComponent<UISprite>();

        if (null == m_oFishImgSprite)
            return;

        // 預設圖片
        m_oFishImgSprite.spriteName = DEFAULT_SPRITE_NAME;
    }

    void Start()
    {
        // If the image finished loading before Start ran, no icon is created.
        if(!IsLoadComplete) SetupLoadingIcon();
    }

    /// <summary>
    /// 設定GetFish動畫中的讀取中icon
    /// </summary>
    private void SetupLoadingIcon()
    {
        m_objLoadingIcon = new GameObject("LoadingIcon");
        // The icon shares this object's parent and local position, so it sits over the fish image,
        // and it uses whatever atlas the fish sprite has at that moment.
        m_objLoadingIcon.transform.parent = this.transform.parent;
        m_objLoadingIcon.transform.localPosition = this.transform.localPosition;
        var icon = m_objLoadingIcon.AddComponent<UISprite>();
        icon.atlas = m_oFishImgSprite.atlas;
        icon.spriteName = LOADING_SPRITE_NAME;
        icon.MakePixelPerfect();
        var rotater = m_objLoadingIcon.AddComponent<RotateBehavior>();
        rotater.rotateAngle = -45;
        rotater.tick = 0.1f;
    }

    public void SetFishImg(uint uiFishKind)
    {
        if (null == m_oFishImgSprite)
            return;

        // Integer division groups kinds by hundreds, so kind 1205 gives atlas "Fish_12" and sprite
        // "1205_1".
        uint uiFishGroupId = uiFishKind / 100;
        m_sFishAtlasName = "Fish_" + uiFishGroupId.ToString();
        m_sFishSpriteName = uiFishKind.ToString() + "_1";

        CResourceMgr.Instance.LoadAsset(m_sFishAtlasName, DownloadFishImgDone);
    }

    public void DownloadFishImgDone(ResourcePack res)
    {
        UIAtlas atlas = res.GetAtlas(m_sFishAtlasName);
        if (null != atlas)
        {
            m_oFishImgSprite.atlas = atlas;
            m_oFishImgSprite.spriteName = m_sFishSpriteName;
            m_oFishImgSprite.MakePixelPerfect();
            if (null != m_objLoadingIcon)
                m_objLoadingIcon.SetActive(false);

            // Set only when the atlas is found, so a failed load leaves the icon showing.
            IsLoadComplete = true;
        }
    }
}
