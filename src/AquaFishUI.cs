using UnityEngine;

/// <summary>
/// The picture of one fish (Prefabs/Aquarium/fish, beside CAquariumFish). It places the fish from
/// CAquariumFish's tank coordinates (pixels from the top left, y down), faces and tilts the picture
/// by the fish's direction, turns it over during the turn action, steps the picture's frames
/// ("kind_1", "kind_2", ... of atlas "Fish_kind/100") at the fish's picture rate, and shows the
/// status icon above it. A click on the fish acts on its status (spawn, hunger); a double click
/// shows its information.
/// The pictures face right; a left-facing fish is mirrored.
/// </summary>
public class AquaFishUI : MonoBehaviour
{
	private const string FISH_IMG_NAME = "Sprite_Fish";
	private const string STATUS_IMG_NAME = "Sprite_Status";
	private const string DEFAULT_SPRITE_NAME = "Default_1";
	private const float TURN_TIME = 0.3f;			// 轉身所需秒數
	private const float STATUS_OFFSET_Y = 20.0f;	// 狀態圖示在魚圖上方的距離

	private CAquariumFish m_poFish;
	private Transform m_tfmFishImg;
	private UISprite m_oFishSprite;
	private GameObject m_objStatus;
	private UISprite m_oStatusSprite;

	private uint m_uiFishKind;
	private string m_sFishAtlasName;
	private UIAtlas m_oFishAtlas;
	private int m_iFrame;
	private float m_fFrameTime;

	void Awake()
	{
		m_poFish = GetComponent<CAquariumFish>();
		m_tfmFishImg = transform.FindChild(FISH_IMG_NAME);
		m_oFishSprite = m_tfmFishImg.GetComponent<UISprite>();
		m_objStatus = transform.FindChild(STATUS_IMG_NAME).gameObject;
		m_oStatusSprite = m_objStatus.GetComponent<UISprite>();
	}

	/// <summary>
	/// Called by CAquariumFish once its data is set, also when a pooled fish is reused for another
	/// fish. The object takes the fish ID in its name ("Fish_ID").
	/// </summary>
	public void InitFishUI()
	{
		gameObject.name = "Fish_" + m_poFish.GetFishIndex().ToString();

		m_uiFishKind = m_poFish.GetFishKind();
		m_iFrame = 1;
		m_fFrameTime = 0.0f;
		m_oFishAtlas = null;
		m_oFishSprite.spriteName = DEFAULT_SPRITE_NAME;

		// Kinds are grouped by hundreds: kind 1203 shows atlas "Fish_12", sprites "1203_1", ...
		m_sFishAtlasName = "Fish_" + (m_uiFishKind / 100).ToString();
		CResourceMgr.Instance.LoadAsset(m_sFishAtlasName, DownloadFishImgDone);

		UpdateFishStatusUI();
		RefreshFishUI(0.0f);
	}

	public void DownloadFishImgDone(ResourcePack res)
	{
		// A reused fish may have asked for another atlas since; only the latest one is shown.
		UIAtlas atlas = res.GetAtlas(m_sFishAtlasName);
		if (null != atlas)
		{
			m_oFishAtlas = atlas;
			m_oFishSprite.atlas = atlas;
			m_oFishSprite.spriteName = GetFrameName(m_iFrame);
		}
	}

	public bool IsVisible()
	{
		return gameObject.activeSelf;
	}

	public void SetVisible(bool bVisible)
	{
		gameObject.SetActive(bVisible);
	}

	/// <summary>
	/// Runs after the fish's AI each frame, so it shows this frame's position, direction and action.
	/// </summary>
	public void RefreshFishUI(float fTimePass)
	{
		C_AQUA_PIC ptPic = m_poFish.GetFishPicInfo();

		// Tank coordinates to a local position centred on the tank with y up.
		float fX = m_poFish.GetFishPosX() - (float)AquariumConst.AQUA_SCREEN_PIXELS_W / 2;
		float fY = (float)AquariumConst.AQUA_SCREEN_PIXELS_H / 2 - m_poFish.GetFishPosY();
		transform.localPosition = new Vector3(fX, fY, AquariumConst.AQUA_FISH_IMG_DEPTH);

		// Directions up to RIGHT_54 face right, the others left. The 0-degree directions carry
		// the markers -1 and 1 in the angle table instead of an angle.
		eAquaFishDirection ucDirec = m_poFish.GetDirection();
		float fFacing = (ucDirec <= eAquaFishDirection.AQUA_ANGLE_RIGHT_54_DEGREE) ? 1.0f : -1.0f;
		float fAngle = 0.0f;
		if (ucDirec != eAquaFishDirection.AQUA_ANGLE_RIGHT_0_DEGREE && ucDirec != eAquaFishDirection.AQUA_ANGLE_LEFT_0_DEGREE)
		{
			fAngle = m_poFish.GetAngle();
		}

		// The direction has already changed when a turn starts; the picture narrows from the old
		// side to nothing and widens to the new side over TURN_TIME, level.
		if (m_poFish.GetActID() == eAquaFishAction.AQUA_TURN)
		{
			float fProgress = Mathf.Clamp01(m_poFish.GetActTime() / TURN_TIME);
			fFacing = fFacing * (2.0f * fProgress - 1.0f);
			fAngle = 0.0f;
		}

		// NGUI 2 sizes a sprite by its scale, in pixels.
		m_tfmFishImg.localScale = new Vector3(ptPic.usPicW * fFacing, ptPic.usPicH, 1.0f);
		m_tfmFishImg.localRotation = Quaternion.Euler(0, 0, fAngle);
		m_objStatus.transform.localPosition = new Vector3(0, ptPic.usPicH / 2 + STATUS_OFFSET_Y, -1);

		StepFrame(fTimePass);
	}

	public bool IsTurnDone()
	{
		return m_poFish.GetActTime() >= TURN_TIME;
	}

	/// <summary>
	/// Shows the icon of the fish's status; a normal fish shows none.
	/// </summary>
	public void UpdateFishStatusUI()
	{
		string sSprite = null;
		switch (m_poFish.GetFishStatus())
		{
			case eAquaFishStatus.AQUA_SLEEP:
				sSprite = "Status_Sleep";
				break;
			case eAquaFishStatus.AQUA_HAPPY:
				sSprite = "Status_Happy";
				break;
			case eAquaFishStatus.AQUA_ANGER:
				sSprite = "Status_Anger";
				break;
			case eAquaFishStatus.AQUA_LOVE:
				sSprite = "Status_Love";
				break;
			case eAquaFishStatus.AQUA_HUNGER:
				sSprite = "Status_Hunger";
				break;
			case eAquaFishStatus.AQUA_SPAWN:
				sSprite = "Status_Spawn";
				break;
		}

		if (sSprite == null)
		{
			m_objStatus.SetActive(false);
		}
		else
		{
			m_oStatusSprite.spriteName = sSprite;
			m_objStatus.SetActive(true);
		}
	}

	void OnClick()
	{
		m_poFish.OnFishStatusClick();
	}

	void OnDoubleClick()
	{
		m_poFish.OnShowFishInfo();
	}

	/// <summary>
	/// One frame every GetChangePicHz() seconds, which shortens as the fish speeds up; a fish at
	/// rest keeps its frame. After the last frame of the atlas it starts again at 1.
	/// </summary>
	private void StepFrame(float fTimePass)
	{
		if (m_oFishAtlas == null)
			return;

		float fFrameTime = m_poFish.GetChangePicHz();
		if (!(fFrameTime > 0.0f) || float.IsInfinity(fFrameTime))
			return;

		m_fFrameTime += fTimePass;
		if (m_fFrameTime < fFrameTime)
			return;

		m_fFrameTime = 0.0f;
		m_iFrame++;
		if (m_oFishAtlas.GetSprite(GetFrameName(m_iFrame)) == null)
		{
			m_iFrame = 1;
		}
		m_oFishSprite.spriteName = GetFrameName(m_iFrame);
	}

	private string GetFrameName(int iFrame)
	{
		return m_uiFishKind.ToString() + "_" + iFrame.ToString();
	}
}
