/*
 * Runs one play session of a rhythm tapping game. It loads a song bundle (audio plus chart text)
 * and a background atlas, waits until both have arrived, then starts the music with a lead-in and
 * a "Ready, 3, 2, 1" countdown. Each frame, Update compares the playback clock with the chart
 * timings to spawn tap targets at positions from path tables and hold targets on drag routes,
 * while the combo count swaps background sprites. Public scoring methods add to counters, which go
 * to SelectMusicMgr when the song ends, and the game then returns to song select. Init (run by the
 * Instance getter) starts both loads, and their callbacks fill the chart data that Update reads.
 */
using UnityEngine;
using DataTable;
using static Libs;
using System.Collections.Generic;
using static MD;

/// <summary>
/// Lives on a GameObject; the Instance getter creates one on demand, and Unity then drives Start,
/// Update and the application pause and focus messages.
/// </summary>
public class DianDianMgr : MonoBehaviour {

    private string CWFilePath;
    private string MusicPath;
    /// <summary>
    /// Chart offset in milliseconds, read from the chart in OnDownloadFinish and subtracted from
    /// every chart timing before comparison with the playback clock.
    /// </summary>
    private int offset;
    /// <summary>
    /// Length of one beat in seconds, 60 / BPM; at 120 BPM this is 0.5. It sets the tween durations
    /// and, times 1000 * 1.5, the spawn lead in milliseconds.
    /// </summary>
    public float fPointComeoutTime;
    public float BPM;

    /// <summary>
    /// Handles returned by AudioMgr.AndroidLoadSound in Init, one per loaded effect clip.
    /// </summary>
    public int HitSoundID;
    public int PressSoundID;

    /// <summary>
    /// Bit flags for the two loads: 1 once the song bundle is processed, 2 once the atlas is
    /// applied; 3 means both are done.
    /// </summary>
    private byte m_yBundleDownloadStep;
    private static DianDianMgr _Instance;
    /// <summary>
    /// Chart indices of the first and last entries of the hold run being spawned, set by
    /// DrawPressPoint and DrawRoute.
    /// </summary>
    private uint uiDragStartPoint;
    private uint uiDragEndPoint;

    public static DianDianMgr Instance
    {
        // On first access this creates a new GameObject, adds the component and calls Init at
        // once, so the loads start before Unity calls Start on the new component.
        get
        {
            if( _Instance == null )
            {
                GameObject go = new GameObject("DianDianMgr123");
                Debug.Log("DianDianMgr123*****************");
                _Instance = go.AddComponent<DianDianMgr>();
                _Instance.Init();
            }

            return _Instance;
        }

    }

    /// <summary>
    /// Set by playgame when the first target lies far enough ahead that no seek is needed; Update
    /// then plays the ready animation once readyShowTime has counted down to zero.
    /// </summary>
    public bool readyAniFlag = false;
    /// <summary>
    /// Remaining wait, in seconds, before the ready animation; Update lowers it by frame time and
    /// clamps it at zero.
    /// </summary>
    private float readyShowTime = 0f;

    private DianDianCsv m_poDianDainCsv;
    private PointInCsv m_poPointInCsv;
    /// <summary>
    /// Chart for the chosen difficulty. Update and the spawn helpers read it with keys 0 to Count -
    /// 1 in order, so uiCurrentPoint doubles as its key.
    /// </summary>
    private Dictionary<uint, PointData> Newbiepoint;
    /// <summary>
    /// Key of the next chart entry to spawn; it only moves forward during a play.
    /// </summary>
    private uint uiCurrentPoint;
    /// <summary>
    /// Rolling spawn counters; taken modulo the pool size (10 for taps, 5 for holds and balls) they
    /// choose which slot to reuse, so the oldest slot is overwritten first.
    /// </summary>
    private uint uiCurrentPointOnScreen;
    private uint uiCurrentBallOnScreen;
    private uint uiCurrentPressPointOnScreen;
    /// <summary>
    /// Slot pools keyed 0 to 9 for tap targets and 0 to 4 for hold targets, filled with off-screen
    /// objects by playgame; m_BallOnScreen is filled by DrawRoute.
    /// </summary>
    private Dictionary<int, CPoint> m_PointOnScreen;
    private Dictionary<int, RouteBall> m_BallOnScreen;
    private Dictionary<int, PressPoint> m_PressOnScreen;
    /// <summary>
    /// One list per start area; each entry is a candidate path whose SectionPoints give a screen
    /// position for every slot 0 to 15 of a 16-entry section.
    /// </summary>
    private List<PointInData> m_poSecttion1Path;
    private List<PointInData> m_poSecttion2Path;
    private List<PointInData> m_poSecttion3Path;
    private List<PointInData> m_poSecttion4Path;
    private List<PointInData> m_poSecttion5Path;
    private List<PointInData> m_poSecttion6Path;

    /// <summary>
    /// Drag route tables per area group; DrawPressPoint and DrawRoute pick one route at random from
    /// a group.
    /// </summary>
    private List<DragRouteData> m_poDragRoute1Data ;
    private List<DragRouteData> m_poDragRoute2Data;
    private List<DragRouteData> m_poDragRoute3Data;
    private List<DragRouteData> m_poDragRoute4Data;
    private List<DragRouteData> m_poDragRoute5Data;
    private List<DragRouteData> m_poDragRoute6Data;

    /// <summary>
    /// Area, 1 to 6 in the switches, that selects which section path list the next tap targets use.
    /// </summary>
    private byte PointStartArea;
    /// <summary>
    /// Index of the chosen path within the current area's list; it is stored after the per-area
    /// modulo, so the next section's re-roll compares against that value.
    /// </summary>
    private int RandomPath;
    private int DragPath = 1;

    public bool paused = false;
    private bool StartGame = false;
    /// <summary>
    /// 1-based position of the next target within its section, passed to each target through
    /// SetNumInCurrentSection.
    /// </summary>
    private byte NumInCurrentSection;

    public GameObject Ready;
    public GameObject Ready_123;
    public GameObject Ready_BG;
    public GameObject PauseUI;
    /// <summary>
    /// Count shown next by ReadyCount; playgame and Start set it to 3, and each tween finish lowers
    /// it until the countdown ends.
    /// </summary>
    private byte ReadyCountDown = 4;

    public GameObject ComboObj;
    public UILabel Combo;
    public ComboAnimation ComboAni;
    /// <summary>
    /// Public combo counter; Update switches background stages at 20, 40 and 60, and PlayPass shows
    /// a transition at exactly those values.
    /// </summary>
    public int combo_num = 0;

    AudioClip clip;
    /// <summary>
    /// Label showing remaining song time as mm:ss; min and sec hold the two parts as bytes.
    /// </summary>
    UILabel SongTime;
    float SongLength;
    byte min;
    byte sec;

    /// <summary>
    /// Running score, raised by SetRecord and reported with the judgement counts when the song
    /// ends.
    /// </summary>
    int iRecord;
    GameObject goLabel_Record;

    GameObject goSprite_BGLight1;
    GameObject goSprite_BGLight2;
    GameObject goSprite_BG1;
    GameObject goSprite_BG2;
    GameObject goSprite_BotLight;
    GameObject goSprite_PassScene;
    GameObject goSprite_Shine1;
    GameObject goSprite_Shine2;

    public bool bStartPlay = false;

    int iPerfectNum;
    int iGreatNum;
    int iCoolNum;
    int iBadNum;
    int iMissNum;
    int iMaxCombo;
    /// <summary>
    /// SectionNum is chart index / 16 for the entry being spawned; LastSectionNum is the last
    /// section that triggered a new start area.
    /// </summary>
    int SectionNum = 0;
    int LastSectionNum = 0;

    /// <summary>
    /// Lead-in in seconds; playgame leaves it negative when the music must be sought ahead, and
    /// Update counts it back up to zero.
    /// </summary>
    float HeadTime = 0;

    GameObject Setting;

    /// <summary>
    /// Starts the song bundle load and the atlas load. SetDownloadFinish waits for both callbacks,
    /// whichever order they come in, and only then calls playgame.
    /// </summary>
    public void Init()
    {
        m_yBundleDownloadStep = 0;

        // "D3" pads the selected song ID to three digits, so ID 7 requests "Music_007".
        string sPath = "Music_" + SelectMusicMgr.ID.ToString("D3");
        UIMgr.SetLoadingProgress( 0.0f );

        CResourceMgr.Instance.LoadAsset(sPath, OnDownloadFinish);

        UIMgr.SetLoadingProgress( 0.5f );

        CResourceMgr.Instance.LoadAsset("DianDainBGAtlas", OnAtlasDownloadFinish );

        // Both hit effect clips are registered with AudioMgr here, and the returned handles are
        // kept in the public ID fields.
        PressSoundID = AudioMgr.Instance.AndroidLoadSound(Resources.Load("Music/PressSound") as AudioClip);
        HitSoundID = AudioMgr.Instance.AndroidLoadSound(Resources.Load("Music/hitsound") as AudioClip);
    }

    private void Empty(ResourcePack res)
    {

    }

    /// <summary>
    /// Takes the "Music" clip and "Cw" chart text from the bundle, parses the chart and path
    /// tables, picks the chart for the selected difficulty, caches scene objects, sets beat-length
    /// tween durations and shows the song length, then marks bit 1 as done.
    /// </summary>
    private void OnDownloadFinish( ResourcePack res )
    {
        clip = res.GetAudio("Music");
        string sTxt = res.GetText("Cw");

        
        LoadCsv(sTxt);
        offset = m_poDianDainCsv.GetOffset();
        m_PointOnScreen = new Dictionary<int, CPoint>();
        m_BallOnScreen = new Dictionary<int, RouteBall>();
        m_PressOnScreen = new Dictionary<int, PressPoint>();

        Newbiepoint = new Dictionary<uint, PointData>();
        // EASY uses the chart's middle data and HARD its high data; NONE logs an error and keeps
        // the empty dictionary created above, and any other level also keeps it.
        switch (SelectMusicMgr.Level)
        {
            case ENUM_LEVEL.EASY:
                Newbiepoint = m_poDianDainCsv.GetMiddlePointData();
                break;
            case ENUM_LEVEL.HARD:
                Newbiepoint = m_poDianDainCsv.GetHighPointData();
                break;
            case ENUM_LEVEL.NONE:
                Debug.LogError("Load empty level !!");
                break;
        }

        m_poSecttion1Path = new List<PointInData>();
        m_poSecttion1Path = m_poPointInCsv.GetSection1PathData();
        m_poSecttion2Path = new List<PointInData>();
        m_poSecttion2Path = m_poPointInCsv.GetSection2PathData();
        m_poSecttion3Path = new List<PointInData>();
        m_poSecttion3Path = m_poPointInCsv.GetSection3PathData();
        m_poSecttion4Path = new List<PointInData>();
        m_poSecttion4Path = m_poPointInCsv.GetSection4PathData();
        m_poDragRoute1Data = new List<DragRouteData>();
        m_poDragRoute1Data = m_poPointInCsv.GetListDragRoute1Data();
        m_poDragRoute2Data = new List<DragRouteData>();
        m_poDragRoute2Data = m_poPointInCsv.GetListDragRoute2Data();
        m_poDragRoute3Data = new List<DragRouteData>();
        m_poDragRoute3Data = m_poPointInCsv.GetListDragRoute3Data();
        m_poDragRoute4Data = new List<DragRouteData>();
        m_poDragRoute4Data = m_poPointInCsv.GetListDragRoute4Data();

        goSprite_BGLight1 = GameObject.Find("BGLight1");
        goSprite_BGLight2 = GameObject.Find("BGLight2");
        // Both light sprites stay hidden until Update reaches the third combo stage.
        goSprite_BGLight1.SetActive(false);
        goSprite_BGLight2.SetActive(false);
        goSprite_BG1 = GameObject.Find("BG1");
        goSprite_BG2 = GameObject.Find("BG2");
        goSprite_BotLight = GameObject.Find("BotLight");

        goSprite_PassScene = GameObject.Find("PassScene");
        goSprite_PassScene.transform.localPosition = new Vector3(0, 0, 0);
        goSprite_PassScene.GetComponent<UISprite>().pivot = UIWidget.Pivot.Center;
        // ClosePass runs when the transition's scale tween finishes, so the sprite hides itself
        // after each transition plays.
        goSprite_PassScene.GetComponent<TweenScale>().onFinished += ClosePass;
        goSprite_PassScene.SetActive(false);

        goSprite_Shine1 = GameObject.Find("Shine1");
        goSprite_Shine2 = GameObject.Find("Shine2");

        BPM = m_poDianDainCsv.GetBPM();
        // 60 seconds divided by beats per minute gives seconds per beat; at 150 BPM, 60 / 150 =
        // 0.4 s.
        fPointComeoutTime = 60f / (m_poDianDainCsv.GetBPM());
        // These alpha and scale tweens last one beat, so their pulses follow the song's tempo.
        goSprite_BG2.GetComponent<TweenAlpha>().duration = fPointComeoutTime;
        goSprite_BG2.SetActive(false);
        goSprite_BotLight.GetComponent<TweenAlpha>().duration = fPointComeoutTime;
        goSprite_Shine1.GetComponent<TweenAlpha>().duration = fPointComeoutTime;
        goSprite_Shine2.GetComponent<TweenAlpha>().duration = fPointComeoutTime;

        Ready_BG = GameObject.Find("ReadyBG");
        Ready_BG.SetActive(false);
        Ready = GameObject.Find("Ready");
        Ready.GetComponent<TweenScale>().duration = fPointComeoutTime;
        Ready_123 = GameObject.Find("Ready_123");
        Ready_123.GetComponent<TweenScale>().duration = fPointComeoutTime;
        Ready_123.GetComponent<TweenAlpha>().duration = fPointComeoutTime;
        Ready.SetActive(false);
        Ready_123.SetActive(false);

        SongLength = clip.length;
        // The byte casts truncate: a 185.4 s clip gives 185.4 % 60 = 5.4, so 5, and 185.4 / 60 =
        // 3.09, so 3, shown as "03:05".
        sec = (byte)(SongLength % 60);
        min = (byte)(SongLength / 60);
        SongTime = GameObject.Find("Time").GetComponent<UILabel>();
        SongTime.text = min.ToString("D2") + ":" + sec.ToString("D2");

        SetDownloadFinish(1);
    }

    /// <summary>
    /// Applies the loaded atlases to the background and pause/ready sprites, then marks bit 2. BG1
    /// and BG2 are looked up here when still null, because this callback can run before
    /// OnDownloadFinish has cached them.
    /// </summary>
    private void OnAtlasDownloadFinish(ResourcePack res)
    {
        UIAtlas atlas = res.GetAtlas("Atlas_DianDianBG0517");
        if (goSprite_BG1 == null)
        {
            goSprite_BG1 = GameObject.Find("BG1");
        }
        goSprite_BG1.GetComponent<UISprite>().atlas = atlas;

        if (goSprite_BG2 == null)
        {
            goSprite_BG2 = GameObject.Find("BG2");
        }
        goSprite_BG2.GetComponent<UISprite>().atlas = atlas;

        atlas = res.GetAtlas("DianDian_PauseBG");
        Transform Panel = transform.FindChild("camera/Anchor/Panel");
        // Start caches PauseUI; before that, the window is found by path under this object's
        // panel.
        Transform PauseWindow = ( PauseUI == null ) ? Panel.FindChild("PauseUI") : PauseUI.transform;

        PauseWindow.FindChild("BackToSelectBtn/Background").GetComponent<UISprite>().atlas = atlas;
        PauseWindow.FindChild("ContinuBtn/Background").GetComponent<UISprite>().atlas = atlas;
        PauseWindow.FindChild("RestartBtn/Background").GetComponent<UISprite>().atlas = atlas;
        PauseWindow.FindChild("Sprite (PauseScreen-BG(leftright768))").GetComponent<UISprite>().atlas = atlas;
        PauseWindow.FindChild("Sprite (PauseScreen-MiddleFrame)").GetComponent<UISprite>().atlas = atlas;
        PauseWindow.FindChild("Sprite (PauseScreen-Title)").GetComponent<UISprite>().atlas = atlas;

        // The ready countdown sprites share the pause atlas and sit beside the pause window under
        // the same parent.
        Transform ReadyUI = PauseWindow.parent.FindChild("ReadyUI");
        ReadyUI.FindChild("ReadyBG").GetComponent<UISprite>().atlas = atlas;
        ReadyUI.FindChild("Ready_123").GetComponent<UISprite>().atlas = atlas;
        ReadyUI.FindChild("Ready").GetComponent<UISprite>().atlas = atlas;

        SetDownloadFinish(2);
    }

    /// <summary>
    /// ORs the token into the flags: 1 and then 2 (in either order) give 3, which hides the loading
    /// page and starts play. A repeated token leaves the flags as they were.
    /// </summary>
    private void SetDownloadFinish(byte yToken)
    {
        m_yBundleDownloadStep |= yToken;

        if (m_yBundleDownloadStep == 3)
        {
            UIMgr.SetLoadingProgress(1.0f);
            UIMgr.HideLoadingPage();

            playgame();
        }
    }

    /// <summary>
    /// Tween finish handler; it only hides the transition sprite.
    /// </summary>
    private void ClosePass( UITweener tween )
    {
        goSprite_PassScene.SetActive(false);
    }

    /// <summary>
    /// Only the exact counts 20, 40 and 60 show a transition, with a sprite named for the stage
    /// being entered; any other count does nothing.
    /// </summary>
    public void PlayPass()
    {
        if (combo_num == 20)
        {
            goSprite_PassScene.SetActive(true);
            goSprite_PassScene.GetComponent<UISprite>().spriteName = "PassScene1to2";
            // Reset before Play restarts the scale tween from its start, so a transition that is
            // still running begins again.
            goSprite_PassScene.GetComponent<TweenScale>().Reset();
            goSprite_PassScene.GetComponent<TweenScale>().Play(true);
        }
        if (combo_num == 40)
        {
            goSprite_PassScene.SetActive(true);
            goSprite_PassScene.GetComponent<UISprite>().spriteName = "PassScene2to3";
            goSprite_PassScene.GetComponent<TweenScale>().Reset();
            goSprite_PassScene.GetComponent<TweenScale>().Play(true);
        }
        if (combo_num == 60)
        {
            goSprite_PassScene.SetActive(true);
            goSprite_PassScene.GetComponent<UISprite>().spriteName = "PassScene3to4";
            goSprite_PassScene.GetComponent<TweenScale>().Reset();
            goSprite_PassScene.GetComponent<TweenScale>().Play(true);
        }
        
    }

    /// <summary>
    /// Resets spawn state and caches the combo, pause, score and settings objects. playgame reads
    /// Setting and goLabel_Record from here, so both loads must finish after Start has run.
    /// </summary>
    void Start()
    {
        Libs.AudioMgr.ResetAllAudio();
        uiCurrentPoint = 0;
        uiCurrentPointOnScreen = 0;
        uiCurrentBallOnScreen = 0;
        uiCurrentPressPointOnScreen = 0;
        StartGame = false;
        PointStartArea = 1;
        NumInCurrentSection = 1;
        ReadyCountDown = 3;

        // Combo and ComboObj come from the same scene object; its label, animation and visibility
        // are handled through these fields.
        Combo = GameObject.Find("Combo").GetComponent<UILabel>();
        ComboObj = GameObject.Find("Combo");
        ComboAni = ComboObj.GetComponent<ComboAnimation>();
        ComboObj.SetActive(false);
        combo_num = 0;

        PauseUI = GameObject.Find("PauseUI");
        PauseUI.SetActive(false);
        goLabel_Record = GameObject.Find("Label_Record");
        goLabel_Record.GetComponent<UILabel>().text = "0";

        paused = false;

        Setting = GameObject.Find("Setting");
    }

    /// <summary>
    /// Per-frame order: pause and end-of-song checks with combo visuals and the timer, the
    /// one-frame reset requested by playgame, lead-in and ready countdowns, and then at most one
    /// chart spawn.
    /// </summary>
    void Update()
    {
        // While paused, the background track is paused again on every frame.
        if (paused == true)
        {
            Libs.AudioMgr.SetPause(eAudioType.eAT_BGSource);
        }

        if (bStartPlay == true)
        {
            // A pause stops play-mode logic and shows the pause window; ReadyCount is what sets
            // bStartPlay back to true.
            if (paused == true)
            {
                Libs.AudioMgr.SetPause(eAudioType.eAT_BGSource);
                PauseUI.SetActive(true);
                bStartPlay = false;
            }
            // The song is taken as ended when the background source has stopped, its position is 0
            // and no lead-in is pending; scores are reported and the game returns to song select.
            if (bStartPlay == true && AudioMgr.Instance.GetIsPlaying(eAudioType.eAT_BGSource) == false && AudioMgr.Instance.GetNowPlayTime(eAudioType.eAT_BGSource) == 0 && HeadTime == 0)
            {
                bStartPlay = false;
                SelectMusicMgr.CC_SetSongScore(iRecord, iPerfectNum, iGreatNum, iCoolNum, iBadNum, iMissNum, iMaxCombo, TotalPointNum);
                SceneMgr.SwitchScene(ENUM_SCENE.SelectSong);
            }

            // The highest combo reached is kept here, since combo_num itself can drop back.
            if (combo_num > iMaxCombo)
            {
                iMaxCombo = combo_num;
            }
            // Four stages chosen by combo: below 20, 20 to 39, 40 to 59, and 60 or more. They are
            // reapplied on every frame, so scene changes made elsewhere are overwritten.
            if (combo_num < 20)
            {
                goSprite_BGLight1.SetActive(false);
                goSprite_BGLight2.SetActive(false);
                goSprite_BG1.GetComponent<UISprite>().spriteName = "Level1";
                goSprite_BG2.SetActive(false);
                goSprite_BotLight.GetComponent<UISprite>().spriteName = "BotLight1+2";
                goSprite_Shine1.SetActive(true);
                goSprite_Shine2.SetActive(true);
                // Stage 1 pulses the shines between 0.25 and their other tween end; later stages
                // raise this to 0.5 and 0.8, and stage 4 hides them.
                goSprite_Shine1.GetComponent<TweenAlpha>().from = 0.25f;
                goSprite_Shine2.GetComponent<TweenAlpha>().to = 0.25f;
            }
            else if (combo_num < 40)
            {
                goSprite_BGLight1.SetActive(false);
                goSprite_BGLight2.SetActive(false);
                goSprite_BG1.GetComponent<UISprite>().spriteName = "Level2-1";
                goSprite_BG2.SetActive(true);
                goSprite_BG2.GetComponent<UISprite>().spriteName = "Level2-2";
                goSprite_BotLight.GetComponent<UISprite>().spriteName = "BotLight1+2";
                goSprite_Shine1.GetComponent<TweenAlpha>().from = 0.5f;
                goSprite_Shine2.GetComponent<TweenAlpha>().to = 0.5f;
            }
            else if (combo_num < 60)
            {
                goSprite_BGLight1.SetActive(true);
                goSprite_BGLight2.SetActive(true);
                goSprite_BGLight1.GetComponent<UISprite>().spriteName = "Level3-3";
                goSprite_BGLight2.GetComponent<UISprite>().spriteName = "Level3-3";
                goSprite_BG1.GetComponent<UISprite>().spriteName = "Level3-1";
                goSprite_BG2.GetComponent<UISprite>().spriteName = "Level3-2";
                goSprite_BotLight.GetComponent<UISprite>().spriteName = "BotLight3";
                goSprite_Shine1.GetComponent<TweenAlpha>().from = 0.8f;
                goSprite_Shine2.GetComponent<TweenAlpha>().to = 0.8f;
            }
            else
            {
                goSprite_BGLight1.GetComponent<UISprite>().spriteName = "Level4-3";
                goSprite_BGLight2.GetComponent<UISprite>().spriteName = "Level4-3";
                goSprite_BG1.GetComponent<UISprite>().spriteName = "Level4-1";
                goSprite_BG2.GetComponent<UISprite>().spriteName = "Level4-2";
                goSprite_BotLight.GetComponent<UISprite>().spriteName = "BotLight3";
                //Shine
                goSprite_Shine1.SetActive(false);
                goSprite_Shine2.SetActive(false);
            }
            

            // Remaining time is clip length minus playback position; 185.4 - 60 = 125.4 s gives 2
            // minutes and 5 seconds, "02:05".
            sec = (byte)((SongLength - Libs.AudioMgr.GetNowPlayTime(eAudioType.eAT_BGSource)) % 60);
            min = (byte)((SongLength - Libs.AudioMgr.GetNowPlayTime(eAudioType.eAT_BGSource)) / 60);
            SongTime.text = min.ToString("D2") + ":" + sec.ToString("D2");

            // bStartPlay may have been cleared earlier in this same frame by a pause or the song
            // ending, and then the timer reads zero.
            if (bStartPlay == false)
            {
                SongTime.text = "00:00";
            }
        }

        // playgame requests this reset through StartGame, so the counters are cleared on the next
        // Update rather than inside the load callback.
        if (StartGame)
        {
            uiCurrentPointOnScreen = 0;
            uiCurrentBallOnScreen = 0;
            uiCurrentPressPointOnScreen = 0;
            NumInCurrentSection = 1;
            uiCurrentPoint = 0;

            // Play-mode logic turns on here, even while the countdown is still running.
            bStartPlay = true;
            iRecord = 0;
            combo_num = 0;
            iMaxCombo = 0;
            iPerfectNum = 0;
            iGreatNum = 0;
            iCoolNum = 0;
            iBadNum = 0;
            iMissNum = 0;
            LastSectionNum = 0;
            SectionNum = 0;
            TotalPointNum = 0;

            StartGame = false;
        }

        // Counts a negative lead-in up by frame time; when it reaches zero, the background source
        // is stopped and JustPlay is called on it, and HeadTime goes back to 0 so it stops
        // shifting the spawn clock.
        if (HeadTime < 0 )
        {
            HeadTime += Time.deltaTime;
            if (  HeadTime >= 0 )
            {
                Libs.AudioMgr.StopAudio(eAudioType.eAT_BGSource);
                Libs.AudioMgr.JustPlay(eAudioType.eAT_BGSource);
                HeadTime = 0;
            }
        }

        // The clamp at exactly 0 lets the equality test in the ready check below match.
        if (readyShowTime > 0f)
        {
            readyShowTime -= Time.deltaTime;
            if (readyShowTime <= 0f)
            {
                readyShowTime = 0f;
            }
        }

        if (bStartPlay == true)
        {
            // The flag is cleared before PlayReady so the animation starts only once; playgame
            // sets the flag only when it did not call PlayReady itself.
            if (ReadyCountDown == 3 && readyShowTime == 0 && readyAniFlag == true)
            {
                readyAniFlag = false;
                PlayReady();
            }

            // A target spawns once its chart time, minus the offset, minus a 1.5-beat travel lead,
            // plus 50 ms, has passed the playback position in ms. HeadTime is 0 or negative here,
            // so it moves the position back during the lead-in. Only one target spawns per frame,
            // because uiCurrentPoint advances by one each time. Past the chart's last entry nothing
            // more spawns.
            if (uiCurrentPoint < Newbiepoint.Count && (Newbiepoint[uiCurrentPoint].timing - offset - fPointComeoutTime * 1000 * 1.5f + 50 < Libs.AudioMgr.GetNowPlayTime(eAudioType.eAT_BGSource) * 1000 + HeadTime * 1000) &&
                bStartPlay == true &&
                 AudioMgr.Instance.GetIsPlaying(eAudioType.eAT_BGSource))
            {
                // Chart indices group into sections of 16: index 37 lies in section 2, at slot 37
                // % 16 = 5.
                SectionNum = Newbiepoint[uiCurrentPoint].index / 16;
                if (Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.SoloHit)
                {
                    //显示单点
                    if (Newbiepoint[uiCurrentPoint].SectionHead == true || LastSectionNum < SectionNum)
                    {
                        // A section head, or the first entry of a later section, restarts
                        // numbering at 1 and moves ColorNow one step around 0 to 3, so 3 goes to
                        // 0.
                        LastSectionNum = SectionNum;
                        NumInCurrentSection = 1;
                        ColorNow++;
                        ColorNow = (byte)(ColorNow % 4);
                        // The next start area comes from where the previous solo target sat; the
                        // chart's first entry has none before it.
                        if (uiCurrentPoint > 0 && Newbiepoint[uiCurrentPoint - 1].pointcode == ePointCodeType.SoloHit)
                        {
                            switch (PointStartArea)
                            {
                                case 1:
                                    // LastPointArea turns the previous target's position into a
                                    // quadrant 1 to 4, or 0 when it lies outside all of them.
                                    PointStartArea = LastPointArea(m_poSecttion1Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint - 1].index % 16]);
                                    break;
                                case 2:
                                    PointStartArea = LastPointArea(m_poSecttion2Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint - 1].index % 16]);
                                    break;
                                case 3:
                                    PointStartArea = LastPointArea(m_poSecttion3Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint - 1].index % 16]);
                                    break;
                                case 4:
                                    PointStartArea = LastPointArea(m_poSecttion4Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint - 1].index % 16]);
                                    break;
                                case 5:
                                    PointStartArea = LastPointArea(m_poSecttion5Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint - 1].index % 16]);
                                    break;
                                case 6:
                                    PointStartArea = LastPointArea(m_poSecttion6Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint - 1].index % 16]);
                                    break;
                            }
                        }

                        // Integer Random.Range excludes its upper bound, so rolls are 1 to 3. The
                        // loop rerolls until the area differs from the previous one, so an area of
                        // 0 is replaced on the first roll.
                        byte BeforeArea = PointStartArea;
                        while (BeforeArea == PointStartArea)
                        {
                            PointStartArea = (byte)UnityEngine.Random.Range(1, 4);
                        }

                        // The path is rerolled until it differs from the last one, with a range
                        // that depends on the area; for area 3, Range(0, 6) gives 0 to 5.
                        int Beforepath = RandomPath;
                        while (Beforepath == RandomPath)
                        {
                            switch (PointStartArea)
                            {
                                case 1:
                                    RandomPath = UnityEngine.Random.Range(0, 5);
                                    break;
                                case 2:
                                    RandomPath = UnityEngine.Random.Range(0, 5);
                                    break;
                                case 3:
                                    RandomPath = UnityEngine.Random.Range(0, 6);
                                    break;
                                case 4:
                                    RandomPath = UnityEngine.Random.Range(0, 4);
                                    break;
                                case 5:
                                    RandomPath = UnityEngine.Random.Range(0, m_poSecttion5Path.Count - 1);
                                    break;
                                case 6:
                                    RandomPath = UnityEngine.Random.Range(0, m_poSecttion6Path.Count - 1);
                                    break;
                            }
                        }

                    }

                    // The slot is uiCurrentPointOnScreen % 10; since playgame fills all ten slots,
                    // the existing object is normally re-initialised at the new position.
                    if (m_PointOnScreen.ContainsKey((int)uiCurrentPointOnScreen % 10))
                    {
                        // In both branches the path index is reduced by a per-area modulus before
                        // indexing, and the reduced value is kept in RandomPath.
                        switch (PointStartArea)
                        {
                            case 1:
                                RandomPath = RandomPath % 6;
                                // The position is the chosen path's point for this entry's slot
                                // within its section, index % 16.
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10].InitPointData(m_poSecttion1Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16]);
                                break;
                            case 2:
                                RandomPath = RandomPath % 6;
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10].InitPointData(m_poSecttion2Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16]);
                                break;
                            case 3:
                                RandomPath = RandomPath % 7;
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10].InitPointData(m_poSecttion3Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16]);
                                break;
                            case 4:
                                RandomPath = RandomPath % 5;
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10].InitPointData(m_poSecttion4Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16]);
                                break;
                            case 5:
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10].InitPointData(m_poSecttion5Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16]);
                                break;
                            case 6:
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10].InitPointData(m_poSecttion6Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16]);
                                break;
                        }
                    }
                    else
                    {
                        // Builds a new tap target when the slot has no object yet.
                        switch (PointStartArea)
                        {
                            case 1:
                                RandomPath = RandomPath % 8;
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10] = CPoint.CreatePoint(m_poSecttion1Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16], false);
                                break;
                            case 2:
                                RandomPath = RandomPath % 3;
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10] = CPoint.CreatePoint(m_poSecttion2Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16], false);
                                break;
                            case 3:
                                RandomPath = RandomPath % 10;
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10] = CPoint.CreatePoint(m_poSecttion3Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16], false);
                                break;
                            case 4:
                                RandomPath = RandomPath % 3;
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10] = CPoint.CreatePoint(m_poSecttion4Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16], false);
                                break;
                            case 5:
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10] = CPoint.CreatePoint(m_poSecttion5Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16], false);
                                break;
                            case 6:
                                m_PointOnScreen[(int)uiCurrentPointOnScreen % 10] = CPoint.CreatePoint(m_poSecttion6Path[RandomPath].SectionPoints[Newbiepoint[uiCurrentPoint].index % 16], false);
                                break;

                        }
                    }
                    // The target gets its order in the section, then both counters advance; the
                    // 11th spawn, counter 10, reuses slot 0.
                    m_PointOnScreen[(int)uiCurrentPointOnScreen % 10].SetNumInCurrentSection(NumInCurrentSection);
                    uiCurrentPointOnScreen++;
                    NumInCurrentSection++;
                }
                else if (Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.PressHit || Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.CotinuousHit)
                {
                    //显示按压型点
                    if (Newbiepoint[uiCurrentPoint].SectionHead == true)
                    {
                        // A hold starting a section resets numbering; unlike tap targets, it does
                        // not change the area, path or color.
                        NumInCurrentSection = 1;
                    }
                    // DrawPressPoint moves uiCurrentPoint to the last entry of the hold run; the
                    // increment below then moves to the entry after it.
                    DrawPressPoint();
                    // The hold slot counter advances even when DrawPressPoint spawned nothing for
                    // a run shorter than 3 entries.
                    uiCurrentPressPointOnScreen++;
                }
                // Moves past the spawned tap target, or past the last entry of the hold run.
                uiCurrentPoint++;
            }
        }

       
    }

    /// <summary>
    /// Color step 0 to 3, moved on at each new section in Update.
    /// </summary>
    public byte ColorNow;
    /// <summary>
    /// Spawns a hold target on a random drag route. It consumes every consecutive chart entry of
    /// the same hold type, and leaves uiCurrentPoint on the last entry of the run.
    /// </summary>
    private void DrawPressPoint()
    {
        // Replaced below by a route chosen at random from one of the drag route groups.
        DragRouteData DraggingRoute = new DragRouteData();
        int RandomPart = UnityEngine.Random.Range(1, 4);
        switch(RandomPart)
        {
            case 1:
                DragPath = UnityEngine.Random.Range(0, m_poDragRoute1Data.Count - 1);
                DraggingRoute = m_poDragRoute1Data[DragPath];
                break;
            case 2:
                DragPath = UnityEngine.Random.Range(0, m_poDragRoute2Data.Count - 1);
                DraggingRoute = m_poDragRoute2Data[DragPath];
                break;
            case 3:
                DragPath = UnityEngine.Random.Range(0, m_poDragRoute3Data.Count - 1);
                DraggingRoute = m_poDragRoute3Data[DragPath];
                break;
            case 4:
                DragPath = UnityEngine.Random.Range(0, m_poDragRoute4Data.Count - 1);
                DraggingRoute = m_poDragRoute4Data[DragPath];
                break;
        }

        // Entries from here up to the end of the run form one hold.
        uiDragStartPoint = uiCurrentPoint;
        if (Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.PressHit)
        {
            // This steps forward while entries keep the same hold type, then steps back one, so
            // uiDragEndPoint is the last entry of the run, which may end the chart.
            do
            {
                uiCurrentPoint++;
            } while(uiCurrentPoint < Newbiepoint.Count && Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.PressHit);
            uiCurrentPoint--;
            uiDragEndPoint = uiCurrentPoint;
        }
        else if (Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.CotinuousHit)
        {
            // Same scan for a continuous-hit run.
            do
            {
                uiCurrentPoint++;
            } while (uiCurrentPoint < Newbiepoint.Count && Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.CotinuousHit);
            uiCurrentPoint--;
            uiDragEndPoint = uiCurrentPoint;
        }

        // A run shorter than 3 entries spawns nothing, yet uiCurrentPoint has already moved past
        // it; start 10 and end 11 give 2 entries, so the method returns.
        if (uiDragEndPoint - uiDragStartPoint + 1 < 3)
        {
            return;
        }
        
        // Slot uiCurrentPressPointOnScreen % 5 is re-initialised, or created if empty, at the
        // route's first point with the run's entry count; start 10 and end 14 give 5.
        if(m_PressOnScreen.ContainsKey((int)uiCurrentPressPointOnScreen % 5))
        {
            m_PressOnScreen[(int)uiCurrentPressPointOnScreen % 5].InitBallData(DraggingRoute.RoutePoints[0], (int)(uiDragEndPoint - uiDragStartPoint) + 1);
        }
        else
        {
            m_PressOnScreen[(int)uiCurrentPressPointOnScreen % 5] = PressPoint.CreatePoint(DraggingRoute.RoutePoints[0], (int)(uiDragEndPoint - uiDragStartPoint) + 1, false);
        }

    }

    /// <summary>
    /// Spawns a hold as a ball on a random drag route and draws the route's marks. The run also
    /// stops at a gap in chart indices or at a section boundary, and the start area afterwards
    /// becomes the route's end area.
    /// </summary>
    private void DrawRoute()
    {
        DragRouteData BezierRoute = new DragRouteData();
        // The group is moved up by one when it matches the current area, and wraps to 1 past 4; a
        // roll of 3 with area 3 becomes 4.
        int RandomPart = UnityEngine.Random.Range(1, 4);
        if (RandomPart == PointStartArea)
        {
            RandomPart++;
        }
        if (RandomPart > 4)
        {
            RandomPart = 1;
        }
        PointStartArea = (byte)RandomPart;
        switch (PointStartArea)
        {
            case 1:
                DragPath = UnityEngine.Random.Range(0, m_poDragRoute1Data.Count - 1);
                BezierRoute = m_poDragRoute1Data[DragPath];
                break;
            case 2:
                DragPath = UnityEngine.Random.Range(0, m_poDragRoute2Data.Count - 1);
                BezierRoute = m_poDragRoute2Data[DragPath];
                break;
            case 3:
                DragPath = UnityEngine.Random.Range(0, m_poDragRoute3Data.Count - 1);
                BezierRoute = m_poDragRoute3Data[DragPath];
                break;
            case 4:
                DragPath = UnityEngine.Random.Range(0, m_poDragRoute4Data.Count - 1);
                BezierRoute = m_poDragRoute4Data[DragPath];
                break;
            case 5:
                DragPath = UnityEngine.Random.Range(0, m_poDragRoute5Data.Count - 1);
                BezierRoute = m_poDragRoute5Data[DragPath];
                break;
            case 6:
                DragPath = UnityEngine.Random.Range(0, m_poDragRoute6Data.Count - 1);
                BezierRoute = m_poDragRoute6Data[DragPath];
                break;
        }

        uiDragStartPoint = uiCurrentPoint;
        // IndexTemp is the index expected next. With indices 32, 33, 34, 36 the run ends at 34
        // because 36 is not 35; an index divisible by 16, such as 48, also ends it, since that
        // starts a new section.
        int IndexTemp = Newbiepoint[uiCurrentPoint].index;
        if (Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.PressHit)
        {
            do
            {
                uiCurrentPoint++;
                IndexTemp++;
            } while (uiCurrentPoint < Newbiepoint.Count && (Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.PressHit) && 
                     (IndexTemp == Newbiepoint[uiCurrentPoint].index) && 
                     (Newbiepoint[uiCurrentPoint].index % 16 != 0));
            uiCurrentPoint--;
            uiDragEndPoint = uiCurrentPoint;
        }
        else if (Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.CotinuousHit)
        {
            do
            {
                uiCurrentPoint++;
                IndexTemp++;
            } while (uiCurrentPoint < Newbiepoint.Count && (Newbiepoint[uiCurrentPoint].pointcode == ePointCodeType.CotinuousHit) && 
                     (IndexTemp == Newbiepoint[uiCurrentPoint].index) && 
                     (Newbiepoint[uiCurrentPoint].index % 16 != 0));
            uiCurrentPoint--;
            uiDragEndPoint = uiCurrentPoint;
        }

        // Same rule as DrawPressPoint: fewer than 3 entries spawn nothing.
        if (uiDragEndPoint - uiDragStartPoint + 1 < 3)
        {
            return;
        }

        // The ball in slot uiCurrentBallOnScreen % 5 gets the whole route and the start and end
        // slots of the run within its section.
        if (m_BallOnScreen.ContainsKey((int)(uiCurrentBallOnScreen % 5)))
        {
            m_BallOnScreen[(int)(uiCurrentBallOnScreen % 5)].InitBallData(BezierRoute.RoutePoints, Newbiepoint[uiDragStartPoint].index % 16, Newbiepoint[uiCurrentPoint].index % 16);
        }
        else
        {
            m_BallOnScreen[(int)(uiCurrentBallOnScreen % 5)] = RouteBall.CreateBall(BezierRoute.RoutePoints, Newbiepoint[uiDragStartPoint].index % 16, Newbiepoint[uiCurrentPoint].index % 16, false);
        }

        m_BallOnScreen[(int)(uiCurrentBallOnScreen % 5)].SetNumInCurrentSection(NumInCurrentSection);
        NumInCurrentSection++;

        // Each entry lasts a quarter beat, 15 / BPM seconds, and 1.5 beats of lead are added. With
        // 4 entries (end - start = 3) at 120 BPM: (3 + 2) * 15 / 120 = 0.625 s, plus 0.5 * 1.5 =
        // 0.75, giving 1.375 s.
        float RouteTime = (float)((uiDragEndPoint - uiDragStartPoint + 2) * 15) / m_poDianDainCsv.GetBPM() + fPointComeoutTime * 1.5f;
        // The start marker sits on the route point for the first entry's slot, at z -28 so it lies
        // above the segments (-25) and circles (-20).
        GameObject FirstPoint = Instantiate(Resources.Load("Prefabs/DianDian/DragFirstPoint"), new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
        FirstPoint.transform.parent = GameObject.Find("Panel").transform;
        FirstPoint.transform.localScale = new Vector3(123,122,1);
        FirstPoint.transform.localPosition = new Vector3(BezierRoute.RoutePoints[Newbiepoint[uiDragStartPoint].index % 16].x, BezierRoute.RoutePoints[Newbiepoint[uiDragStartPoint].index % 16].y, -28f);
        FirstPoint.GetComponent<DragRouteLife>().lifetime = RouteTime;

        // Counts turn points (PointType 1) up to and including the start slot; the result is the
        // index into MoveVector of the first segment to draw.
        int indexTemp = 0;
        int TurnPoint = 0;
        for (; indexTemp != Newbiepoint[uiDragStartPoint].index % 16; indexTemp++)
        {
            if (BezierRoute.PointType[indexTemp] == 1)
            {
                TurnPoint++;
            }
        }
        if (BezierRoute.PointType[indexTemp] == 1)
        {
            TurnPoint++;
        }
        // One segment is drawn per remaining turn point; each pass moves uiDragStartPoint forward,
        // which ends the run at its last entry.
        for (int i = TurnPoint; i < (BezierRoute.TurnPointNum + 1); i++)
        {
            if (uiDragStartPoint == uiDragEndPoint)
            {
                break;
            }
            Vector2 RouteLineStart = new Vector2(0, 0);
            Vector2 RouteLineEnd = new Vector2(0, 0);
            RouteLineStart = BezierRoute.RoutePoints[(Newbiepoint[uiDragStartPoint]).index % 16];
            // Moves forward to the next turn point, the run's end or a section start; landing on
            // slot 0 steps back, so a segment never crosses into the next section.
            do
            {
                uiDragStartPoint++;
            } while ((BezierRoute.PointType[Newbiepoint[uiDragStartPoint].index % 16] != 1) && 
                     (uiDragStartPoint != uiDragEndPoint) && 
                     (Newbiepoint[uiDragStartPoint].index % 16 != 0));
            if (Newbiepoint[uiDragStartPoint].index % 16 == 0)
            {
                uiDragStartPoint--;
            }
            
            RouteLineEnd = BezierRoute.RoutePoints[Newbiepoint[uiDragStartPoint].index % 16];
            
            Vector2 RouteLineMiddle = new Vector2(0, 0);
            Vector2 MiddleCalcArgs = new Vector2(0.5f,0.5f);
            // The midpoint is (start + end) * 0.5, done with a component-wise Scale by 0.5.
            RouteLineMiddle = RouteLineStart + RouteLineEnd;
            RouteLineMiddle.Scale(MiddleCalcArgs);

            // The segment prefab is stretched along x to the segment length and then turned from
            // MoveVector: 90 degrees when x is 0, 135 when x and y have opposite signs, 45 when
            // they share a sign, and unrotated when only y is 0.
            float PathSize = Vector2.Distance(RouteLineStart, RouteLineEnd);
            GameObject dragroute = Instantiate(Resources.Load("Prefabs/DianDian/Route"), new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
            dragroute.transform.parent = GameObject.Find("Panel").transform;
            dragroute.transform.localScale = new Vector3(PathSize,1,1);
            dragroute.transform.localPosition = new Vector3(RouteLineMiddle.x,RouteLineMiddle.y,-25f);
            dragroute.GetComponent<DragRouteLife>().lifetime = RouteTime;
            if (BezierRoute.MoveVector[i].x == 0)
            {
                dragroute.transform.Rotate(new Vector3(0, 0, 90));
            }
            else if ((BezierRoute.MoveVector[i].x > 0 && BezierRoute.MoveVector[i].y < 0) ||
                    (BezierRoute.MoveVector[i].x < 0 && BezierRoute.MoveVector[i].y > 0))
            {
                dragroute.transform.Rotate(new Vector3(0, 0, 135));
            }
            else if ((BezierRoute.MoveVector[i].x > 0 && BezierRoute.MoveVector[i].y > 0) ||
                    (BezierRoute.MoveVector[i].x < 0 && BezierRoute.MoveVector[i].y < 0))
            {
                dragroute.transform.Rotate(new Vector3(0, 0, 45));
            }

            // A circle marks the end of each segment.
            GameObject circle = Instantiate(Resources.Load("Prefabs/DianDian/DragCircle"), new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
            circle.transform.parent = GameObject.Find("Panel").transform;
            circle.transform.localScale = new Vector3(86,86,1);
            circle.transform.localPosition = new Vector3(RouteLineEnd.x, RouteLineEnd.y, -20f);
            circle.GetComponent<DragRouteLife>().lifetime = RouteTime;

            // Stops when the run's last entry is reached or the next entry begins a new section.
            if (uiDragStartPoint == uiDragEndPoint)
            {
                break;
            }
            if (Newbiepoint[uiDragStartPoint+1].index % 16 == 0)
            {
                break;
            }

        }
        // A second marker from the same prefab marks the last entry of the run.
        GameObject LastPoint = Instantiate(Resources.Load("Prefabs/DianDian/DragFirstPoint"), new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
        LastPoint.transform.parent = GameObject.Find("Panel").transform;
        LastPoint.transform.localScale = new Vector3(123, 122, 1);
        LastPoint.transform.localPosition = new Vector3(BezierRoute.RoutePoints[Newbiepoint[uiCurrentPoint].index % 16].x, BezierRoute.RoutePoints[Newbiepoint[uiCurrentPoint].index % 16].y, -28f);
        LastPoint.GetComponent<DragRouteLife>().lifetime = RouteTime;

        // The route's end area sets where the next tap targets begin.
        PointStartArea = BezierRoute.EndSection;
    }

    /// <summary>
    /// Starts a play. It fills the target pools with off-screen objects, finds the first tap or
    /// hold entry, works out the lead before it, and starts the song, either sought forward with
    /// the countdown now or from the start with the countdown later.
    /// </summary>
    public void playgame()
    {
        AutoHit = false;
        HitNum = true;
        ChangeColor = true;
        Setting.SetActive(false);
        iRecord = 0;
        TotalPointNum = 0;
        goLabel_Record.GetComponent<UILabel>().text = iRecord.ToString();
        ReadyCountDown = 3;
        paused = false;
        for (int i = 0; i < 10; i ++)
        {
            // Pool objects are made at (2000, 2000), away from the play positions, with the flag
            // true, so later spawns re-initialise them instead of creating new ones.
            m_PointOnScreen[i] = CPoint.CreatePoint(new Vector2( 2000, 2000 ), true);
        }
        for (int i = 0; i < 5; i++)
        {
            Vector2[] Routepoint = new Vector2[2];
            Routepoint[0] = new Vector2( 20000, 2000 );
            Routepoint[1] = new Vector2( 20000, 2000 );
            m_PressOnScreen[i] = PressPoint.CreatePoint(Routepoint[1], 1, true);
        }


        uint uiTemp = 0;
        // Skips leading chart entries of any other kind to find the first tap or hold entry.
        while (Newbiepoint[uiTemp].pointcode != ePointCodeType.SoloHit &&
            Newbiepoint[uiTemp].pointcode != ePointCodeType.PressHit &&
            Newbiepoint[uiTemp].pointcode != ePointCodeType.CotinuousHit)
        {
            uiTemp++;
        }

        bool tempbPlayback = false;

        StartGame = true;

        // Lead in ms: first timing - offset - 1.5-beat travel - 50 - 8 beats. At 120 BPM, offset
        // 0, timing 5000 gives 5000 - 750 - 50 - 4000 = 200; timing 3000 gives -1800.
        HeadTime = (float)Newbiepoint[uiTemp].timing - offset - fPointComeoutTime * 1000 * 1.5f - 50 - (fPointComeoutTime * 1000 * 8);

        float seekTime = 0;
        // Negative lead (the -1800 case): the song is sought 1.8 s in and the countdown plays now.
        // Positive lead (the 200 case): the countdown waits 0.2 s and the song starts at 0.
        if( HeadTime < 0 )
        {
            seekTime = -HeadTime;
            seekTime /= 1000;
            PlayReady();
        }
        else
        {
            readyShowTime = HeadTime;
            HeadTime = 0;

            readyAniFlag = true;
        }
        // Both values are turned from milliseconds into seconds, the units used by Update's
        // frame-time countdowns.
        HeadTime /= 1000;
        readyShowTime /= 1000;


        // The start sample is seconds times 44100, a 44.1 kHz rate; a 1.8 s seek starts at sample
        // 79380. The volume is 0.7 and looping is off.
        Libs.AudioMgr.PlayAudio(eAudioType.eAT_BGSource, clip, tempbPlayback, 0, (ulong)(44100 * seekTime), 0.7f, 1);
    }


    /// <summary>
    /// Shows "Ready" with its scale tween and plays a cue on the second background channel.
    /// ReadyCount is added to both scale tweens here and removed when the countdown ends.
    /// </summary>
    public void PlayReady()
    {
        Ready.GetComponent<TweenScale>().onFinished += ReadyCount;
        Ready_123.GetComponent<TweenScale>().onFinished += ReadyCount;
        Ready_BG.SetActive(true);
        Ready.SetActive(true);
        Ready.GetComponent<TweenScale>().Reset();
        Ready.GetComponent<TweenScale>().Play(true);

        AudioClip tempaudio = Resources.Load("Music/ido012_2") as AudioClip;
        Libs.AudioMgr.PlayAudio(eAudioType.eAT_BGSource2, tempaudio, false, 0, (ulong)0, 0.7f, 1);
    }

    /// <summary>
    /// Runs each time a countdown scale tween ends. Starting at 3, it shows "Ready-3", "Ready-2"
    /// and "Ready-1" in turn; the call after that hides the countdown, unsubscribes itself, resumes
    /// play and plays a start cue.
    /// </summary>
    public void ReadyCount( UITweener tween )
    {
        Ready.SetActive(false);
        if (ReadyCountDown < 1)
        {
            Ready_123.SetActive(false);
            Ready_BG.SetActive(false);
            Ready.GetComponent<TweenScale>().onFinished -= ReadyCount;
            Ready_123.GetComponent<TweenScale>().onFinished -= ReadyCount;
            paused = false;
            bStartPlay = true;

            AudioClip tempaudio = Resources.Load("Music/ido015_2") as AudioClip;
            Libs.AudioMgr.PlayAudio(eAudioType.eAT_Sound, tempaudio, false, 0, (ulong)0, 0.7f, 1);

            return;
        }
        Ready_123.SetActive(true);
        Ready_123.GetComponent<UISprite>().spriteName = "Ready-" + ReadyCountDown;
        Ready_123.GetComponent<TweenScale>().Reset();
        Ready_123.GetComponent<TweenAlpha>().Reset();
        Ready_123.GetComponent<TweenScale>().Play(true);
        Ready_123.GetComponent<TweenAlpha>().Play(true);
        ReadyCountDown--;
    }

    private void LoadCsv(string sTxt)
    {
        m_poDianDainCsv = new DianDianCsv();
        m_poPointInCsv = new PointInCsv();
        m_poDianDainCsv.LoadCWFileCsv(sTxt);
        m_poPointInCsv.LoadPointInCsv("Data/PointIn_0508");
    }

    /// <summary>
    /// Maps a position to a quadrant: x 0 to 110 or 110 to 210, y 0 to 135 or 135 to 280. Shared
    /// edges go to the earlier test, so (110, 100) gives 1, and any point outside gives 0.
    /// </summary>
    private byte LastPointArea(Vector2 point)
    {
        if (point.x >= 0 && point.y >= 0 && point.x <= 110 && point.y <= 135)
        {
            return 1;
        }
        else if (point.x >= 110 && point.y >= 0 && point.x <= 210 && point.y <= 135)
        {
            return 2;
        }
        else if (point.x >= 0 && point.y >= 135 && point.x <= 110 && point.y <= 280)
        {
            return 3;
        }
        else if (point.x >= 110 && point.y >= 135 && point.x <= 210 && point.y <= 280)
        {
            return 4;
        }
        else return 0;
    }

    /// <summary>
    /// Adds a target's points to the score, updates the label and counts the target toward
    /// TotalPointNum.
    /// </summary>
    public void SetRecord(int pointrecord)
    {
        iRecord += pointrecord;
        goLabel_Record.GetComponent<UILabel>().text = iRecord.ToString();
        TotalPointNum++;
    }

    /// <summary>
    /// Judgement counters reported at the end of the song; AddMissNum also counts the target toward
    /// TotalPointNum, as SetRecord does.
    /// </summary>
    public void AddPerfectNum()
    {
        iPerfectNum++;
    }
    public void AddGreatNum()
    {
        iGreatNum++;
    }
    public void AddCoolNum()
    {
        iCoolNum++;
    }
    public void AddBadNum()
    {
        iBadNum++;
    }
    public void AddMissNum()
    {
        iMissNum++;
        TotalPointNum++;
    }



    /// <summary>
    /// playgame sets these flags to false, true and true at the start of each play.
    /// </summary>
    public bool AutoHit = false;

    public bool HitNum = true;

    public bool ChangeColor = true;

    /// <summary>
    /// Number of targets judged, counted by SetRecord and AddMissNum, reported as the song's total.
    /// </summary>
    private int TotalPointNum;

    /// <summary>
    /// Shows the pause window, stops play-mode logic and pauses the background track; Update keeps
    /// the track paused while paused is true.
    /// </summary>
    private void OnApplicationPause()
    {
        PauseUI.SetActive(true);
        bStartPlay = false;
        Libs.AudioMgr.SetPause(eAudioType.eAT_BGSource);
        paused = true;
    }

    /// <summary>
    /// Same effect as OnApplicationPause: pause window shown, play-mode logic stopped, background
    /// paused.
    /// </summary>
    private void OnApplicationFocus()
    {
        PauseUI.SetActive(true);
        bStartPlay = false;
        Libs.AudioMgr.SetPause(eAudioType.eAT_BGSource);
        paused = true;
    }

    

    /// <summary>
    /// Calls DetroySelf on every filled slot of the tap pool (0 to 9) and of the hold pool (0 to
    /// 4).
    /// </summary>
    public  void SetPointsDelete()
    {
        for (int i = 0; i < 10; i++)
        {
            if (m_PointOnScreen.ContainsKey((i) % 10))
            {
                m_PointOnScreen[i].DetroySelf();
            }
        }

        for (int i = 0; i < 5; i++)
        {
            if (m_PressOnScreen.ContainsKey((i) % 5))
            {
                m_PressOnScreen[i].DetroySelf();
            }
        }
    }
}
