/*
 * Holds one bundle's state for CResourceMgr: the objects loaded from it, its download status and
 * channel, its retry count and start time, and the callbacks waiting on it. LoadComplete passes
 * the pack to its callbacks only once the status is DL_DONE. The Get methods find loaded objects
 * by exact name and runtime type name.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class ResourcePack
{
    public string BundleName = string.Empty;
    /// <summary>
    /// Fixed at construction and read only through GetVersion.
    /// </summary>
    private int Version;

    public Object Resource;

    public Object[] ResourceList;

    public DL_STATUS DLStatus;

    public DLDoneCB Callback;

    public ENUM_SCENE eLoadedScene;

    public bool IsAutoUnload;

    public uint Retry;

    public WWW DLChannel;

    /// <summary>
    /// Time.time when the current channel was set, or 0 when cleared; CResourceMgr.Update measures
    /// timeouts from it.
    /// </summary>
    public float DLTime;

    public ResourcePack(string BundleName, int Version, Object[] ResourceList, DL_STATUS DownloadStatus, DLDoneCB Callback, bool IsAutoUnload)
    {
        this.BundleName = BundleName;
        this.Version = Version;
        this.ResourceList = ResourceList;
        DLStatus = DownloadStatus;
        this.Callback = Callback;
        // Records the scene that is current when the pack is created, which decides when
        // auto-unload releases it.
        eLoadedScene = SceneMgr.GetCurrentScene();
        this.IsAutoUnload = IsAutoUnload;

        DLChannel = null;
    }

    public void SetCallback(DLDoneCB Callback)
    {
        // Chains the delegate, so every caller waiting on the same download is called in turn.
        this.Callback += Callback;
    }

    public void SetDLChannel(WWW www)
    {
        DLChannel = www;
        if (www != null)
        {
            DLTime = Time.time;
        }
        else
        {
            DLTime = 0.0f;
        }
    }

    public void LoadComplete()
    {
        // Failed or aborted packs never invoke their callbacks.
        if ((Callback != null) && (DLStatus == DL_STATUS.DL_DONE))
        {
            Callback(this);
        }
    }

    public void ClearRef()
    {
        Resource = null;
        if (ResourceList != null)
        {
            for (int i = 0; i < ResourceList.Length; ++i )
            {
                // Nulls the entries in place, so any other reference to this same array also loses
                // them.
                ResourceList[i] = null;
            }
        }
        Callback = null;
    }

    public int GetVersion()
    {
        return Version;
    }

    public AudioClip GetAudio(string AudioName)
    {
        AudioClip Ret = (AudioClip)GetResource(AudioName, "UnityEngine.AudioClip");
        if (Ret != null)
        {
            return Ret;
        }

        return null;
    }

    public string GetText(string TextName)
    {
        TextAsset Ret = (TextAsset)GetResource(TextName, "UnityEngine.TextAsset");
        if (Ret != null)
        {
            return Ret.text;
        }

        return null;
    }

    /// <summary>
    /// Looks up a GameObject with this name; the result is null when no match exists or it lacks
    /// the component.
    /// </summary>
    public UIAtlas GetAtlas(string AtlasName)
    {
        GameObject Ret = (GameObject)GetResource(AtlasName);
        if (Ret != null)
        {
            return Ret.GetComponent<UIAtlas>();
        }

        return null;
    }

    public UITexture GetTexture(string AtlasName)
    {
        GameObject Ret = (GameObject)GetResource(AtlasName);
        if (Ret != null)
        {
            return Ret.GetComponent<UITexture>();
        }

        return null;
    }

    public Object GetResource(string ResourceName)
    {
        return GetResource(ResourceName, "UnityEngine.GameObject");
    }

    /// <summary>
    /// Linear search that needs ResourceList to be non-null. Both the name and the full type name
    /// must match exactly, such as "UnityEngine.AudioClip". The first match wins.
    /// </summary>
    public Object GetResource(string ResourceName, string TypeName)
    {
        foreach (UnityEngine.Object OneResource in ResourceList)
        {
            if ((string.Compare(OneResource.name, ResourceName) == 0) && (string.Compare(OneResource.GetType().ToString(), TypeName) == 0))
            {
                return OneResource;
            }
        }

        return null;
    }
}
