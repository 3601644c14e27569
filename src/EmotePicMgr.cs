/*
 * Holds the emote table, matches emote tokens inside text, and pools sprite objects cloned from a
 * prefab that is loaded on first use. The table stays null until the asynchronous "EmoteData" load
 * reaches OnLoadFinish, so CheckToken must not be called before then. CheckToken returns the first
 * table entry whose token starts at a given index. GetEmpty reactivates an idle pooled object or
 * instantiates a new one. Leaving the ICallCall scene destroys every pooled object and drops the
 * prefab reference, so the next access reloads it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EmoteData
{
    public String PicName;
    public String Token;
    public int Offset;
    public float Proportion;

    public EmoteData(String rToken, String rPicName, float fProportion)
    {
        PicName = rPicName;
        Token = rToken;
        // Offset is the index of the token's last character: a three-character token gives 2, and
        // CheckToken compares positions 0 through Offset.
        Offset = rToken.Length - 1;
        Proportion = fProportion;
    }

    public static int GetSize(EmoteData Data_, int FontSize)
    {
        // The size is rounded up: Proportion 1.25, FontSize 18 and Scale 1 give 22.5, which
        // becomes 23.
        return (int)Math.Ceiling( Data_.Proportion * FontSize * UIEmoteHandle.Scale );
    }
}

public class EmoteObject
{
    public Transform transform;
    public Boolean Using;
    public UISprite ImgScript;

    public EmoteObject(GameObject obj)
    {
        transform = obj.transform;
        ImgScript = obj.GetComponent<UISprite>();
        Using = true;
    }

    public void Destroy()
    {
        UnityEngine.Object.Destroy(transform.gameObject);
        transform = null;
        ImgScript = null;
    }

    public void SetUsing(Boolean bUsing)
    {
        Using = bUsing;
        // Idle objects are deactivated, and GetEmpty hands out only objects whose Using is false.
        transform.gameObject.SetActive(bUsing);
    }
}

public class CEmotePicMgr : MonoBehaviour
{
    private static UnityEngine.Object _EmotePicPrefab = null;
    public static UnityEngine.Object EmotePicPrefab
    {
        get
        {
            if (_EmotePicPrefab == null)
            {
                _EmotePicPrefab = Resources.Load("Prefabs/ICallCall/EmotePic");
            }
            return _EmotePicPrefab;
        }
    }

    private EmoteData[] m_aoEmoteData = null;
    public EmoteData[] EmoteData { get { return m_aoEmoteData; } }

    private List<EmoteObject> m_Pool = new List<EmoteObject>();

    // Use this for initialization
    void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
        LoadCsv();
    }
    void Start()
    {
        SceneMgr.SetLeaveSceneCallback(OnLeaveSecne);
    }

    void onDestroy()
    {
        m_aoEmoteData = null;

        for (int i = 0; i < m_Pool.Count; i++)
        {
            m_Pool[i].Destroy();
        }
        m_Pool.Clear();
        m_Pool = null;

        _EmotePicPrefab = null;
    }

    //離開場景之後，清除佔用資源
    public void OnLeaveSecne(ENUM_SCENE eSourceScene)
    {
        if (eSourceScene == ENUM_SCENE.ICallCall)
        {
            for (int i = 0; i < m_Pool.Count; i++)
            {
                m_Pool[i].Destroy();
            }
            m_Pool.Clear();

            // Clearing the cache makes EmotePicPrefab call Resources.Load again on its next
            // access.
            _EmotePicPrefab = null;
        }
    }

    private void LoadCsv()
    {
        Libs.ResourceMgr.LoadAsset("EmoteData", OnLoadFinish);
    }

    private void OnLoadFinish(ResourcePack Res)
    {
        CEmoteDataCsv cEmote = new CEmoteDataCsv();
        bool bSuccess = cEmote.LoadEmoteDataCsv(Res.GetText("EmoteData"), ref m_aoEmoteData);
        if (!bSuccess)
        {
            Debug.LogError("Load data fail on EmotePicMgr LoadCsv");
        }
        // The text is already parsed into the table, so the asset can be released.
        Libs.ResourceMgr.UnloadAsset("EmoteData", true);
    }

    public EmoteData CheckToken(String text, int Index, int Length)
    {
        // Entries are tried in table order and the first match wins, so a token that is a prefix
        // of a later, longer token hides it.
        for(int i = 0; i < m_aoEmoteData.Length; i++)
        {
            EmoteData Data_ = m_aoEmoteData[i];

            // This skips tokens that would run past the text. With Length 10 and Offset 2, an
            // Index of 8 or more is skipped and Index 7 checks positions 7 to 9.
            if(Index >= Length - Data_.Offset)  continue;

            bool Find = true;
            for (int j = 0; j <= Data_.Offset; j++)
            {
                if (text[Index + j] != Data_.Token[j])
                {
                    Find = false;
                    break;
                }
            }

            if (Find)
            {
                return Data_;
            }
        }
        return null;
    }

    public EmoteObject GetEmpty()
    {
        foreach (EmoteObject obj in m_Pool)
        {
            if (!obj.Using)
            {
                obj.SetUsing(true);
                return obj;
            }
        }

        // The constructor marks a new object as in use, so it is handed out at once and stays in
        // the pool for reuse.
        EmoteObject NewOne = new EmoteObject( (GameObject)Instantiate(EmotePicPrefab) );
        m_Pool.Add(NewOne);

        return NewOne;
    }
}
