using UnityEngine;

/// <summary>
/// When this object starts, it shows the first dot and asks the server for check-in data.
/// </summary>
public class OpenAtt : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AttandanceUIMgr.Instance.goSprite_PageCircle1.SetActive(true);
		Libs.NetPacket_.SendC2SOCIAL_MOBILE_ATTENDANCEBOOK_GET_TOKEN_DATA_REQ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
