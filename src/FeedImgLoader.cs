/*
 * Loads one of three images from a per-picture bundle into the UISprite on this object. Each Set
 * method looks the ID up in the aquarium picture table, keeps the picture index and requests
 * bundle "Feed_" plus that index. Its matching Download...Done handler reads the atlas of the same
 * name and picks the sprite by a prefix plus the index. All three flows share m_iFeedPicIndex, so
 * a handler that runs after a later Set call uses the newer index.
 */
using UnityEngine;

public class FeedImgLoader : MonoBehaviour
{
    public const string FEED_BUNDLE = "Feed_";
    public const string FEED_SPRITE = "FeedImg_";
    public const string FODDER_SPRITE = "FodderImg_";
    public const string FODDER_ICON_SPRITE = "FodderIconImg_";
    private const float FEED_SCALE = 0.75f;
    private UISprite m_oFeedImgSprite;
    private int m_iFeedPicIndex;
    private string m_sBundleName = string.Empty;

    void Awake()
    {
        m_oFeedImgSprite = gameObject.GetComponent<UISprite>();
    }

    void OnDestroy()
    {
        // Clearing the reference makes any handler that runs after destruction return at its first
        // check.
        m_oFeedImgSprite = null;
    }

    public void SetFeedImg(uint uiFeededID)
    {
        // Without a UISprite on this object, nothing is looked up or loaded.
        if (null == m_oFeedImgSprite)
            return;
        C_AQUA_PIC csvFishaquaPic = Libs.AquariumMgr_.GetAquariumPicCsv().GetAquariumPicInfo(uiFeededID);
        // An ID missing from the picture table loads nothing and leaves the current image as it
        // is.
        if (null == csvFishaquaPic)
            return;
        m_iFeedPicIndex = csvFishaquaPic.iPicIndex;
        m_sBundleName = FEED_BUNDLE + m_iFeedPicIndex.ToString();
        CResourceMgr.Instance.LoadAsset(m_sBundleName, DownloadFeedImgDone);
    }

    public void DownloadFeedImgDone(ResourcePack res)
    {
        if (null == m_oFeedImgSprite)
            return;
        // The atlas name equals the bundle name, rebuilt from the stored index rather than read
        // from m_sBundleName.
        string bundleName = FEED_BUNDLE + m_iFeedPicIndex.ToString();

        UIAtlas atlas = res.GetAtlas(bundleName);
        if (null != atlas)
        {
            m_oFeedImgSprite.atlas = atlas;
            // With picture index 7, the sprite is "FeedImg_7" in atlas "Feed_7".
            m_oFeedImgSprite.spriteName = FEED_SPRITE + m_iFeedPicIndex.ToString();
            m_oFeedImgSprite.MakePixelPerfect();
            // 縮小
            Vector3 vec = new Vector3(this.transform.localScale.x * FEED_SCALE, this.transform.localScale.y * FEED_SCALE, this.transform.localScale.z);
            this.transform.localScale = vec;
        }
    }

    public void SetFodderImg(uint uiFeededID)
    {
        if (null == m_oFeedImgSprite)
            return;
        C_AQUA_PIC csvFishaquaPic = Libs.AquariumMgr_.GetAquariumPicCsv().GetAquariumPicInfo(uiFeededID);
        if (null == csvFishaquaPic)
            return;
        m_iFeedPicIndex = csvFishaquaPic.iPicIndex;
        m_sBundleName = FEED_BUNDLE + m_iFeedPicIndex.ToString();
        CResourceMgr.Instance.LoadAsset(m_sBundleName, DownloadFodderImgDone);
    }

    public void DownloadFodderImgDone(ResourcePack res)
    {
        if (null == m_oFeedImgSprite)
            return;
        string bundleName = FEED_BUNDLE + m_iFeedPicIndex.ToString();

        UIAtlas atlas = res.GetAtlas(bundleName);
        if (null != atlas)
        {
            m_oFeedImgSprite.atlas = atlas;
            // Unlike the feed image, fodder images keep their scale after MakePixelPerfect.
            m_oFeedImgSprite.spriteName = FODDER_SPRITE + m_iFeedPicIndex.ToString();
            m_oFeedImgSprite.MakePixelPerfect();
        }
    }

    public void SetFodderIconImg(uint uiFeededID)
    {
        if (null == m_oFeedImgSprite)
            return;
        C_AQUA_PIC csvFishaquaPic = Libs.AquariumMgr_.GetAquariumPicCsv().GetAquariumPicInfo(uiFeededID);
        if (null == csvFishaquaPic)
            return;
        m_iFeedPicIndex = csvFishaquaPic.iPicIndex;
        m_sBundleName = FEED_BUNDLE + m_iFeedPicIndex.ToString();
        CResourceMgr.Instance.LoadAsset(m_sBundleName, DownloadFodderIconImgDone);
    }

    public void DownloadFodderIconImgDone(ResourcePack res)
    {
        if (null == m_oFeedImgSprite)
            return;
        string bundleName = FEED_BUNDLE + m_iFeedPicIndex.ToString();

        UIAtlas atlas = res.GetAtlas(bundleName);
        if (null != atlas)
        {
            m_oFeedImgSprite.atlas = atlas;
            // This flow uses the same bundle and atlas as the other two, and only the sprite
            // prefix differs.
            m_oFeedImgSprite.spriteName = FODDER_ICON_SPRITE + m_iFeedPicIndex.ToString();
            m_oFeedImgSprite.MakePixelPerfect();
        }
    }

}
