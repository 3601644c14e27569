/*
 * Builds and shows the panel of emote buttons under the whisper input. It starts hidden. The first
 * Open sizes the clip area, background and grid from the last keyboard height and the screen
 * width, then instantiates one element per distinct picture; later Opens only show it. Elements it
 * creates are kept in an array and destroyed together with the panel.
 */
using UnityEngine;

public class CEmotePanelUI : BaseUI {
    UIGrid m_Grid = null;
    GameObject[] m_aoElement = null;

    private void Awake()
    {
        Visible = false;
    }

    public override void OnDestroy()
    {
        m_Grid = null;
        if (m_aoElement != null)
        {
            for (int i = 0; i < m_aoElement.Length; i++)
            {
                GameObject.Destroy(m_aoElement[i]);
            }
            m_aoElement = null;
        }
    }

    bool m_bInit = false;
    public override void Open()
    {
        if (!m_bInit)
        {
            m_bInit = true;
            OnSetSize();
            OnSetImoteBtn();
        }
        Visible = true;
    }

    public override void Close()
    {
        Visible = false;
    }

    void OnSetSize()
    {
        float hei = CKeyBoardMgr.LastHeight;
        // The clip is centred half a keyboard height below the origin, so the visible area runs
        // from the origin down by the keyboard height.
        transform.GetComponent<UIPanel>().clipRange
                                 = new Vector4(0.0f, -hei / 2, UIMgr.GetWidth(), hei);

        transform.FindChild("Background").localScale
                                 = new Vector3(UIMgr.GetWidth(), hei, 0);

        Transform trans = transform.FindChild("Grid");
        trans.localPosition = new Vector3(-UIMgr.GetWidth() / 2 + 50, -50, 0);
        m_Grid = trans.GetComponent<UIGrid>();
        // Items per row come from the screen width; for example, a width of 720 gives 7.
        m_Grid.maxPerLine = ((int)UIMgr.GetWidth())/100;
    }

    void OnSetImoteBtn()
    {
        EmoteData[] Datas = ICC.EmotePicMgr.EmoteData;
        Object Temp = Resources.Load("Prefabs/ICallCall/EmoteNodeUI");

        Transform ImoteGrid = m_Grid.transform;
        string lastPicName = null;

        m_aoElement = new GameObject[Datas.Length];
        Transform trans = null;
        for (int i = 0; i < Datas.Length; i++)
        {
            // Only an entry whose picture name matches the one just before it is skipped, so runs
            // of adjacent duplicates collapse while repeats further apart still get a button; the
            // initial null never matches a non-null name.
            if (string.Compare(lastPicName, Datas[i].PicName) == 0)
            {
                continue;
            }
            lastPicName = Datas[i].PicName;
            GameObject elem = (GameObject)GameObject.Instantiate(Temp);
            trans = elem.transform;
            trans.parent = ImoteGrid;
            trans.localPosition = new Vector3(0, 0, 0);
            trans.localScale = new Vector3(1, 1, 1);


            elem.GetComponent<CEmoteElementUI>().Init(Datas[i]);
            // Stored at the data index, so the slots of skipped entries stay null.
            m_aoElement[i] = elem;
        }

        m_Grid.repositionNow = true;
    }
}
