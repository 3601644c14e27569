/*
 * Drives the bottom navigation bar: each button switches to one scene, and the button of the
 * current scene is drawn with its selected sprite. Awake looks up the child objects by fixed paths
 * and maps each scene to its button, so button lookups work only after Awake has run. It also
 * registers ChangeSprite with SceneMgr, so the highlight is redrawn on every scene change. Click
 * handlers share one timestamp that limits scene switches to one per second, and SetICCNum shows a
 * count badge on the iCallCall button.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 畫面下方的選單
/// </summary>
public class BottomMenu : MonoBehaviour {

    const float ICC_NUM_BG_SIZE_NORMAL = 40f;
    const float ICC_NUM_BG_SIZE_LARGE = 50f;
    const float ICON_WIDTH = 128f;
	private GameObject BottomMenuObj;
	private Transform BackgroundTfm;
	private GameObject homeBtn;
	private GameObject aquaBtn;
	private GameObject stageBtn;
	private GameObject newsBtn;
    private GameObject iCallCallBtn;
    GameObject AttandanceBtn;
    GameObject Att_NotifyNewStamp;
	private UIGrid BtnUIGird;
	
	private float m_fLastSwithTime;

	private GameObject m_objICCNum;
	private Transform m_tfmICCNum;
	private UILabel m_ICCNumLabel;
	/// <summary>
	/// Maps six scenes to their buttons; EnableBtn ignores any scene not in this map.
	/// </summary>
	private Dictionary<ENUM_SCENE, GameObject> m_dictBtnMap = new Dictionary<ENUM_SCENE, GameObject>();

	void Awake () {
		BottomMenuObj = gameObject;
		BtnUIGird = transform.Find("BtnList").GetComponent<UIGrid>();
		homeBtn = transform.Find("BtnList/01_homeBtn").gameObject;
		stageBtn = transform.Find("BtnList/02_stageBtn").gameObject;
		aquaBtn = transform.Find("BtnList/03_aquaBtn").gameObject;
		iCallCallBtn = transform.Find("BtnList/04_iCallCallBtn").gameObject;
		newsBtn = transform.Find("BtnList/05_newsBtn").gameObject;
		AttandanceBtn = transform.Find("BtnList/06_AttandanceBtn").gameObject;
		Att_NotifyNewStamp = transform.Find("BtnList/06_AttandanceBtn/NotifyNewStamp").gameObject;
		Att_NotifyNewStamp.SetActive(false);
		BackgroundTfm = transform.Find("background");

		m_objICCNum = iCallCallBtn.transform.Find("ICCNum").gameObject;
		m_tfmICCNum = m_objICCNum.transform.FindChild("Sprite_ICCNumBG");
		m_ICCNumLabel = m_objICCNum.transform.FindChild("Label_ICCNum").GetComponent<UILabel>();
		m_objICCNum.SetActive(false);

		// From here on, leaving a scene clears every highlight and then highlights the button of
		// the scene now current.
		SceneMgr.SetLeaveSceneCallback(new LeaveSceneCallback(ChangeSprite));
		m_fLastSwithTime = Time.time;

		m_dictBtnMap[ENUM_SCENE.Home] = homeBtn;
		m_dictBtnMap[ENUM_SCENE.SelectSong] = stageBtn;
		m_dictBtnMap[ENUM_SCENE.Aquarium] = aquaBtn;
		m_dictBtnMap[ENUM_SCENE.ICallCall] = iCallCallBtn;
		m_dictBtnMap[ENUM_SCENE.News] = newsBtn;
		m_dictBtnMap[ENUM_SCENE.AttandanceBook] = AttandanceBtn;

		// Every button gets its sprite here, and then the bar starts hidden until ShowUI is
		// called.
		SetEnable(true);
		HideUI();
	}

	void Start () {
		// Draws the attendance button with its third sprite and stops it sending click messages.
		EnableBtn(ENUM_SCENE.AttandanceBook, false);
	}

	void Update () {
	}

	public void ChangeSprite(ENUM_SCENE eSourceScene)
	{
		if(BottomMenuObj == null)
			return;

		UnSelectAllBtn();
		SelectBtn(SceneMgr.GetCurrentScene());
	}

	public void ResetUI()
	{
		// Puts the bar near the bottom of the screen, 50 units above the lower edge.
		BottomMenuObj.transform.localPosition = new Vector3(0f, ICC_NUM_BG_SIZE_LARGE - UIMgr.GetHeight() / 2f, -500f);
		// Needs the bar to have three ancestor levels; the camera is taken from the
		// great-grandparent.
		BottomMenuObj.GetComponent<UIAnchor>().uiCamera = BottomMenuObj.transform.parent.parent.parent.camera;
		BackgroundTfm.localScale = new Vector3(UIMgr.GetWidth() + 10f, 100f, 1f);

		// Starting at -1 leaves one less than the number of active buttons checked below. This is
		// the count of gaps between the icons.
		int iVisibleCount = -1;
		if(homeBtn.activeSelf)
			iVisibleCount++;
		if(aquaBtn.activeSelf)
			iVisibleCount++;
		if(stageBtn.activeSelf)
			iVisibleCount++;
		if(newsBtn.activeSelf)
			iVisibleCount++;
		if(iCallCallBtn.activeSelf)
			iVisibleCount++;

		BtnUIGird.Reposition();
		// Shifts the grid left by half the span of those gaps so the row is centred. With 5
		// buttons active the count is 4, giving 4 / 2 * -128 = -256.
		BtnUIGird.transform.localPosition = new Vector3(iVisibleCount / 2f * -1f * ICON_WIDTH, 0f, 0f);
	}

	void SetBtnSprite(GameObject btn, string spriteName)
	{
		// The same sprite is used for the normal, hover and pressed states, so touching a button
		// does not change its look. The child Background sprite is set to match.
		UIImageButton imageBtn = btn.GetComponent<UIImageButton>();
		imageBtn.normalSprite = spriteName;
		imageBtn.hoverSprite = spriteName;
		imageBtn.pressedSprite = spriteName;
		btn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = spriteName;
	}

	void SelectBtn(ENUM_SCENE eSelectScene)
	{
		switch(eSelectScene) {
		case ENUM_SCENE.Aquarium:
			SetBtnSprite(aquaBtn, "Button-bot-aquarium1");
			break;
		case ENUM_SCENE.SelectSong:
			SetBtnSprite(stageBtn, "Button-bot-mainstage1");
			break;
		case ENUM_SCENE.News:
			SetBtnSprite(newsBtn, "Button-bot-news1");
			break;
		case ENUM_SCENE.ICallCall:
			SetBtnSprite(iCallCallBtn, "Button-bot-icallcall1");
			break;
		case ENUM_SCENE.Home:
			SetBtnSprite(homeBtn, "Button-bot-home1");
			break;
		case ENUM_SCENE.AttandanceBook:
			// For the attendance button "2" means selected, while for the other buttons "1" does.
			SetBtnSprite(AttandanceBtn, "Button-bot-Attandance2");
			break;
		}
	}

	void UnSelectBtn(ENUM_SCENE eSelectScene)
	{
		switch(eSelectScene) {
		case ENUM_SCENE.Aquarium:
			SetBtnSprite(aquaBtn, "Button-bot-aquarium2");
			break;
		case ENUM_SCENE.SelectSong:
			SetBtnSprite(stageBtn, "Button-bot-mainstage2");
			break;
		case ENUM_SCENE.News:
			SetBtnSprite(newsBtn, "Button-bot-news2");
			break;
		case ENUM_SCENE.ICallCall:
			SetBtnSprite(iCallCallBtn, "Button-bot-icallcall2");
			break;
		case ENUM_SCENE.Home:
			SetBtnSprite(homeBtn, "Button-bot-home2");
			break;
		case ENUM_SCENE.AttandanceBook:
			// A disabled attendance button is left alone, so it keeps the disabled sprite that
			// EnableBtn set.
			if(m_dictBtnMap[ENUM_SCENE.AttandanceBook].GetComponent<UIButtonMessage>().enabled)
				SetBtnSprite(AttandanceBtn, "Button-bot-Attandance1");
			break;
		}
	}

	public void EnableBtn(ENUM_SCENE eSelectScene, bool bIsEnable)
	{
		if(!m_dictBtnMap.ContainsKey(eSelectScene))
			return;

		// Runs before the enabled flag changes, so the attendance case above still sees the old
		// state.
		UnSelectBtn(eSelectScene);
		m_dictBtnMap[eSelectScene].GetComponent<UIButtonMessage>().enabled = bIsEnable;

		if(eSelectScene == ENUM_SCENE.AttandanceBook)
		{
			if(!bIsEnable)
				SetBtnSprite(AttandanceBtn, "Button-bot-Attandance3");
			else
				SetBtnSprite(AttandanceBtn, "Button-bot-Attandance1");
		}

		// Enabling the button of the current scene puts its highlight back, since UnSelectBtn
		// above removed it.
		if(SceneMgr.GetCurrentScene() == eSelectScene && bIsEnable)
			SelectBtn(eSelectScene);
	}

	void UnSelectAllBtn()
	{
		foreach(ENUM_SCENE eScene in m_dictBtnMap.Keys)
			UnSelectBtn(eScene);
	}

	public void SetEnable(bool bIsEnable)
	{
		if(bIsEnable)
			SelectBtn(SceneMgr.GetCurrentScene());

		foreach(ENUM_SCENE eScene in m_dictBtnMap.Keys)
			EnableBtn(eScene, bIsEnable);
	}

	public void ShowUI()
	{
		BottomMenuObj.SetActive(true);
	}

	public void HideUI()
	{
		BottomMenuObj.SetActive(false);
	}

	public void EnableUI()
	{
		SetEnable(true);
	}

	public void DisableUI()
	{
		SetEnable(false);
	}

	public void ShowStampNotify()
	{
		Att_NotifyNewStamp.SetActive(true);
	}

	bool CheckClickTime()
	{
		// Takes a click only if at least one second has passed since the last one taken. A
		// rejected click leaves the timestamp as it was: clicks at 10.0, 10.6 and 11.0 are taken,
		// rejected and taken.
		if(Time.time - m_fLastSwithTime < 1f)
			return false;

		m_fLastSwithTime = Time.time;
		return true;
	}

	public void SetICCNum(uint uiNum)
	{
		// The badge is looked up in Awake, so calls made before then are ignored.
		if(m_objICCNum == null)
			return;

		// A count of zero hides the badge instead of showing "0".
		if(uiNum == 0)
		{
			m_objICCNum.SetActive(false);
			return;
		}

		m_objICCNum.SetActive(true);
		m_ICCNumLabel.text = uiNum.ToString();
		// Three or more digits need a wider background: 100 gives 50 x 40 and 99 gives 40 x 40.
		if(uiNum > 99)
			m_tfmICCNum.localScale = new Vector3(ICC_NUM_BG_SIZE_LARGE, ICC_NUM_BG_SIZE_NORMAL, 1f);
		else
			m_tfmICCNum.localScale = new Vector3(ICC_NUM_BG_SIZE_NORMAL, ICC_NUM_BG_SIZE_NORMAL, 1f);
	}

	public void HideSceneBtn(ENUM_SCENE eTargetScene)
	{
		// Only Aquarium is hidden; for any other scene this only lays the bar out again.
		switch(eTargetScene) {
		case ENUM_SCENE.Aquarium:
			aquaBtn.SetActive(false);
			break;
		}
		ResetUI();
	}

	public void OnAquaBtnClick()
	{
		if(!CheckClickTime())
			return;

		// A click on the button of the scene already shown does nothing. It still uses up the
		// one-second window.
		if(SceneMgr.GetCurrentScene() != ENUM_SCENE.Aquarium)
			SceneMgr.SwitchScene(ENUM_SCENE.Aquarium);
	}

	public void OnFastMatchBtnClick()
	{
		if(!CheckClickTime())
			return;

		if(SceneMgr.GetCurrentScene() != ENUM_SCENE.FastMatch)
			SceneMgr.SwitchScene(ENUM_SCENE.FastMatch);
	}

	public void OnHomeBtnClick()
	{
		if(!CheckClickTime())
			return;

		if(SceneMgr.GetCurrentScene() != ENUM_SCENE.Home)
			SceneMgr.SwitchScene(ENUM_SCENE.Home);
	}

	public void OnICallCallBtnClick()
	{
		if(!CheckClickTime())
			return;

		if(SceneMgr.GetCurrentScene() != ENUM_SCENE.ICallCall)
			SceneMgr.SwitchScene(ENUM_SCENE.ICallCall);
	}

	public void OnNewsBtnClick()
	{
		if(!CheckClickTime())
			return;

		if(SceneMgr.GetCurrentScene() != ENUM_SCENE.News)
			SceneMgr.SwitchScene(ENUM_SCENE.News);
	}

	public void OnAttandanceBtnClick()
	{
		if(!CheckClickTime())
			return;

		if(SceneMgr.GetCurrentScene() != ENUM_SCENE.AttandanceBook)
		{
			// The new-stamp marker is cleared when the user goes to the attendance book.
			Att_NotifyNewStamp.SetActive(false);
			SceneMgr.SwitchScene(ENUM_SCENE.AttandanceBook);
		}
	}

	public void OnStageBtnClick()
	{
		if(!CheckClickTime())
			return;

		if(SceneMgr.GetCurrentScene() != ENUM_SCENE.DianDian)
			SceneMgr.SwitchScene(ENUM_SCENE.SelectSong);
	}
}
