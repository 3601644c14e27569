/*
 * Persistent holder that, on its first Awake, copies the singleton managers into static fields so
 * other code can reach them through Libs. Later copies destroy themselves through the static
 * IsCreate flag. On pause, on resume, and on a special keyboard close, it clears the UICamera
 * selection.
 */
using UnityEngine;

public class Libs : MonoBehaviour {
	
	public static CResourceMgr ResourceMgr = null;
	public static CStringMgr StringMgr;	
	public static AudioMgr AudioMgr;
	public static CMusicDataMgr MusicDataMgr;
	public static CFilterMgr FilterMgr;
	public static AquariumMgr AquariumMgr_;
	public static NetPacket NetPacket_;
	public static SceneMgr SceneMgr;

	private static bool IsCreate = false;
	
	void Awake()
	{
		if(IsCreate)
		{
			Destroy(gameObject);
			return;
		}
		IsCreate = true;
		
		DontDestroyOnLoad(transform.gameObject);		
		ResourceMgr = CResourceMgr.Instance;
		StringMgr = CStringMgr.Instance;
		MusicDataMgr = CMusicDataMgr.Instance;
		AudioMgr = global::AudioMgr.Instance;
		FilterMgr = CFilterMgr.Instance;
		AquariumMgr_ = AquariumMgr.Instance;
		NetPacket_ = NetPacket.Instance;
		SceneMgr = global::SceneMgr.Instance;
	}
	
	void OnApplicationPause(bool bLeave)
	{
		// bLeave is never checked, so the selection is cleared on both pause and resume.
		UICamera.selectedObject = null;
	}
	
	public void OnKeyBoardSpecialClose()
	{
		Debug.Log("OnKeyBoardSpecialClose");
		UICamera.selectedObject = null;
	}
}
