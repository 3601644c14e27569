/*
 * Downloads asset bundles and keeps their loaded objects in memory, with one lazily created
 * component that survives scene loads. LoadAsset returns a cached ResourcePack when its version is
 * current; otherwise it starts a WWW coroutine. ResourcePool holds one pack per bundle name, and
 * WWWPool holds only the in-flight requests. The coroutine checks that its request is still the
 * one in WWWPool before it touches the pack. Update watches download times and switches every
 * in-flight download to a backup domain once. After that, failures end in a message box that quits
 * the game. Packs marked for auto-unload are released when their scene is left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public class CResourceMgr : MonoBehaviour
{
    //對應 Bundle 上架平台需要添加額外後綴來區別
    public const string ANDDOID_BUNDLE_SUFFIX = "_android";
    public const string IOS_BUNDLE_SUFFIX = "_ios";

    public const string QA_PC_HFS_DOMAIN = "ftp://192.168.44.160/";  // QA
    public const string QA_MOBILE_HFS_DOMAIN = "ftp://10.51.1.5/";

    public const string QA_PATH_BACKUP = "ftp://patch.example/";

    public const string OUTSIDE_PATH_MAIN = "ftp://patch.example/";
    public const string OUTSIDE_PATH_BACKUP = "http://download.example/mobile/AssetBundle/";

    /// <summary>
    /// Retries allowed after the first failure on one domain, so up to four attempts happen before
    /// switching or giving up.
    /// </summary>
    public const uint RETRY_MAX = 3;
    public const float DL_CONNECTION_CHECK_TIME_LIMIT = 8.0f;  //8sec 檢查連線狀況, 如果此時間內沒開始下載就代表連線不穩，需改用備援下載
    public const float DL_SPEED_CHECK_TIME_LIMIT = 40.0f;       //檢查連線龜速狀況, 如果此時間內沒下完就代表連線龜速，需改用備援下載    
    public const float DL_TIME_OUT_LIMIT = 180.0f;             //3min, 不管什麼連線狀況只要下到這個最後時間後就代表真的Download失敗了 

    /// <summary>
    /// Set once the backup domain is in use and never cleared. After it is set, the 8 s and 40 s
    /// checks stop switching, and final failures show the quit dialog instead.
    /// </summary>
    bool bIsChangePathFlag;
    /// <summary>
    /// Prefix for every bundle URL; set in init and replaced in ResetDLtoBackupPath.
    /// </summary>
    public string HFS_DOMAIN;
    private BundleInfoCsv m_BundleInfoCsv = null;
    /// <summary>
    /// One pack per bundle name. It also holds failed and aborted packs until they are replaced or
    /// unloaded.
    /// </summary>
    private Dictionary<string, ResourcePack> ResourcePool = new Dictionary<string,ResourcePack>();
    /// <summary>
    /// Holds only requests still running. Removing an entry tells the owning coroutine to stop
    /// without touching its pack.
    /// </summary>
    private Dictionary<string, WWW> WWWPool = new Dictionary<string,WWW>();

    #region Instance

    private static CResourceMgr _Instance;

    /// <summary>
    /// The first access builds a GameObject that persists across scene loads, adds this component,
    /// and runs init.
    /// </summary>
    public static CResourceMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                StaticMethods.DebugLog("init CResMgr");

                GameObject obj = new GameObject("ResourceMgr");
                DontDestroyOnLoad(obj);
                _Instance = obj.AddComponent<CResourceMgr>();

                _Instance.init();
            }

            return _Instance;
        }
    }
    #endregion

    private void init()
    {
            // Picks the download domain: editor or mobile addresses for test patches, otherwise
            // the main outside path. The local AssetBundle folder overrides both when
            // AddressSetting.ThisMachine is set.
            if (NorrirelConfig.isTestPatch())
            {
                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
                {
                    HFS_DOMAIN = QA_PC_HFS_DOMAIN;
                }
                else
                {
                    HFS_DOMAIN = QA_MOBILE_HFS_DOMAIN;
                }
            }
            else
            {
                HFS_DOMAIN = OUTSIDE_PATH_MAIN;
            }
            if (AddressSetting.ThisMachine)
            {
                HFS_DOMAIN = "file://" + Application.dataPath + "/AssetBundle/";
            }

        // Registers OnLeaveScene so auto-unload packs are released on scene change.
        SceneMgr.SetLeaveSceneCallback(OnLeaveScene);
    }

    public void SetBundleInfo(BundleInfoCsv bundleInfoCsv)
    {
        m_BundleInfoCsv = bundleInfoCsv;
    }

    void OnLeaveScene(ENUM_SCENE eCurrentScene)
    {
		
		 // Names are collected first because UnloadAsset removes entries from ResourcePool, which
		 // cannot change while its Values are being enumerated.
		 ArrayList Tmp = new ArrayList();
        foreach (ResourcePack one in ResourcePool.Values)
        {
            // Only packs created while this scene was current and flagged IsAutoUnload are
            // released.
            if (one.eLoadedScene == eCurrentScene)
            {
                if (one.IsAutoUnload == true)
                {
                    Tmp.Add(one.BundleName);
                }
            }
        }

        foreach (string one in Tmp)
        {

            UnloadAsset(one, false);
        }

        // A single cleanup pass runs after all removals; that is why each UnloadAsset call passes
        // false.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Returns 0 when no bundle info is set, so any pack that finished downloading counts as
    /// current.
    /// </summary>
    public int GetLastBundleVersion(string BundleName)
    {
        if (m_BundleInfoCsv != null)
        {
            return m_BundleInfoCsv.GetVersion(BundleName);
        }

        return 0;
    }

    public ENUM_BUNDLE_TYPE GetBundletype(string BundleName)
    {
        if (m_BundleInfoCsv != null)
        {
            return m_BundleInfoCsv.GetBundletype(BundleName);
        }

        return ENUM_BUNDLE_TYPE.eNormal;
    }
    
    public Object Load(string ResourceName)
    {

        return Resources.Load(ResourceName);
    }

    /// <summary>
    /// Loads synchronously from Resources and calls the callback at once. The pack is not added to
    /// ResourcePool and its ResourceList is null.
    /// </summary>
    public void Load(string ResourceName, DLDoneCB Callback)
    {
        ResourcePack ResPack = new ResourcePack(ResourceName, 0, null,
            DL_STATUS.DL_DONE, Callback, false);
        ResPack.Resource = Resources.Load(ResourceName);
        Callback(ResPack);
    }

    //使用LoadAsset來取回的UnityEngine.Object(可以是GameObject、Texture...)應該要這樣呼叫UnloadAsset來釋放
    public bool UnloadAsset(string BundleName, bool bImmediate=true)
    {
        if (BundleName == null || BundleName.Length <= 0)
        {
            return false;
        }

        // Only finished downloads can be unloaded, so packs still downloading, failed or aborted
        // stay in the pool.
        if (ResourcePool.ContainsKey(BundleName) && ResourcePool[BundleName].DLStatus == DL_STATUS.DL_DONE)
        {
            StaticMethods.DebugLog("unload Asset:" + BundleName);
            ResourcePack pack = ResourcePool[BundleName];

            if (pack == null)
            {
                StaticMethods.DebugLog("ResourcePack null!!");
                return false;
            }
            
            // ClearRef also drops the pack's callbacks before the pack leaves the pool.
            pack.ClearRef();
            ResourcePool.Remove(BundleName);
            pack = null;

            if (bImmediate == true)
                Resources.UnloadUnusedAssets();

            return true;
        }

        return false;
    }

    public void LoadAsset(string BundleName, DLDoneCB Callback)
    {
        // eNormal caches and auto-unloads; eStatic and ePreload cache but stay loaded;
        // ePreloadNoCache does neither. Any other value loads nothing and the callback is never
        // called.
        switch (GetBundletype(BundleName))
        {
            case ENUM_BUNDLE_TYPE.eNormal:
                LoadAsset(BundleName, Callback, true, true);
                break;
            case ENUM_BUNDLE_TYPE.eStatic:
                LoadAsset(BundleName, Callback, true, false);
                break;
            case ENUM_BUNDLE_TYPE.ePreload:
                LoadAsset(BundleName, Callback, true, false);
                break;
            case ENUM_BUNDLE_TYPE.ePreloadNoCache:
                LoadAsset(BundleName, Callback, false, false);
                break;
        }
    }

    public void LoadAsset(string BundleName, DLDoneCB Callback, bool IsCache, bool IsAutoUnload)
    {
        if (BundleName.Length <= 0)
        {
            StaticMethods.DebugLog("Invalid Input!");
            return;
        }

        int version = GetLastBundleVersion(BundleName);
        // Cache hit: a finished pack whose version is at least the latest listed version. Example:
        // a pack at version 3 with 4 listed is downloaded again.
        if (ResourcePool.ContainsKey(BundleName) && ResourcePool[BundleName].DLStatus == DL_STATUS.DL_DONE && ResourcePool[BundleName].GetVersion() >= version)
        {
            Callback(ResourcePool[BundleName]);
            return;
        }
        
        if (  LoadFromRemoteAsset(BundleName, version, Callback, IsCache, IsAutoUnload) == true)
        return;
    }



    private bool LoadFromRemoteAsset(string BundleName, int Version, DLDoneCB Callback, bool IsCache, bool IsAutoUnload)
    {
        StaticMethods.DebugLog("LoadFromRemoteAsset start");

        string URL = GetDownloadURL(BundleName);
        StaticMethods.DebugLog(URL);
        // If this bundle is already in flight, the new callback is chained onto the existing pack
        // instead of starting a second request.
        if (WWWPool.ContainsKey(BundleName) == true && ResourcePool.ContainsKey(BundleName) == true)
        {
            StaticMethods.DebugLog("Already Downloading! " + BundleName);
            ResourcePool[BundleName].SetCallback(Callback);
            return true;
        }

        // Replaces any older pack for this name, such as a failed download or an outdated version.
        ResourcePack Pack = CreateResPack(BundleName, Version, null, DL_STATUS.START_DL, Callback, IsAutoUnload);
        StartDownLoad(URL, Version, Pack, IsCache);

        return true;
    }

    // 取得下載網址
    public string GetDownloadURL(string BundleName)
    {
        // Always uses the Android suffix. Example: bundle "ui_main" becomes HFS_DOMAIN +
        // "ui_main_android.unity3d".
        string BundleName2 = BundleName + ANDDOID_BUNDLE_SUFFIX;          //目前都找ANDDOID_BUNDLE_SUFFIX
        string URL = HFS_DOMAIN + BundleName2 + ".unity3d";
        
        return URL;
    }
    
    private void StartDownLoad(string URL, int Version, ResourcePack ResPack, bool IsCache)
    {
        StartCoroutine(DownLoadFromWWW(URL, Version, ResPack, IsCache));
    }

    public void StopDownLoad(string BundleName) 
    {
        // Only downloads still in START_DL can be stopped.
        if (ResourcePool.ContainsKey(BundleName) == true 
            && ResourcePool[BundleName].DLStatus == DL_STATUS.START_DL)
        {
            ResourcePack Pack = ResourcePool[BundleName];
            StopCoroutine("DownLoadFromWWW");
            // Disposing and removing the request makes the waiting coroutine exit at its ownership
            // check.
            if (WWWPool.ContainsKey(BundleName))
            {
                WWWPool[BundleName].Dispose();
                WWWPool.Remove(BundleName);
            }
            Pack.SetDLChannel(null);
            Pack.DLStatus = DL_STATUS.DL_ABORT;
            // LoadComplete fires callbacks only for DL_DONE, so callers are not notified of an
            // abort.
            Pack.LoadComplete();
        } 
    }

    IEnumerator DownLoadFromWWW(string URL, int Version, ResourcePack ResPack, bool IsCache)
    {
        StaticMethods.DebugLog("DownLoadFromWWW:" + URL);

        WWW www;

        if (IsCache == true)
        {
            // With caching, Unity keys the cache by URL and version, so a higher version forces a
            // fresh download.
            www = WWW.LoadFromCacheOrDownload(URL, Version);
        }
        else
        {
            www = new WWW(URL);
        }

        // Also stamps DLTime, which Update uses to measure how long this download has run.
        ResPack.SetDLChannel(www);

        WWWPool.Add(ResPack.BundleName, www);

        yield return www;

        // Leave without touching the pack if StopDownLoad or ResetDLtoBackupPath removed or
        // replaced this request while it was waiting.
        if (!WWWPool.ContainsKey(ResPack.BundleName) || WWWPool[ResPack.BundleName] != www)
        {
            yield break;
        }

        WWWPool.Remove(ResPack.BundleName);

        if (www.error != null)
        {
            StaticMethods.DebugLog("WWW download had an error:" + www.error);
            // LoadComplete does nothing here because the status is DL_FAIL. It is called only so
            // the same path is used as on success.
            ResPack.DLStatus = DL_STATUS.DL_FAIL;
            ResPack.LoadComplete();
            // Retry starts at 0, so retries run with Retry 0, 1 and 2 and are counted up to 3
            // before the domain logic below runs.
            if (ResPack.Retry < RETRY_MAX)
            {
                ResPack.Retry++;
                StartDownLoad(URL, Version, ResPack, IsCache);
            }
            else
            {
                if(bIsChangePathFlag)
                {                    
                    ShowWarningMsgBox();
                }
                else
                {
                    // Reset the pack to START_DL before switching, so ResetDLtoBackupPath restarts
                    // it with the other in-flight packs.
                    ResPack.Retry = 0;
                    ResPack.DLStatus = DL_STATUS.START_DL;
                    ResetDLtoBackupPath();
                }                                                
            }
        }
        else
        {
            StaticMethods.DebugLog("WWW download complete! " + URL);
            ResPack.DLStatus = DL_STATUS.DL_DONE;
            try
            {
                // Loads every object out of the bundle. Unload(false) then frees the bundle file
                // but keeps those objects alive in ResourceList.
                ResPack.ResourceList = www.assetBundle.LoadAll();
                www.assetBundle.Unload(false);
                ResPack.LoadComplete();
            }
            catch
            {
                // If the bundle cannot be read, the pack is left in DL_FAIL and its callbacks are
                // never called.
                StaticMethods.DebugLog("LoadFromRemoteAsset fail, assetbundle not exist");
                ResPack.DLStatus = DL_STATUS.DL_FAIL;
            }
        }

        // Clearing the channel also resets DLTime to 0.
        ResPack.SetDLChannel(null);
       
        //釋放下來的資源可不能用Destroy、DestroyImmediate!!否則Bundle的記憶體在初次讀取的時候沒giao回來！！
        www.Dispose();
        www = null;
    }

    private ResourcePack CreateResPack(string BundleName, int Version, Object[] Resource, DL_STATUS DownloadStatis, DLDoneCB CB, bool IsAutoUnload)
    {
        ResourcePack ResPack = null;

        // Both branches build the same pack; an existing entry is overwritten rather than added
        // twice.
        if (ResourcePool.ContainsKey(BundleName))
        {
            ResPack = new ResourcePack(BundleName, Version, Resource, DownloadStatis, CB, IsAutoUnload);
            ResourcePool[BundleName] = ResPack;
        }
        else
        {
            ResPack = new ResourcePack(BundleName, Version, Resource, DownloadStatis, CB, IsAutoUnload);
            ResourcePool.Add(BundleName, ResPack);
        }

        return ResPack;
    }

    /// <summary>
    /// Returns 1 when finished, the live WWW progress while downloading, and 0 for unknown, failed
    /// or aborted bundles.
    /// </summary>
    public float GetDownloadProgress(string BundleName)
    {
        float progress = 0.0f;
        if (ResourcePool.ContainsKey(BundleName))
        {
            if (ResourcePool[BundleName].DLStatus == DL_STATUS.DL_DONE)
            {
                progress = 1.0f;
            }
            else if ((ResourcePool[BundleName].DLStatus == DL_STATUS.START_DL) && WWWPool.ContainsKey(BundleName))
            {
                progress = WWWPool[BundleName].progress;
            }
        }

        return progress;
    }

    public bool IsResourceLoaded(string BundleName)
    {
        if (ResourcePool.ContainsKey(BundleName) && ResourcePool[BundleName].DLStatus == DL_STATUS.DL_DONE)
        {
            return true;
        }

        return false;
    }
    
    
    
    //讓User放棄,就強制終止遊戲
    void ShowWarningMsgBox()
    {   
        UIMgr.HideLoadingPage();
        CMsgBoxUI.CreateMessageBox(CStringMgr.Instance.GetString(ENUM_STRING.LOADING_DOWNLOAD_ERROR), MessageBoxType.eNotification, OnCheckMsg);
    }

    void OnCheckMsg(CMsgBoxData MsgData)
    {
        //押下後要強制中斷遊戲的部份
        
        Application.Quit();
        // Application.Quit is followed by killing the current process, so the game ends at once.
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }


    void Update()
    {
        // Timers are measured from each pack's DLTime, which is reset whenever its download
        // restarts; after a switch, the backup attempt gets its own full time. Each branch returns
        // after acting, so at most one switch or failure happens per frame.
        foreach (KeyValuePair<string, ResourcePack> itor in ResourcePool)
        {
            ResourcePack resPack = itor.Value;
            if (resPack.DLStatus == DL_STATUS.START_DL)
            {
                // Only the bundle-info download gets the 8 s connection check. Other bundles wait
                // for the 40 s check.
                if (resPack.BundleName == BundleInfoCsv.BUNDLE_NAME && (Time.time - resPack.DLTime) > DL_CONNECTION_CHECK_TIME_LIMIT && bIsChangePathFlag == false)         // (CsvPack)Connection check
                {
                    StaticMethods.DebugLog("Download connection fail!");
                    ResetDLtoBackupPath();
                    return;
                }

                if ((Time.time - resPack.DLTime) > DL_SPEED_CHECK_TIME_LIMIT)
                {
                    if (bIsChangePathFlag == false)
                    {
                        StaticMethods.DebugLog("Download speed is too low!");
                        ResetDLtoBackupPath();
                        return;
                    }
                    else if ((Time.time - resPack.DLTime) > DL_TIME_OUT_LIMIT)
                    {
                        StaticMethods.DebugLog("Download fail! time out!");
                        resPack.DLStatus = DL_STATUS.DL_FAIL;
                        ShowWarningMsgBox();
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Switches once for all downloads, not just the one that failed.
    /// </summary>
    void ResetDLtoBackupPath()
    {
        StaticMethods.DebugLog("Switch 2 Backup Path");
        bIsChangePathFlag = true;        
        if (NorrirelConfig.isTestPatch())
        {
            HFS_DOMAIN = QA_PATH_BACKUP;
        }
        else
        {
            HFS_DOMAIN = OUTSIDE_PATH_BACKUP;
        }
        if (AddressSetting.ThisMachine)
        {
            HFS_DOMAIN = "file://" + Application.dataPath + "/AssetBundle/";
        }

        StopCoroutine("DownLoadFromWWW");

        // Clearing WWWPool makes every waiting coroutine leave at its ownership check, so only the
        // restarted downloads update packs.
        foreach (WWW www in WWWPool.Values)
        {
            www.Dispose();
        }
        WWWPool.Clear();

        foreach (KeyValuePair<string, ResourcePack> itor in ResourcePool)
        {
            ResourcePack resPack = itor.Value;
            if (resPack.DLStatus == DL_STATUS.START_DL)
            {
                // Restarts without caching, reusing each pack's version and callbacks.
                StartDownLoad(GetDownloadURL(resPack.BundleName), resPack.GetVersion(), resPack, false);
            }
        }
    }
}
