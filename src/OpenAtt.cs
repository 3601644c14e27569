using UnityEngine;

/// <summary>
/// When this object starts, it shows the first dot; AttandanceUIMgr asks the server for check-in data.
/// </summary>
public class OpenAtt : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AttandanceUIMgr.Instance.goSprite_PageCircle1.SetActive(true);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
