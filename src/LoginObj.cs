/*
 * Loads the bundle-info CSV on Awake, hands it to the resource manager, then requests every bundle
 * listed for preload and counts the finished downloads.
 */
using UnityEngine;


public class LoginObj : MonoBehaviour
{
	int m_iLoadCounter = 0;
	System.Collections.Generic.List<string>	m_PreloadBundleList = new System.Collections.Generic.List<string>();
	// Use this for initialization
	void Awake () 
	{
		LoadNessesaryFile();
	}
 
	void LoadNessesaryFile()
	{
		CResourceMgr.Instance.LoadAsset(BundleInfoCsv.BUNDLE_NAME, LoadBundleInfoDone, false, true);
	}
    
	void LoadBundleInfoDone(ResourcePack res)
	{
		Debug.Log("Load BundleInfo comlete");
		BundleInfoCsv	BundleInfoData = new BundleInfoCsv();

		BundleInfoData.LoadCsv(res.GetText(BundleInfoCsv.BUNDLE_NAME));
		CResourceMgr.Instance.SetBundleInfo(BundleInfoData);
		m_PreloadBundleList = BundleInfoData.GetPreloadBundleList();
		// The bundle-info bundle is already loaded at this point, so it is removed from the list;
		// otherwise it would be requested again and counted toward the total.
		m_PreloadBundleList.Remove(BundleInfoCsv.BUNDLE_NAME);
		 
		DLPreloadbundle();
	 
	}
	 
	void DLPreloadbundle()
	{
		Debug.Log("Start DLPreloadbundle");
		foreach(string str in m_PreloadBundleList)
		{
			CResourceMgr.Instance.LoadAsset(str,DLPreloadbundleDone);
		}
	}
	 
	void DLPreloadbundleDone(ResourcePack res)
	{
		if(res.DLStatus == DL_STATUS.DL_DONE)
			m_iLoadCounter++;
		// Only downloads reporting DL_DONE increase the counter, so a single failed bundle keeps
		// it below Count and completion is never logged.
		if( m_iLoadCounter >= m_PreloadBundleList.Count)
		{
			Debug.Log("Load Complete");

		}
	}
	 

}
