using UnityEngine;

/// <summary>
/// One water ripple of the tank's pool (CAquariumUIMgr.ShowRipple): Reset starts it where it has
/// been placed; it widens from RIPPLE_START_SIZE to RIPPLE_END_SIZE pixels while fading out over
/// RIPPLE_TIME seconds, then hides itself and is free again.
/// </summary>
public class CAquariumRipple : MonoBehaviour
{
	private const float RIPPLE_TIME = 1.0f;
	private const float RIPPLE_START_SIZE = 20.0f;
	private const float RIPPLE_END_SIZE = 160.0f;

	public bool isPlaying = false;
	public GameObject mObj;

	private float m_fTime = 0.0f;
	private UISprite m_oRippleSprite;

	void Awake()
	{
		mObj = gameObject;
		m_oRippleSprite = GetComponent<UISprite>();
	}

	void Update()
	{
		if (!isPlaying)
			return;

		m_fTime += Time.deltaTime;
		if (m_fTime >= RIPPLE_TIME)
		{
			SetVisible(false);
			return;
		}
		ShowProgress(m_fTime / RIPPLE_TIME);
	}

	/// <summary>
	/// Plays the ripple from its start.
	/// </summary>
	public void Reset()
	{
		m_fTime = 0.0f;
		SetVisible(true);
		isPlaying = true;
		ShowProgress(0.0f);
	}

	/// <summary>
	/// Hiding also stops the ripple, so a hidden ripple is always free for the next tap.
	/// </summary>
	public void SetVisible(bool bVisible)
	{
		mObj.SetActive(bVisible);
		if (!bVisible)
		{
			isPlaying = false;
		}
	}

	private void ShowProgress(float fProgress)
	{
		// NGUI 2 sizes a sprite by its scale, in pixels.
		float fSize = RIPPLE_START_SIZE + (RIPPLE_END_SIZE - RIPPLE_START_SIZE) * fProgress;
		transform.localScale = new Vector3(fSize, fSize, 1.0f);
		m_oRippleSprite.alpha = 1.0f - fProgress;
	}
}
