using UnityEngine;

public class CICallCallScene : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		UIMgr.AdjustResolution();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Runs one frame after Awake, then disables itself, so this block runs once.
		UIMgr.Open(ENUM_UI.Member);
		
		// Drains every queued add-friend request into message boxes before refreshing the
		// notifications.
		while(ICC.DataMgr.QueryQeue.Count > 0)
		{
			CAddFriendMsgBoxData tData = ICC.DataMgr.QueryQeue.Dequeue();
			CMsgBoxUI.CreateMessageBox(tData);
		}
		ICC.DataMgr.UpdateAllMsgNotify();
		
		enabled = false;
	}
}
