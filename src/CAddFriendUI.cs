/*
 * A screen for adding a friend by typed name. It registers itself with UIMgr under the AddFriend
 * tag, sizes its clip area and top background to the screen, and starts hidden. Opening it closes
 * the member and recommended-friend screens and hides both menus. The result of a request comes
 * back through Refresh and is shown in the result label.
 */
using UnityEngine;

public class CAddFriendUI : BaseUI {
	UILabel m_ResultLabel;
	UIInput m_InputUI;
	// Use this for initialization
	void Awake () {
		m_eTag = ENUM_UI.AddFriend;
		// OnDestroy registers null under this tag.
		UIMgr.Register(m_eTag, this);
		gameObject.GetComponent<UIPanel>().clipRange = new Vector4(0, 0, UIMgr.GetWidth(), UIMgr.GetHeight());
		Transform Anchor = transform.FindChild("Anchor_Top");
		Anchor.FindChild("Background").localScale = new Vector3(UIMgr.GetWidth(), 106, 0);
		m_ResultLabel = Anchor.FindChild("Result").GetComponent<UILabel>();
		m_InputUI = Anchor.FindChild("Input").GetComponent<UIInput>();

		Visible = false;
	}
	
	public override void OnDestroy()
	{
		UIMgr.Register(m_eTag, null);
		m_InputUI = null;
		m_ResultLabel = null;
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
			UIMgr.Open(ENUM_UI.Member);
	}
	
	public override void Open()
	{
		Visible = true;
		UIMgr.Close(ENUM_UI.RecFriend);
		UIMgr.Close(ENUM_UI.Member);
        muse.Muse.hideMenubar();
		UIMgr.BottomMenuUI.HideUI();
	}
	
	public override void Close()
	{
		// Clears the typed name and the last result, so the screen opens empty next time.
		m_InputUI.text = string.Empty;
		m_ResultLabel.text = string.Empty;
		Visible = false;
	}
	
	public override void Refresh(ENUM_UI_UPDATE eType, params object[] ObjList)
	{
		switch(eType) {
		case ENUM_UI_UPDATE.AddFriend_Result:
			// ObjList[0] must be a string, or the cast throws.
			OnSentResult((string)ObjList[0]);
			break;
		default:
			Debug.LogError(string.Format("Unsupport update type {0} when CAddFriendUI Refresh", eType));
			break;
		}
	}
	
	void OnSentResult(string rResult)
	{
		m_ResultLabel.text = rResult;
	}
	
    void OnClickAddFriend() {
        // Empty input is ignored. After a name is sent, the input box is cleared.
        if(m_InputUI.text.Length != 0 ) {
            ICC.FriendMgr.AddFriend(m_InputUI.text);
            m_InputUI.text = string.Empty;
        }
    }

    void OnClickBack() {
        UIMgr.Open(ENUM_UI.Member);
    }
	
	void OnClickRecommandFriend()
	{
		ICC.FriendMgr.AskRecommandFriend();
	}
}
