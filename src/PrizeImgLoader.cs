/*
 * Shows a prize image from one shared bundle and atlas, either the fixed experience sprite or a
 * jewel sprite found through the fish kind. Each Set method stores a sprite name and a scale
 * factor, then requests the bundle. DownloadPrizeImgDone applies both when the atlas arrives.
 * Because the name and scale live in shared fields, the handler uses whatever the most recent Set
 * call stored.
 */
using UnityEngine;

public class PrizeImgLoader : MonoBehaviour
{
    /// <summary>
    /// These are the scale factors applied on load: full images keep their pixel-perfect size, and
    /// icons shrink to three quarters.
    /// </summary>
    private const float PRIZE_SCALE = 1f;
    private const float PRIZE_ICON_SCALE = 0.75f;

    private const string PRIZE_BUNDLE = "Aqua_Prize";
    private const string SHELL_PRIZE = "Aqua_FallingShellMoney";
    private const string EXP_PRIZE = "Aqua_Prize_Exp";

    private float m_fScale = PRIZE_SCALE;
    private string m_sPrizeSpriteName;
    private UISprite m_oPrizeImgSprite;
    void Awake()
    {
        m_oPrizeImgSprite = gameObject.GetComponent<UISprite>();
    }

    public void SetExpImg()
    {
        if (null == m_oPrizeImgSprite)
            return;

        m_sPrizeSpriteName = EXP_PRIZE;
        m_fScale = PRIZE_SCALE;

        CResourceMgr.Instance.LoadAsset(PRIZE_BUNDLE, DownloadPrizeImgDone);
    }

    public void SetExpIconImg()
    {
        if (null == m_oPrizeImgSprite)
            return;

        m_sPrizeSpriteName = EXP_PRIZE;
        m_fScale = PRIZE_ICON_SCALE;

        CResourceMgr.Instance.LoadAsset(PRIZE_BUNDLE, DownloadPrizeImgDone);
    }

    // 非固定圖片才要用此SetPrizeImg
    public void SetPrizeImg(uint uiFishKind)
    {
        if (null == m_oPrizeImgSprite)
            return;

        // A kind with no row in the picture table logs a message and loads nothing.
        if(AquariumMgr.Instance.GetAquariumPicCsv().GetAquariumPicInfo(uiFishKind) == null)
        {
            Debug.Log("SetPrizeImg fail, id:" + uiFishKind + "don't have prize data");
            return;
        }

        uint uiJewelID = AquariumMgr.Instance.GetAquariumPicCsv().GetAquariumPicInfo(uiFishKind).uiProduceJewelID;
        // The jewel ID from the table picks the sprite, so jewel 5 gives "Aqua_Prize_5".
        m_sPrizeSpriteName = string.Format("Aqua_Prize_{0}", uiJewelID);
        m_fScale = PRIZE_SCALE;

        CResourceMgr.Instance.LoadAsset(PRIZE_BUNDLE, DownloadPrizeImgDone);
    }

    // 非固定圖片才要用此SetPrizeImg
    public void SetPrizeIconImg(uint uiFishKind)
    {
        if (null == m_oPrizeImgSprite)
            return;

        if (AquariumMgr.Instance.GetAquariumPicCsv().GetAquariumPicInfo(uiFishKind) == null)
        {
            Debug.Log("SetPrizeImg fail, id:" + uiFishKind + "don't have prize data");
            return;
        }

        uint uiJewelID = AquariumMgr.Instance.GetAquariumPicCsv().GetAquariumPicInfo(uiFishKind).uiProduceJewelID;
        m_sPrizeSpriteName = string.Format("Aqua_Prize_{0}", uiJewelID);
        // This icon variant differs from SetPrizeImg only in the smaller scale.
        m_fScale = PRIZE_ICON_SCALE;

        CResourceMgr.Instance.LoadAsset(PRIZE_BUNDLE, DownloadPrizeImgDone);
    }

    public void DownloadPrizeImgDone(ResourcePack res)
    {
        UIAtlas atlas = res.GetAtlas(PRIZE_BUNDLE);
        if (null != atlas)
        {
            m_oPrizeImgSprite.atlas = atlas;
            m_oPrizeImgSprite.spriteName = m_sPrizeSpriteName;
            m_oPrizeImgSprite.MakePixelPerfect();
            // 放大 or 縮小
            Vector3 vec = new Vector3(this.transform.localScale.x * m_fScale, this.transform.localScale.y * m_fScale, this.transform.localScale.z);
            this.transform.localScale = vec;
        }
    }
}
