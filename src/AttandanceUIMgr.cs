/*
 * Drives a four-book attendance stamp screen: it is a lazily created singleton that finds the
 * book, grid and completion objects in the scene by name and starts two asset loads. When the
 * profile CSV has loaded, a token-data request goes out, and SetTokenData, called with the reply,
 * shows only the books whose event IDs appear in that data, slides the later books left over the
 * hidden ones, and builds each shown book through SetAttandanceUI and SetAttendancePage. Newly
 * earned stamps play a scale tween whose finish callback starts the matching per-page coroutine,
 * which turns reward stamps to their final frame, opens one gift message per reward and re-enables
 * the bottom menu. The bottom menu is disabled while a stamp animation is pending, and
 * ShowMSG_LOCK lets only one finished tween start a coroutine. Escape opens a confirm box that can
 * switch to the Home scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static Libs;

public class AttandanceUIMgr : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance; Unity's overloaded == makes it compare equal to null after the
    /// component is destroyed, so the next Instance access builds a fresh object.
    /// </summary>
    static AttandanceUIMgr _Instance;

    /// <summary>
    /// Creating the component and calling Init inside the getter means the first caller pays for
    /// the scene lookups and the two asset loads, and Init has finished before the reference is
    /// returned.
    /// </summary>
    public static AttandanceUIMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                GameObject AttandanceUIMgrGO = new GameObject("AttandanceUIMgr");
                _Instance = AttandanceUIMgrGO.AddComponent<AttandanceUIMgr>();            
			    _Instance.Init();
            }
            return _Instance;
        }
    }


    /// <summary>
    /// The public object fields below are all overwritten by name lookups in Init, so values
    /// assigned in the inspector do not survive once Instance creates this component.
    /// </summary>
    public GameObject goSprite_PageCircle1;
    public GameObject goSprite_PageCircle2;
    public GameObject goSprite_PageCircle3;
    public GameObject goSprite_PageCircle4;
    public GameObject go_Page1;
    public GameObject go_Page2;
    public GameObject go_Page3;
    public GameObject go_Page4;
    

    public GameObject go_Stamp_Grid1;
    public GameObject go_Stamp_Grid2;
    public GameObject go_Stamp_Grid3;
    public GameObject go_Stamp_Grid4;
    public GameObject go_TodayComplete1;
    public GameObject go_TodayComplete2;
    public GameObject go_TodayComplete3;
    public GameObject go_TodayComplete4;
    public GameObject go_TodayCompleteBG1;
    public GameObject go_TodayCompleteBG2;
    public GameObject go_TodayCompleteBG3;
    public GameObject go_TodayCompleteBG4;

    /// <summary>
    /// Per-book stamp instances keyed by zero-based stamp index; an entry is created only when its
    /// key is missing, so a stamp is instantiated once per index and reused by later
    /// SetAttendancePage calls.
    /// </summary>
    private Dictionary<int, GameObject> goPage1Stamp;
    private Dictionary<int, GameObject> goPage2Stamp;
    private Dictionary<int, GameObject> goPage3Stamp;
    private Dictionary<int, GameObject> goPage4Stamp;
    private ControlAttandancePage m_ControlPage;
    /// <summary>
    /// Token data keyed by event ID; SetTokenData replaces the dictionary made in Init with the
    /// caller's dictionary itself, so OnDestroy's Clear empties that same dictionary.
    /// </summary>
    private Dictionary<uint, tagTokenData> dicTokenData;
    private ushort EventNum;
    private AttandanceCSV m_poAttandanceCSV;
    /// <summary>
    /// Guards the Escape confirm box: cleared when a box opens, set again only by IdontwanaLeave,
    /// so holding or repeating Escape cannot stack boxes.
    /// </summary>
    private bool ShowMSGBox = true;
    /// <summary>
    /// One flag per book, passed by ref into SetAttendancePage and set when that book starts a
    /// stamp animation; SetAttandanceUI then skips the book so a redraw cannot interrupt the
    /// running tweens.
    /// </summary>
    private bool aniFlag1 = false;
    private bool aniFlag2 = false;
    private bool aniFlag3 = false;
    private bool aniFlag4 = false;
    /// <summary>
    /// Index 0 to 3 = book 1 to 4; true when the server's Progress equals the CSV's attendance goal
    /// for that book.
    /// </summary>
    private bool[] PageComplete = new bool[4];
    /// <summary>
    /// Set when a book has a pending stamp animation; SetAttendancePage then leaves the
    /// TodayComplete sprite alone and the coroutine shows it after the animation.
    /// </summary>
    private bool[] PageCompleteDelay = new bool[4];
    /// <summary>
    /// Shared by all four books: set when a stamp animation starts and cleared by the first tween
    /// finish callback, so one coroutine runs per batch even when several stamps tween at once.
    /// </summary>
    private bool ShowMSG_LOCK = false;
    /// <summary>
    /// Records which book has claimed the page jump on first entry; SetAttendancePage reads them so
    /// that only the lowest book with new stamps jumps and animates.
    /// </summary>
    private bool JumpToPage1 = false;
    private bool JumpToPage2 = false;
    private bool JumpToPage3 = false;
    private bool JumpToPage4 = false;

    /// <summary>
    /// Runs once from Instance. GameObject.Find only returns active objects, so the books must be
    /// active when this runs; book 4 is hidden at the end and shown again by SetTokenData if its
    /// event is present.
    /// </summary>
    private void Init()
    {
        goSprite_PageCircle1 = GameObject.Find("Sprite_PageCircle1");
        goSprite_PageCircle2 = GameObject.Find("Sprite_PageCircle2");
        goSprite_PageCircle3 = GameObject.Find("Sprite_PageCircle3");
        goSprite_PageCircle4 = GameObject.Find("Sprite_PageCircle4");
        go_Page1 = GameObject.Find("Book1");
        go_Page2 = GameObject.Find("Book2");
        go_Page3 = GameObject.Find("Book3");
        go_Page4 = GameObject.Find("Book4");
        // Each stamp grid sits under Book/Stamp_Panel/Stamp_Grid; a missing child throws here, as
        // does a missing book above.
        go_Stamp_Grid1 = go_Page1.transform.FindChild("Stamp_Panel").FindChild("Stamp_Grid").gameObject;
        go_Stamp_Grid2 = go_Page2.transform.FindChild("Stamp_Panel").FindChild("Stamp_Grid").gameObject;
        go_Stamp_Grid3 = go_Page3.transform.FindChild("Stamp_Panel").FindChild("Stamp_Grid").gameObject;
        go_Stamp_Grid4 = go_Page4.transform.FindChild("Stamp_Panel").FindChild("Stamp_Grid").gameObject;
        goPage1Stamp = new Dictionary<int, GameObject>();
        goPage2Stamp = new Dictionary<int, GameObject>();
        goPage3Stamp = new Dictionary<int, GameObject>();
        goPage4Stamp = new Dictionary<int, GameObject>();
        go_TodayComplete1 = GameObject.Find("Book1/Sprite (TodayComplete)");
        go_TodayComplete2 = GameObject.Find("Book2/Sprite (TodayComplete)");
        go_TodayComplete3 = GameObject.Find("Book3/Sprite (TodayComplete)");
        go_TodayComplete4 = GameObject.Find("Book4/Sprite (TodayComplete)");
        go_TodayCompleteBG1 = GameObject.Find("Book1/CompleteBG");
        go_TodayCompleteBG2 = GameObject.Find("Book2/CompleteBG");
        go_TodayCompleteBG3 = GameObject.Find("Book3/CompleteBG");
        go_TodayCompleteBG4 = GameObject.Find("Book4/CompleteBG");
        // Completion sprites start hidden; SetAttendancePage or the stamp coroutines turn them on
        // once the token data shows a finished book.
        go_TodayComplete1.SetActive(false);
        go_TodayComplete2.SetActive(false);
        go_TodayComplete3.SetActive(false);
        go_TodayComplete4.SetActive(false);
        go_TodayCompleteBG1.SetActive(false);
        go_TodayCompleteBG2.SetActive(false);
        go_TodayCompleteBG3.SetActive(false);
        go_TodayCompleteBG4.SetActive(false);

        PageCompleteDelay[0] = false;
        PageCompleteDelay[1] = false;
        PageCompleteDelay[2] = false;
        PageCompleteDelay[3] = false;

        PageComplete[0] = false;
        PageComplete[1] = false;
        PageComplete[2] = false;
        PageComplete[3] = false;

        // Placeholder until SetTokenData swaps in the server's dictionary.
        dicTokenData = new Dictionary<uint, tagTokenData>();
        
        m_poAttandanceCSV = new AttandanceCSV();
        // The profile callback parses the CSV and then requests token data, so GetEventID and the
        // stamp tables are filled before SetTokenData can run.
        CResourceMgr.Instance.LoadAsset("AttandanceProfile", OnDownloadFinish);
        // Title and decoration atlases load separately; their callback also hides the loading
        // page.
        CResourceMgr.Instance.LoadAsset("Atlas_AttandanceBook_bundle", OnAttandanceUIDownloadFinish);
        // ControlAttandancePage lives on Book1 and handles paging for all four books.
        m_ControlPage = go_Page1.GetComponent<ControlAttandancePage>();

        // Book 4 starts hidden; the other three are first hidden in SetTokenData.
        go_Page4.SetActive(false);
    }

    /// <summary>
    /// Callback for the profile asset: parses it into m_poAttandanceCSV, which every later lookup
    /// of event IDs, stamp counts, details and goals reads.
    /// </summary>
    private void OnDownloadFinish(ResourcePack res)
    {
        string Content = res.GetText("AttandanceProfile");
        m_poAttandanceCSV.LoadCsv(Content);
        // Asked only now, so the token data finds the books' events in the profile.
        Libs.NetPacket_.SendC2SOCIAL_MOBILE_ATTENDANCEBOOK_GET_TOKEN_DATA_REQ();
    }

    /// <summary>
    /// Each book takes its own atlas, so book N's title, background, decorations and detail sprites
    /// must exist in the matching bundle atlas.
    /// </summary>
    private void OnAttandanceUIDownloadFinish(ResourcePack res)
    {
        UIAtlas TempUIAtlas = res.GetAtlas("Atlas_AttandanceBook_bundle");
        UIAtlas TempUIAtlas2 = res.GetAtlas("Atlas_AttandanceBook_bundle2");
        UIAtlas TempUIAtlas3 = res.GetAtlas("Atlas_AttandanceBook_bundle3");
        UIAtlas TempUIAtlas4 = res.GetAtlas("Atlas_AttandanceBook_bundle4");
        go_Page1.transform.FindChild("Sprite (Title)").GetComponent<UISprite>().atlas = TempUIAtlas;
        go_Page2.transform.FindChild("Sprite (Title)").GetComponent<UISprite>().atlas = TempUIAtlas2;
        go_Page3.transform.FindChild("Sprite (Title)").GetComponent<UISprite>().atlas = TempUIAtlas3;
        go_Page4.transform.FindChild("Sprite (Title)").GetComponent<UISprite>().atlas = TempUIAtlas4;
        go_Page1.transform.FindChild("Sprite (Background)").GetComponent<UISprite>().atlas = TempUIAtlas;
        go_Page2.transform.FindChild("Sprite (Background)").GetComponent<UISprite>().atlas = TempUIAtlas2;
        go_Page3.transform.FindChild("Sprite (Background)").GetComponent<UISprite>().atlas = TempUIAtlas3;
        go_Page4.transform.FindChild("Sprite (Background)").GetComponent<UISprite>().atlas = TempUIAtlas4;
        go_Page1.transform.FindChild("Sprite (Decorate1)").GetComponent<UISprite>().atlas = TempUIAtlas;
        go_Page2.transform.FindChild("Sprite (Decorate1)").GetComponent<UISprite>().atlas = TempUIAtlas2;
        go_Page3.transform.FindChild("Sprite (Decorate1)").GetComponent<UISprite>().atlas = TempUIAtlas3;
        go_Page4.transform.FindChild("Sprite (Decorate1)").GetComponent<UISprite>().atlas = TempUIAtlas4;
        go_Page1.transform.FindChild("Sprite (Decorate2)").GetComponent<UISprite>().atlas = TempUIAtlas;
        go_Page2.transform.FindChild("Sprite (Decorate2)").GetComponent<UISprite>().atlas = TempUIAtlas2;
        go_Page3.transform.FindChild("Sprite (Decorate2)").GetComponent<UISprite>().atlas = TempUIAtlas3;
        go_Page4.transform.FindChild("Sprite (Decorate2)").GetComponent<UISprite>().atlas = TempUIAtlas4;
        go_Page1.transform.FindChild("Sprite (Detail)").GetComponent<UISprite>().atlas = TempUIAtlas;
        go_Page2.transform.FindChild("Sprite (Detail)").GetComponent<UISprite>().atlas = TempUIAtlas2;
        go_Page3.transform.FindChild("Sprite (Detail)").GetComponent<UISprite>().atlas = TempUIAtlas3;
        go_Page4.transform.FindChild("Sprite (Detail)").GetComponent<UISprite>().atlas = TempUIAtlas4;
        go_Page1.transform.FindChild("Sprite (Detail_people)").GetComponent<UISprite>().atlas = TempUIAtlas;
        go_Page2.transform.FindChild("Sprite (Detail_people)").GetComponent<UISprite>().atlas = TempUIAtlas2;
        go_Page3.transform.FindChild("Sprite (Detail_people)").GetComponent<UISprite>().atlas = TempUIAtlas3;
        go_Page4.transform.FindChild("Sprite (Detail_people)").GetComponent<UISprite>().atlas = TempUIAtlas4;
        UIMgr.HideLoadingPage();
    }

    /// <summary>
    /// Tween finish callback wired to every book-1 stamp; ShowMSG_LOCK is cleared before starting
    /// so the other stamps that finish in the same batch do nothing.
    /// </summary>
    void Page1StampAnimation(UITweener tween)
    {
        if (ShowMSG_LOCK)
        {
            ShowMSG_LOCK = false;
            // StartCoroutine by name, so renaming _Page1StampAnimation without updating this
            // string stops the coroutine silently.
            StartCoroutine("_Page1StampAnimation");
        }
    }
    
    /// <summary>
    /// Linear search of the reward table for the first entry matching both token number and event
    /// ID; returns an empty string when none matches, which then goes into the gift message as is.
    /// </summary>
    string GetStrFromdicBookClientRewardData(byte uiTokenNum, uint uiEventID)
    {
        foreach (KeyValuePair<uint, tagBookClientRewardData> DicInfo in RewardMgr.dicBookClientRewardData)
        {
            if (uiTokenNum == DicInfo.Value.ucTokenNum && uiEventID == DicInfo.Value.uiEventID)
            {
                return DicInfo.Value.acItemName;
            }
        }
        return string.Empty;
    }
    
    /// <summary>
    /// Book 1's reveal sequence for the stamps earned since the last visit. Example: LastTokenNum 2
    /// and TokenNum 4 give j = 2 and 3, touching Stamp02 and Stamp03 for tokens 3 and 4.
    /// </summary>
    IEnumerator _Page1StampAnimation()
    {
        // First pass, before the sound: reward stamps get Frame3 and plain stamps Frame1.
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[0]].LastTokenNum != dicTokenData[m_poAttandanceCSV.GetEventID()[0]].TokenNum)
        {
            for (int j = dicTokenData[m_poAttandanceCSV.GetEventID()[0]].LastTokenNum; j < dicTokenData[m_poAttandanceCSV.GetEventID()[0]].TokenNum; ++j)
            {
                // FindTokenNum uses one-based token numbers, hence j + 1 against the zero-based
                // stamp name.
                if (FindTokenNum(m_poAttandanceCSV.GetEventID()[0], j+1) != 0)
                {
                    go_Stamp_Grid1.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame3";
                }
                else
                {
                    go_Stamp_Grid1.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame1";
                }
            }
        }
        AudioClip clip = Resources.Load("Sound/missioncompleted") as AudioClip;
        Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, clip, false, 0, 0);
        // After the 0.1 s pause the second pass turns reward stamps to Frame2 and opens one gift
        // message per reward, so two reward tokens in one batch open two boxes.
        yield return new WaitForSeconds(0.1f);
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[0]].LastTokenNum != dicTokenData[m_poAttandanceCSV.GetEventID()[0]].TokenNum)
        {
            for (int j = dicTokenData[m_poAttandanceCSV.GetEventID()[0]].LastTokenNum; j < dicTokenData[m_poAttandanceCSV.GetEventID()[0]].TokenNum; ++j)
            {
                if (FindTokenNum(m_poAttandanceCSV.GetEventID()[0], j + 1) != 0)
                {
                    go_Stamp_Grid1.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame2";
                    CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.ATTENDANCE_MSG_GETGIFT, GetStrFromdicBookClientRewardData((byte)(j + 1), m_poAttandanceCSV.GetEventID()[0])));
                }
                // Every stamp in the range, reward or not, has its Frame5 scale set to 90 x 87
                // after its tween.
                go_Stamp_Grid1.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame5)").localScale = new Vector3(90, 87, 1);
            }
        }
        // Deferred from SetAttendancePage while PageCompleteDelay was set.
        go_TodayComplete1.SetActive(PageComplete[0]);
        // When every stamp is earned, the label shows goal / goal and the completion sprite is
        // switched to AllComplete with its larger size, position and tween range, overriding the
        // line above.
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[0]].TokenNum >= m_poAttandanceCSV.GetStampsNum()[0])
        {
            go_Page1.transform.FindChild("Progress").GetComponent<UILabel>().text = m_poAttandanceCSV.GetAttandanceProgress()[0].ToString() + " / " + m_poAttandanceCSV.GetAttandanceProgress()[0].ToString();
            go_TodayComplete1.SetActive(true);
            go_TodayCompleteBG1.SetActive(true);
            go_TodayComplete1.GetComponent<UISprite>().spriteName = "AllComplete";
            go_TodayComplete1.transform.localScale = new Vector3(525, 377, 1);
            go_TodayComplete1.transform.localPosition = new Vector3(0, 90, -100);
            go_TodayComplete1.GetComponent<TweenScale>().from = new Vector3(700, 500, 1);
            go_TodayComplete1.GetComponent<TweenScale>().to = new Vector3(525, 377, 1);
        }
        // Undoes the DisableUI from SetAttendancePage; runs only if the coroutine reaches its end.
        UIMgr.BottomMenuUI.EnableUI();
    }

    /// <summary>
    /// Book-2 counterpart of Page1StampAnimation, sharing the same ShowMSG_LOCK.
    /// </summary>
    void Page2StampAnimation(UITweener tween)
    {
        if (ShowMSG_LOCK)
        {
            ShowMSG_LOCK = false;
            StartCoroutine("_Page2StampAnimation");
        }
    }

    /// <summary>
    /// Same two-pass reveal as _Page1StampAnimation, for index 1 and book 2's objects.
    /// </summary>
    IEnumerator _Page2StampAnimation()
    {
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[1]].LastTokenNum != dicTokenData[m_poAttandanceCSV.GetEventID()[1]].TokenNum)
        {
            for (int j = dicTokenData[m_poAttandanceCSV.GetEventID()[1]].LastTokenNum; j < dicTokenData[m_poAttandanceCSV.GetEventID()[1]].TokenNum; ++j)
            {
                if (FindTokenNum(m_poAttandanceCSV.GetEventID()[1], j + 1) != 0)
                {
                    go_Stamp_Grid2.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame3";
                }
                else
                {
                    go_Stamp_Grid2.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame1";
                }
            }
        }
        AudioClip clip = Resources.Load("Sound/missioncompleted") as AudioClip;
        Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, clip, false, 0, 0);
        yield return new WaitForSeconds(0.1f);
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[1]].LastTokenNum != dicTokenData[m_poAttandanceCSV.GetEventID()[1]].TokenNum)
        {
            for (int j = dicTokenData[m_poAttandanceCSV.GetEventID()[1]].LastTokenNum; j < dicTokenData[m_poAttandanceCSV.GetEventID()[1]].TokenNum; ++j)
            {
                if (FindTokenNum(m_poAttandanceCSV.GetEventID()[1], j + 1) != 0)
                {
                    go_Stamp_Grid2.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame2";
                    CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.ATTENDANCE_MSG_GETGIFT, GetStrFromdicBookClientRewardData((byte)(j + 1), m_poAttandanceCSV.GetEventID()[1])));
                }
                go_Stamp_Grid2.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame5)").localScale = new Vector3(90, 87, 1);
            }
        }
        // Shows the TodayComplete sprite that SetAttendancePage held back while PageCompleteDelay
        // was set, then switches it to AllComplete if all stamps are earned.
        go_TodayComplete2.SetActive(PageComplete[1]);
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[1]].TokenNum >= m_poAttandanceCSV.GetStampsNum()[1])
        {
            go_Page2.transform.FindChild("Progress").GetComponent<UILabel>().text = m_poAttandanceCSV.GetAttandanceProgress()[1].ToString() + " / " + m_poAttandanceCSV.GetAttandanceProgress()[1].ToString();
            go_TodayComplete2.SetActive(true);
            go_TodayCompleteBG2.SetActive(true);
            go_TodayComplete2.transform.localScale = new Vector3(525, 377, 1);
            go_TodayComplete2.transform.localPosition = new Vector3(0, 90, -100);
            go_TodayComplete2.GetComponent<TweenScale>().from = new Vector3(700, 500, 1);
            go_TodayComplete2.GetComponent<TweenScale>().to = new Vector3(525, 377, 1);
            go_TodayComplete2.GetComponent<UISprite>().spriteName = "AllComplete";
        }
        // Re-enables the bottom menu disabled in SetAttendancePage.
        UIMgr.BottomMenuUI.EnableUI();
    }

    /// <summary>
    /// Book-3 counterpart of Page1StampAnimation, sharing the same ShowMSG_LOCK.
    /// </summary>
    void Page3StampAnimation(UITweener tween)
    {
        if (ShowMSG_LOCK)
        {
            ShowMSG_LOCK = false;
            StartCoroutine("_Page3StampAnimation");
        }
    }

    /// <summary>
    /// Same two-pass reveal as _Page1StampAnimation, for index 2 and book 3's objects.
    /// </summary>
    IEnumerator _Page3StampAnimation()
    {
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[2]].LastTokenNum != dicTokenData[m_poAttandanceCSV.GetEventID()[2]].TokenNum)
        {
            for (int j = dicTokenData[m_poAttandanceCSV.GetEventID()[2]].LastTokenNum; j < dicTokenData[m_poAttandanceCSV.GetEventID()[2]].TokenNum; ++j)
            {
                if (FindTokenNum(m_poAttandanceCSV.GetEventID()[2], j + 1) != 0)
                {
                    go_Stamp_Grid3.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame3";
                }
                else
                {
                    go_Stamp_Grid3.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame1";
                }
            }
        }
        AudioClip clip = Resources.Load("Sound/missioncompleted") as AudioClip;
        Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, clip, false, 0, 0);
        yield return new WaitForSeconds(0.1f);
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[2]].LastTokenNum != dicTokenData[m_poAttandanceCSV.GetEventID()[2]].TokenNum)
        {
            for (int j = dicTokenData[m_poAttandanceCSV.GetEventID()[2]].LastTokenNum; j < dicTokenData[m_poAttandanceCSV.GetEventID()[2]].TokenNum; ++j)
            {
                if (FindTokenNum(m_poAttandanceCSV.GetEventID()[2], j + 1) != 0)
                {
                    go_Stamp_Grid3.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame2";
                    CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.ATTENDANCE_MSG_GETGIFT, this.GetStrFromdicBookClientRewardData((byte)(j + 1), m_poAttandanceCSV.GetEventID()[2])));
                }
                go_Stamp_Grid3.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame5)").localScale = new Vector3(90, 87, 1);
            }
        }
        // Deferred TodayComplete display; the AllComplete branch below overrides it when the stamp
        // count is reached.
        go_TodayComplete3.SetActive(PageComplete[2]);
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[2]].TokenNum >= m_poAttandanceCSV.GetStampsNum()[2])
        {
            go_Page3.transform.FindChild("Progress").GetComponent<UILabel>().text = m_poAttandanceCSV.GetAttandanceProgress()[2].ToString() + " / " + m_poAttandanceCSV.GetAttandanceProgress()[2].ToString();
            go_TodayComplete3.SetActive(true);
            go_TodayCompleteBG3.SetActive(true);
            go_TodayComplete3.transform.localScale = new Vector3(525, 377, 1);
            go_TodayComplete3.transform.localPosition = new Vector3(0, 90, -100);
            go_TodayComplete3.GetComponent<TweenScale>().from = new Vector3(700, 500, 1);
            go_TodayComplete3.GetComponent<TweenScale>().to = new Vector3(525, 377, 1);
            go_TodayComplete3.GetComponent<UISprite>().spriteName = "AllComplete";
        }
        UIMgr.BottomMenuUI.EnableUI();
    }

    /// <summary>
    /// Book-4 counterpart of Page1StampAnimation, sharing the same ShowMSG_LOCK.
    /// </summary>
    void Page4StampAnimation(UITweener tween)
    {
        if (ShowMSG_LOCK)
        {
            ShowMSG_LOCK = false;
            StartCoroutine("_Page4StampAnimation");
        }
    }

    /// <summary>
    /// Same two-pass reveal as _Page1StampAnimation, for index 3 and book 4's objects.
    /// </summary>
    IEnumerator _Page4StampAnimation()
    {
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[3]].LastTokenNum != dicTokenData[m_poAttandanceCSV.GetEventID()[3]].TokenNum)
        {
            for (int j = dicTokenData[m_poAttandanceCSV.GetEventID()[3]].LastTokenNum; j < dicTokenData[m_poAttandanceCSV.GetEventID()[3]].TokenNum; ++j)
            {
                if (FindTokenNum(m_poAttandanceCSV.GetEventID()[3], j + 1) != 0)
                {
                    go_Stamp_Grid4.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame3";
                }
                else
                {
                    go_Stamp_Grid4.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame1";
                }
            }
        }
        AudioClip clip = Resources.Load("Sound/missioncompleted") as AudioClip;
        Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, clip, false, 0, 0);
        yield return new WaitForSeconds(0.1f);
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[3]].LastTokenNum != dicTokenData[m_poAttandanceCSV.GetEventID()[3]].TokenNum)
        {
            for (int j = dicTokenData[m_poAttandanceCSV.GetEventID()[3]].LastTokenNum; j < dicTokenData[m_poAttandanceCSV.GetEventID()[3]].TokenNum; ++j)
            {
                if (FindTokenNum(m_poAttandanceCSV.GetEventID()[3], j + 1) != 0)
                {
                    go_Stamp_Grid4.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame2";
                    CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.ATTENDANCE_MSG_GETGIFT, this.GetStrFromdicBookClientRewardData((byte)(j + 1), m_poAttandanceCSV.GetEventID()[3])));
                }
                go_Stamp_Grid4.transform.FindChild("Stamp" + j.ToString("D2")).FindChild("Sprite (Frame5)").localScale = new Vector3(90, 87, 1);
            }
        }
        // Deferred TodayComplete display; the AllComplete branch below overrides it when the stamp
        // count is reached.
        go_TodayComplete4.SetActive(PageComplete[3]);
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[3]].TokenNum >= m_poAttandanceCSV.GetStampsNum()[3])
        {
            go_Page4.transform.FindChild("Progress").GetComponent<UILabel>().text = m_poAttandanceCSV.GetAttandanceProgress()[3].ToString() + " / " + m_poAttandanceCSV.GetAttandanceProgress()[3].ToString();
            go_TodayComplete4.SetActive(true);
            go_TodayCompleteBG4.SetActive(true);
            go_TodayComplete4.transform.localScale = new Vector3(525, 377, 1);
            go_TodayComplete4.transform.localPosition = new Vector3(0, 90, -100);
            go_TodayComplete4.GetComponent<TweenScale>().from = new Vector3(700, 500, 1);
            go_TodayComplete4.GetComponent<TweenScale>().to = new Vector3(525, 377, 1);
            go_TodayComplete4.GetComponent<UISprite>().spriteName = "AllComplete";
        }
        UIMgr.BottomMenuUI.EnableUI();
    }


    /// <summary>
    /// Entry point for the token-data reply. Needs the profile CSV loaded first, since every page
    /// check reads GetEventID; a book is shown only if its event ID is a key in tData.
    /// </summary>
    public void SetTokenData(Dictionary<uint, tagTokenData> tData, ushort sEventNum)
    {
        // Stores the caller's dictionary by reference; later changes to it by the caller show up
        // here.
        dicTokenData = tData;
        EventNum = sEventNum;

        m_ControlPage.SetPageNumber(EventNum);
        Debug.Log("EventNum : " + EventNum);
        // All four books are hidden first so a book whose event is gone stays hidden on a repeat
        // call.
        go_Page1.SetActive(false);
        go_Page2.SetActive(false);
        go_Page3.SetActive(false);
        go_Page4.SetActive(false);

        if (dicTokenData.ContainsKey(m_poAttandanceCSV.GetEventID()[0]))
        {
            go_Page1.SetActive(true);
        }
        if (dicTokenData.ContainsKey(m_poAttandanceCSV.GetEventID()[1]))
        {
            go_Page2.SetActive(true);
        }
        if (dicTokenData.ContainsKey(m_poAttandanceCSV.GetEventID()[2]))
        {
            go_Page3.SetActive(true);
        }
        if (dicTokenData.ContainsKey(m_poAttandanceCSV.GetEventID()[3]))
        {
            go_Page4.SetActive(true);
        }

        // Each hidden book moves every later book 768 units left, closing the gap. Example: books
        // 1 and 2 hidden, 3 and 4 shown: the first block moves books 2 to 4 by -768, the second
        // moves books 3 and 4 by another -768, so book 3 lands at -1536 from where it started.
        if (go_Page1.activeSelf == false)
        {
            m_ControlPage.SetEventPageNum(1);
            Vector3 TPos = go_Page4.transform.localPosition;
            TPos.x -= 768;
            go_Page4.transform.localPosition = TPos;
            TPos = go_Page3.transform.localPosition;
            TPos.x -= 768;
            go_Page3.transform.localPosition = TPos;
            TPos = go_Page2.transform.localPosition;
            TPos.x -= 768;
            go_Page2.transform.localPosition = TPos;
        }
        // The shifts add to the current positions, so a second call to SetTokenData moves the
        // books again from where the first call left them.
        if (go_Page2.activeSelf == false)
        {
            m_ControlPage.SetEventPageNum(2);
            Vector3 TPos = go_Page4.transform.localPosition;
            TPos.x -= 768;
            go_Page4.transform.localPosition = TPos;
            TPos = go_Page3.transform.localPosition;
            TPos.x -= 768;
            go_Page3.transform.localPosition = TPos;
        }
        if (go_Page3.activeSelf == false)
        {
            m_ControlPage.SetEventPageNum(3);
            Vector3 TPos = go_Page4.transform.localPosition;
            TPos.x -= 768;
            go_Page4.transform.localPosition = TPos;
        }

        // Builds each shown book with FirstInAtt true, in order 1 to 4; that order matters because
        // earlier books set the JumpToPage flags that later books read.
        if (dicTokenData.ContainsKey(m_poAttandanceCSV.GetEventID()[0]))
        {
            SetAttandanceUI(1, true);
            Debug.Log("EventID1 : " + m_poAttandanceCSV.GetEventID()[0]);
        }
        if (dicTokenData.ContainsKey(m_poAttandanceCSV.GetEventID()[1]))
        {
            SetAttandanceUI(2, true);
            Debug.Log("EventID2 : " + m_poAttandanceCSV.GetEventID()[1]);
        }
        if (dicTokenData.ContainsKey(m_poAttandanceCSV.GetEventID()[2]))
        {
            SetAttandanceUI(3, true);
            Debug.Log("EventID3 : " + m_poAttandanceCSV.GetEventID()[2]);
        }
        if (dicTokenData.ContainsKey(m_poAttandanceCSV.GetEventID()[3]))
        {
            SetAttandanceUI(4, true);
            Debug.Log("EventID4 : " + m_poAttandanceCSV.GetEventID()[3]);
        }
    }

    /// <summary>
    /// Fills one book: labels, stamp instances, stamp frames and completion state. ipage is the
    /// zero-based book index used for every CSV array and the flag arrays; aniFlag is the caller's
    /// per-book flag, set when a stamp animation starts. Throws if the book's event ID is not in
    /// dicTokenData, which SetTokenData checks first.
    /// </summary>
    private void SetAttendancePage(GameObject gbPage, Dictionary<int, GameObject> dicStamp, GameObject goGrid, int ipage, ref bool aniFlag, bool FirstInAttendanceBook)
    {
        gbPage.transform.FindChild("Detail").GetComponent<UILabel>().text = m_poAttandanceCSV.GetAttandanceDetail()[ipage];
        gbPage.transform.FindChild("Progress").GetComponent<UILabel>().text = dicTokenData[m_poAttandanceCSV.GetEventID()[ipage]].Progress.ToString() + " / " + m_poAttandanceCSV.GetAttandanceProgress()[ipage].ToString();

        // Completion uses exact equality with the CSV goal, so a Progress above the goal leaves
        // PageComplete false.
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[ipage]].Progress == m_poAttandanceCSV.GetAttandanceProgress()[ipage])
        {
            PageComplete[ipage] = true;
        }
        else
        {
            PageComplete[ipage] = false;
        }

        // One stamp per CSV stamp count. Stamp states by zero-based index i: below LastTokenNum
        // already seen, from LastTokenNum up to TokenNum newly earned, and from TokenNum up
        // unearned.
        for (int i = 0; i < m_poAttandanceCSV.GetStampsNum()[ipage]; ++i)
        {
            // Creation and reward-icon setup happen only the first time an index is seen; on later
            // calls existing stamps keep their icon and tween subscription.
            if (dicStamp.ContainsKey(i) == false)
            {
                // The prefab is loaded from Resources on every new stamp; the as-cast yields null
                // if the prefab is not a GameObject.
                GameObject goStamp = Instantiate(Resources.Load("Prefabs/AttandanceBook/Stamp"), new Vector3(0, 0, -20), Quaternion.identity) as GameObject;
                dicStamp.Add(i, goStamp);
                // Setting transform.parent keeps the world transform, so local scale and position
                // are reset right after to fit the grid.
                dicStamp[i].transform.parent = goGrid.transform;
                dicStamp[i].transform.localScale = new Vector3(1, 1, 1);
                dicStamp[i].transform.localPosition = new Vector3(0, 0, -20);
                dicStamp[i].GetComponent<UIDragPanelContents>().draggablePanel = gbPage.transform.FindChild("Stamp_Panel").GetComponent<UIDraggablePanel>();
                // The name is zero-padded to two digits, e.g. i = 3 gives Stamp03, which the
                // coroutines look up by the same format; the label shows the one-based number 4.
                dicStamp[i].name = "Stamp" + i.ToString("D2");
                dicStamp[i].transform.FindChild("Number").GetComponent<UILabel>().text = (i + 1).ToString();

                switch (ipage)
                {
                    case 0:
                        // Subscribed once per stamp since this block runs only on creation, so
                        // each finished tween calls its book's callback once.
                        dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().onFinished += this.Page1StampAnimation;
                        break;
                    case 1:
                        dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().onFinished += this.Page2StampAnimation;
                        break;
                    case 2:
                        dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().onFinished += this.Page3StampAnimation;
                        break;
                    case 3:
                        dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().onFinished += this.Page4StampAnimation;
                        break;
                    default:
                        break;
                }
                
                // A reward stamp is one whose event and one-based token appear in the CSV stamp
                // table; it shows the reward icon, while others hide it and use Frame4.
                if (FindTokenNum(m_poAttandanceCSV.GetEventID()[ipage], i + 1) != 0)
                {
                    Debug.Log("SetStampImg!!!");
                    dicStamp[i].transform.FindChild("Sprite (Test)").gameObject.SetActive(true);
                    
                    SetStampImg(m_poAttandanceCSV.GetEventID()[ipage], (byte)(i+1), dicStamp[i].transform.FindChild("Sprite (Test)"));
                }
                else
                {
                    dicStamp[i].transform.FindChild("Sprite (Test)").gameObject.SetActive(false);
                    dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<UISprite>().spriteName = "Frame4";
                }
            }
            

            // Already-seen stamps go straight to their final look: Frame2 for reward stamps,
            // Frame1 otherwise, with Frame5 shown.
            if (i < dicTokenData[m_poAttandanceCSV.GetEventID()[ipage]].LastTokenNum)
            {
                if (FindTokenNum(m_poAttandanceCSV.GetEventID()[ipage], i+1) != 0)
                {
                    dicStamp[i].transform.FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame2";
                }
                else
                {
                    dicStamp[i].transform.FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame1";
                }
                dicStamp[i].transform.FindChild("Sprite (Frame5)").gameObject.SetActive(true);
            }
            else
            {
                // Newly earned stamp. On a later visit, or on book 1 at any time, it animates at
                // once; on the first entry into a book other than 1, it animates only if this book
                // wins the jump.
                if (i < dicTokenData[m_poAttandanceCSV.GetEventID()[ipage]].TokenNum)
                {
                    if (FirstInAttendanceBook == false || ipage == 0)
                    {
                        // Set on every non-first-entry animation too, which then stops later books
                        // from jumping on a first entry.
                        JumpToPage1 = true;
                        // Arms the tween callback so the coroutine runs when the first tween
                        // finishes.
                        ShowMSG_LOCK = true;
                        UIMgr.BottomMenuUI.DisableUI();
                        dicStamp[i].transform.FindChild("Sprite (Frame5)").gameObject.SetActive(true);
                        dicStamp[i].transform.FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame1";
                        dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().enabled = true;
                        // Reset rewinds the tween before playing forward, so a stamp already
                        // tweened on an earlier call animates again from the start.
                        dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().Reset();
                        dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().Play(true);
                        Debug.Log("GetStamp!!!");
                        // Marks the book busy so SetAttandanceUI will not redraw it; the continue
                        // skips the reset of Frame5 below.
                        aniFlag = true;
                        PageCompleteDelay[ipage] = true;
                        continue;
                    }
                    else if (i < dicTokenData[m_poAttandanceCSV.GetEventID()[ipage]].TokenNum && ipage != 0)
                    {
                        // On the first entry, the view jumps to the lowest page that has new
                        // stamps. When an earlier page has already claimed the jump, this page
                        // skips it and its new stamps are reset like the rest.
                        if (JumpToPage1 == false && !(ipage == 2 && JumpToPage2) && !(ipage == 3 && (JumpToPage2 || JumpToPage3)))
                        {
                            // Menu stays disabled until the book's coroutine finishes; the page
                            // jump below goes to the one-based book number ipage + 1.
                            UIMgr.BottomMenuUI.DisableUI();
                            if (ipage == 1)
                            {
                                JumpToPage2 = true;
                                m_ControlPage.JumpToPageNoSet(ipage + 1);
                            }
                            else if (ipage == 2)
                            {
                                if (JumpToPage2 == true) break;
                                JumpToPage3 = true;
                                m_ControlPage.JumpToPageNoSet(ipage + 1);
                            }
                            else if (ipage == 3)
                            {
                                if (JumpToPage2 == true) break;
                                if (JumpToPage3 == true) break;
                                // Book 4 sets no flag of its own since no later book reads one.
                                m_ControlPage.JumpToPageNoSet(ipage + 1);
                            }
                            ShowMSG_LOCK = true;
                            dicStamp[i].transform.FindChild("Sprite (Frame5)").gameObject.SetActive(true);
                            dicStamp[i].transform.FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame1";
                            dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().enabled = true;
                            // This tween starts after a 0.5 s delay, unlike the book-1 path, which
                            // plays at once.
                            dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().delay = 0.5f;
                            dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().Reset();
                            dicStamp[i].transform.FindChild("Sprite (Frame5)").GetComponent<TweenScale>().Play(true);
                            aniFlag = true;
                            PageCompleteDelay[ipage] = true;
                            continue;
                        }
                    }
                }
                // Reached by unearned stamps and by new stamps on a book that lost the jump;
                // Frame5 is hidden so they show as blank.
                dicStamp[i].transform.FindChild("Sprite (Frame1)").GetComponent<UISprite>().spriteName = "Frame1";
                dicStamp[i].transform.FindChild("Sprite (Frame5)").gameObject.SetActive(false);
            }
            
            
        }
        // Asks the grid to lay out the stamps again, which new instances need since they were all
        // placed at the origin.
        gbPage.transform.FindChild("Stamp_Panel").FindChild("Stamp_Grid").GetComponent<UIGrid>().repositionNow = true;

        // With no pending animation the TodayComplete sprite follows PageComplete now; otherwise
        // the coroutine sets it after the reveal.
        if (!PageCompleteDelay[ipage])
        {
            switch (ipage)
            {
                case 0:
                    go_TodayComplete1.SetActive(PageComplete[ipage]);
                    break;
                case 1:
                    go_TodayComplete2.SetActive(PageComplete[ipage]);
                    break;
                case 2:
                    go_TodayComplete3.SetActive(PageComplete[ipage]);
                    break;
                case 3:
                    go_TodayComplete4.SetActive(PageComplete[ipage]);
                    break;
                default:
                    break;
            }
        }

        Debug.Log("(int)dicTokenData[m_poAttandanceCSV.GetEventID()[ipage]].TokenNum  : " + (int)dicTokenData[m_poAttandanceCSV.GetEventID()[ipage]].TokenNum);
        Debug.Log("m_poAttandanceCSV.GetStampsNum()[ipage] : " + m_poAttandanceCSV.GetStampsNum()[ipage]);

        // Reaching the CSV stamp count switches the book to its all-complete look even if Progress
        // is below the goal; the label is forced to goal / goal.
        if (dicTokenData[m_poAttandanceCSV.GetEventID()[ipage]].TokenNum >= m_poAttandanceCSV.GetStampsNum()[ipage])
        {
            switch (ipage)
            {
                case 0:
                    gbPage.transform.FindChild("Progress").GetComponent<UILabel>().text = m_poAttandanceCSV.GetAttandanceProgress()[ipage].ToString() + " / " + m_poAttandanceCSV.GetAttandanceProgress()[ipage].ToString();
                    go_TodayComplete1.SetActive(true);
                    go_TodayCompleteBG1.SetActive(true);
                    go_TodayComplete1.GetComponent<UISprite>().spriteName = "AllComplete";
                    go_TodayComplete1.transform.localScale = new Vector3(525, 377, 1);
                    go_TodayComplete1.transform.localPosition = new Vector3(0, 90, -100);
                    go_TodayComplete1.GetComponent<TweenScale>().from = new Vector3(700, 500, 1);
                    go_TodayComplete1.GetComponent<TweenScale>().to = new Vector3(525, 377, 1);
                    break;
                case 1:
                    gbPage.transform.FindChild("Progress").GetComponent<UILabel>().text = m_poAttandanceCSV.GetAttandanceProgress()[ipage].ToString() + " / " + m_poAttandanceCSV.GetAttandanceProgress()[ipage].ToString();
                    go_TodayComplete2.SetActive(true);
                    go_TodayCompleteBG2.SetActive(true);
                    go_TodayComplete2.GetComponent<UISprite>().spriteName = "AllComplete";
                    go_TodayComplete2.transform.localScale = new Vector3(525, 377, 1);
                    go_TodayComplete2.transform.localPosition = new Vector3(0, 90, -100);
                    go_TodayComplete2.GetComponent<TweenScale>().from = new Vector3(700, 500, 1);
                    go_TodayComplete2.GetComponent<TweenScale>().to = new Vector3(525, 377, 1);
                    break;
                case 2:
                    gbPage.transform.FindChild("Progress").GetComponent<UILabel>().text = m_poAttandanceCSV.GetAttandanceProgress()[ipage].ToString() + " / " + m_poAttandanceCSV.GetAttandanceProgress()[ipage].ToString();
                    go_TodayComplete3.SetActive(true);
                    go_TodayCompleteBG3.SetActive(true);
                    go_TodayComplete3.GetComponent<UISprite>().spriteName = "AllComplete";
                    go_TodayComplete3.transform.localScale = new Vector3(525, 377, 1);
                    go_TodayComplete3.transform.localPosition = new Vector3(0, 90, -100);
                    go_TodayComplete3.GetComponent<TweenScale>().from = new Vector3(700, 500, 1);
                    go_TodayComplete3.GetComponent<TweenScale>().to = new Vector3(525, 377, 1);
                    break;
                case 3:
                    gbPage.transform.FindChild("Progress").GetComponent<UILabel>().text = m_poAttandanceCSV.GetAttandanceProgress()[ipage].ToString() + " / " + m_poAttandanceCSV.GetAttandanceProgress()[ipage].ToString();
                    go_TodayComplete4.SetActive(true);
                    go_TodayCompleteBG4.SetActive(true);
                    go_TodayComplete4.GetComponent<UISprite>().spriteName = "AllComplete";
                    go_TodayComplete4.transform.localScale = new Vector3(525, 377, 1);
                    go_TodayComplete4.transform.localPosition = new Vector3(0, 90, -100);
                    go_TodayComplete4.GetComponent<TweenScale>().from = new Vector3(700, 500, 1);
                    go_TodayComplete4.GetComponent<TweenScale>().to = new Vector3(525, 377, 1);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Maps the one-based Page to zero-based index and the book's own objects and flag; values
    /// outside 1 to 4 do nothing. Once a book has started an animation, every later call for that
    /// book returns without redrawing.
    /// </summary>
    public void SetAttandanceUI(int Page, bool FirstInAtt)
    {
        switch (Page)
        {
            case 1:
                if (aniFlag1 == true)
                    return;
                SetAttendancePage(go_Page1, goPage1Stamp, go_Stamp_Grid1, 0, ref aniFlag1, FirstInAtt);
                break;
            case 2:
                if (aniFlag2 == true)
                    return;
                SetAttendancePage(go_Page2, goPage2Stamp, go_Stamp_Grid2, 1, ref aniFlag2, FirstInAtt);
                break;
            case 3:
                if (aniFlag3 == true)
                    return;
                SetAttendancePage(go_Page3, goPage3Stamp, go_Stamp_Grid3, 2, ref aniFlag3, FirstInAtt);
                break;
            case 4:
                if (aniFlag4 == true)
                    return;
                SetAttendancePage(go_Page4, goPage4Stamp, go_Stamp_Grid4, 3, ref aniFlag4, FirstInAtt);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Picks an icon name from item-ID ranges, checked in order with inclusive bounds; e.g.
    /// 27071005 gives FeedIcon_High, 27070500 gives FishIcon, and an ID in none of the ranges gives
    /// GiftIcon.
    /// </summary>
    public string GetGiftIconString(int iItemId)
    {
        if (iItemId >= 27071001 && iItemId <= 27071003)
        {
            return "FeedIcon_normal";
        }
        else if (iItemId >= 27071004 && iItemId <= 27071006)
        {
            return "FeedIcon_High";
        }
        else if (iItemId >= 27071007 && iItemId <= 27071009)
        {
            return "FeedIcon_Top";
        }
        else if (iItemId >= 27070001 && iItemId <= 27071000)
        {
            return "FishIcon";
        }
        else if ( iItemId >= 27010002 && iItemId <= 27011000 )
        {
        	return "ShellMoney";
        }
        

        return "GiftIcon";
    }

    /// <summary>
    /// Sets a stamp's reward icon from the reward type in the client reward data; eFeed and eFish
    /// hand the item ID to their image loaders, which must be on the target. Any other type leaves
    /// the sprite unchanged.
    /// </summary>
    public void SetStampImg(uint uiEventID, byte ucTokenNum, Transform tfmTargetStamp)
    {
        tagBookClientRewardData tBookClientRewardData = RewardMgr.GetClientRewardData(uiEventID, ucTokenNum);

        switch ((ENUM_REWARD_TYPE)tBookClientRewardData.ucRewardType)
        {
            case ENUM_REWARD_TYPE.eFeed:
                tfmTargetStamp.GetComponent<FeedImgLoader>().SetFodderIconImg(tBookClientRewardData.uiItemID);
                break;
            case ENUM_REWARD_TYPE.eFish:
                tfmTargetStamp.GetComponent<FryImgLoader>().SetFryImg(tBookClientRewardData.uiItemID);
                break;
            case ENUM_REWARD_TYPE.eShellMoney:
                tfmTargetStamp.GetComponent<UISprite>().spriteName = "ShellMoney";
                break;
            case ENUM_REWARD_TYPE.ePCItem:
                tfmTargetStamp.GetComponent<UISprite>().spriteName = "GiftIcon";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns iTokenNum when the CSV stamp table has an entry for this event and token, else 0;
    /// callers pass one-based tokens, so 0 never collides with a real match.
    /// </summary>
    int FindTokenNum(uint uiEventID, int iTokenNum)
    {
        foreach (KeyValuePair<uint, tagStampInfo> DicInfo in m_poAttandanceCSV.GetStampInfo())
        {
            if (uiEventID == DicInfo.Value.uiEventID && iTokenNum == DicInfo.Value.iTokenNum)
            {
                return iTokenNum;
            }
        }
        return 0;
    }

    /// <summary>
    /// Per-frame check for Escape; ResetInputAxes clears the input state so the same key release is
    /// not seen again in this frame.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && ShowMSGBox)
        {
            Input.ResetInputAxes();
            ShowMSGBox = false;
            CMsgBoxUI.CreateMessageBox(StringMgr.GetString(ENUM_STRING.SURE_TO_GO_TO_MAINPAGE), MessageBoxType.eCrossCheck, SureLeave, IdontwanaLeave);
        }

    }

    /// <summary>
    /// Confirm button of the Escape box; the box is never re-armed here since the scene is being
    /// left.
    /// </summary>
    public void SureLeave(CMsgBoxData Data)
    {
        SceneMgr.SwitchScene(ENUM_SCENE.Home);
    }

    /// <summary>
    /// Cancel button of the Escape box; re-arms ShowMSGBox so Escape works again.
    /// </summary>
    public void IdontwanaLeave(CMsgBoxData Data)
    {
        ShowMSGBox = true;
    }

    /// <summary>
    /// Drops the scene references and empties the lookup tables; Clear removes only the entries, so
    /// the stamp objects themselves stay in the hierarchy until it is destroyed. Because
    /// dicTokenData is the dictionary given to SetTokenData, its owner sees it emptied too.
    /// </summary>
    void OnDestroy()
    {
        goSprite_PageCircle1 = null;
        goSprite_PageCircle2 = null;
        goSprite_PageCircle3 = null;
        goSprite_PageCircle4 = null;
        go_Page1 = null;
        go_Page2 = null;
        go_Page3 = null;
        go_Page4 = null;
        go_Stamp_Grid1 = null;
        go_Stamp_Grid2 = null;
        go_Stamp_Grid3 = null;
        go_Stamp_Grid4 = null;
        go_TodayComplete1 = null;
        go_TodayComplete2 = null;
        go_TodayComplete3 = null;
        go_TodayComplete4 = null;
        go_TodayCompleteBG1 = null;
        go_TodayCompleteBG2 = null;
        go_TodayCompleteBG3 = null;
        go_TodayCompleteBG4 = null;
        m_ControlPage = null;
        m_poAttandanceCSV = null;
        goPage1Stamp.Clear();
        goPage2Stamp.Clear();
        goPage3Stamp.Clear();
        goPage4Stamp.Clear();
        dicTokenData.Clear();
    }
}
