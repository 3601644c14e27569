/*
 * Shows the fry image for a fish kind on this object's UISprite. Every fry comes from the single
 * "Fish_All" bundle and atlas, and only the sprite name varies.
 */
using UnityEngine;

public class FryImgLoader : MonoBehaviour
{
    private const string FRY_BUNDLE = "Fish_All";

    private UISprite m_oFryImgSprite;
    private string m_sFrySpriteName;

    void Awake()
    {
        m_oFryImgSprite = gameObject.GetComponent<UISprite>();
    }

    void OnDestroy()
    {
        m_oFryImgSprite = null;
    }

    public void SetFryImg(uint uiFishKind)
    {
        if (null == m_oFryImgSprite)
            return;

        // The sprite name is the kind divided by 100, so kind 1205 uses sprite "12".
        uint uiFishGroupId = uiFishKind / 100;
        m_sFrySpriteName = uiFishGroupId.ToString();

        CResourceMgr.Instance.LoadAsset(FRY_BUNDLE, DownloadFryImgDone);
    }

    public void DownloadFryImgDone(ResourcePack res)
    {
        if (null == m_oFryImgSprite)
            return;
        UIAtlas atlas = res.GetAtlas(FRY_BUNDLE);
        if (null != atlas)
        {
            m_oFryImgSprite.atlas = atlas;
            m_oFryImgSprite.spriteName = m_sFrySpriteName;
            m_oFryImgSprite.MakePixelPerfect();
        }
    }
}
