/*
 * Shows a background made of one atlas, where a numeric ID picks the bundle. Awake caches six
 * child sprite objects and hides the five light layers. SetBGID builds the bundle name and asks
 * CResourceMgr for it, passing DownloadBGImgDone as the handler that receives the ResourcePack.
 * The handler walks every sprite in the atlas and matches each known name to its child object. It
 * then binds the atlas and sprite name, sizes the sprite pixel perfect and activates it, so a
 * light layer appears only if the atlas contains its sprite.
 */
using UnityEngine;

public class BGImgLoader : MonoBehaviour
{
    /// <summary>
    /// These sprite names are looked up inside the atlas, and each one maps to one child object in
    /// the switch of DownloadBGImgDone.
    /// </summary>
    private const string SPRITENAME_BG = "BG";
    private const string SPRITENAME_BOT_1 = "Bot_1";
    private const string SPRITENAME_BOT_2 = "Bot_2";
    private const string SPRITENAME_TOP_1 = "Top_1";
    private const string SPRITENAME_TOP_2 = "Top_2";
    private const string SPRITENAME_TOP_3 = "Top_3";

    public const string BG_BUNDLE = "BG_";
    public const string BG_ATLAS = "Aqua_BG";

    private GameObject m_BG;
    private GameObject m_BotLight1;
    private GameObject m_BotLight2;
    private GameObject m_TopLight1;
    private GameObject m_TopLight2;
    private GameObject m_TopLight3;

    private uint m_uiBGID;
    private string m_sBundleName = string.Empty;

    // Use this for initialization
    void Awake()
    {
        // Find returns null when a child is missing, and reading .gameObject then throws, so the
        // object needs all six children under these exact names.
        m_BG = transform.Find("Sprite_Background").gameObject;
        m_BotLight1 = transform.Find("Sprite_BotLight1").gameObject;
        m_BotLight2 = transform.Find("Sprite_BotLight2").gameObject;
        m_TopLight1 = transform.Find("Sprite_TopLight1").gameObject;
        m_TopLight2 = transform.Find("Sprite_TopLight2").gameObject;
        m_TopLight3 = transform.Find("Sprite_TopLight3").gameObject;

        // The background keeps its prefab state, and only the light layers start hidden until
        // their sprite arrives.
        m_BotLight1.SetActive(false);
        m_BotLight2.SetActive(false);
        m_TopLight1.SetActive(false);
        m_TopLight2.SetActive(false);
        m_TopLight3.SetActive(false);
    }

    public void SetBGID(uint uiBGID)
    {
        m_uiBGID = uiBGID;
        // For example, an ID of 3 gives the bundle name "BG_3", while the atlas inside is always
        // looked up as BG_ATLAS whatever the ID.
        m_sBundleName = BG_BUNDLE + m_uiBGID.ToString();
        CResourceMgr.Instance.LoadAsset(m_sBundleName, DownloadBGImgDone);
    }

    private void DownloadBGImgDone(ResourcePack res)
    {
        UIAtlas atlas = res.GetAtlas(BG_ATLAS);
        if (atlas != null)
        {
            foreach (UIAtlas.Sprite sprite in atlas.spriteList)
            {
                GameObject obj;
                switch (sprite.name)
                {
                    case SPRITENAME_BG:
                        obj = m_BG;
                        obj.GetComponent<UISprite>().color = new Color(255f, 255f, 255f, 255f);
                        break;
                    case SPRITENAME_BOT_1:
                        obj = m_BotLight1;
                        break;
                    case SPRITENAME_BOT_2:
                        obj = m_BotLight2;
                        break;
                    case SPRITENAME_TOP_1:
                        obj = m_TopLight1;
                        break;
                    case SPRITENAME_TOP_2:
                        obj = m_TopLight2;
                        break;
                    case SPRITENAME_TOP_3:
                        obj = m_TopLight3;
                        break;
                    default:
                        obj = null;
                        break;
                }

                // Sprites with any other name are skipped and change no object.
                if (null == obj)
                    continue;

                obj.GetComponent<UISprite>().atlas = atlas;
                obj.GetComponent<UISprite>().spriteName = sprite.name;

                obj.GetComponent<UISprite>().MakePixelPerfect();
                obj.SetActive(true);
            }
        }
        else
        {
            StaticMethods.DebugLog("Download BG sucess, but get atlas fail!");
        }
    }
}
