/*
 * Inside the Unity editor, only hides the loading page; elsewhere it moves this object to z 10.
 */
using UnityEngine;

public class DebugLoginUI : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
		{
		    UIMgr.HideLoadingPage();
			return;
		}
		transform.localPosition = new Vector3(0f, 0f, 10f);
	}
}
