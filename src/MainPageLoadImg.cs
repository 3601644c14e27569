/*
 * Loads a news atlas bundle for the sprite on this object and, once it arrives, switches the
 * sprite to the configured atlas and sprite name and starts a looping frame animation.
 */
using UnityEngine;
using libVerInfo;

public class MainPageLoadImg : MonoBehaviour
{
    private const string MainPage_BUNDLE = "Atlas_MainPageNews";
    private UISprite m_oMainPageImgSprite;
    public string NewsAtlas = string.Empty;
    public string NewsSprite = string.Empty;
    void Start()
    {
        m_oMainPageImgSprite = gameObject.GetComponent<UISprite>();
        StartToDL();
    }

    public void StartToDL()
    {
        // Without a UISprite there is nothing to update, so no load is requested.
        if (m_oMainPageImgSprite == null)
        {
            return;
        }

        CResourceMgr.Instance.LoadAsset(MainPage_BUNDLE, new DLDoneCB(DownloadMainPageImgDone));
    }

    public void DownloadMainPageImgDone(ResourcePack res)
    {
        UIAtlas lb_uiAtlas = res.GetAtlas(NewsAtlas);
        // If the bundle has no atlas named NewsAtlas, the sprite is left unchanged.
        if (lb_uiAtlas != null)
        {
            m_oMainPageImgSprite.atlas = lb_uiAtlas;
            m_oMainPageImgSprite.spriteName = NewsSprite;
            m_oMainPageImgSprite.color = new Color(255, 255, 255, 255);
            m_oMainPageImgSprite.MakePixelPerfect();

            // Each successful callback adds another animation component.
            UISpriteAnimationPlus m_oMainPageImgSpriteAnimationPlus = gameObject.AddComponent<UISpriteAnimationPlus>();
            m_oMainPageImgSpriteAnimationPlus.mDelay = 0;
            m_oMainPageImgSpriteAnimationPlus.mRate = 5;
            m_oMainPageImgSpriteAnimationPlus.mPeriod = 0;
            m_oMainPageImgSpriteAnimationPlus.mPrefix = "Bar";
            m_oMainPageImgSpriteAnimationPlus.mLoop = true;
        }
    }
}
