/*
 * Loads one news image into this object's UISprite from the News resource bundle. Start caches the
 * sprite and requests the bundle, and the load completes in DownloadNewsImgDone, which applies the
 * atlas and sprite named by NewsAtlas and NewsSprite. When the atlas or the sprite is missing, the
 * object is deactivated and, for Page2 to Page5, NewsUIMgr is told to hide that page's circle.
 */
using UnityEngine;



public class NewsImgLoader : MonoBehaviour {

	private const string NEWS_BUNDLE = "News";
	public string NewsAtlas = string.Empty;
	public string NewsSprite = string.Empty;
	private UISprite m_oNewsImgSprite = null;

	void Start(){
		m_oNewsImgSprite = gameObject.GetComponent<UISprite>();
		StartToDL();
	}

	void OnDestroy()
	{
		// Clearing the reference makes a load that completes after destruction return early in
		// DownloadNewsImgDone.
		m_oNewsImgSprite = null;
	}

	public void StartToDL()
	{
		// Nothing is requested when there is no UISprite, including a call made before Start has
		// cached it.
		if(m_oNewsImgSprite == null)
		{
			return;
		}
		
		CResourceMgr.Instance.LoadAsset(NEWS_BUNDLE, DownloadNewsImgDone);
	}

	// downloaded done
	public void DownloadNewsImgDone( ResourcePack res )
	{
		if (m_oNewsImgSprite == null)
		{
			return;
		}
		UIAtlas oAtlas = res.GetAtlas(NewsAtlas);
		
		if (oAtlas != null)
		{
			m_oNewsImgSprite.atlas = oAtlas;
			m_oNewsImgSprite.spriteName = NewsSprite;
			m_oNewsImgSprite.color = new Color(255.0f, 255.0f, 255.0f, 255.0f);
			m_oNewsImgSprite.MakePixelPerfect();
			
			// An atlas without the named sprite is handled like a missing atlas; Page1 hides no
			// circle.
			if(oAtlas.GetSprite(NewsSprite) == null)
			{
				if(NewsSprite == "Page2"){
					NewsUIMgr.Instance.HideCircle(2);
				}
				if(NewsSprite == "Page3"){
					NewsUIMgr.Instance.HideCircle(3);
				}
				if (NewsSprite == "Page4"){
					NewsUIMgr.Instance.HideCircle(4);
				}
				if(NewsSprite == "Page5"){
					NewsUIMgr.Instance.HideCircle(5);
				}
				this.gameObject.SetActive(false);
			}
		}
		else
		{
			if(NewsSprite == "Page2"){
				NewsUIMgr.Instance.HideCircle(2);
			}
			if(NewsSprite == "Page3"){
				NewsUIMgr.Instance.HideCircle(3);
			}
			if (NewsSprite == "Page4"){
				NewsUIMgr.Instance.HideCircle(4);
			}
			if(NewsSprite == "Page5"){
				NewsUIMgr.Instance.HideCircle(5);
			}
			this.gameObject.SetActive(false);
		}
	}
}
