/*
 * Shows the finished song's result from MD.SelectMusicMgr.ScoreData: judgement counters, score,
 * difficulty label, stars and a rank made of one to three sprites. The first Refresh after Awake
 * plays a win track and starts the intro with the top-frame tween. The On...Show handlers then
 * each start the next group (bottom list and light, title, judgement backgrounds, counters,
 * all-combo, hit rate and stars, rank, then record effects when the result is better); nothing in
 * this class calls them. Later Refreshes jump every tween to its end state instead. Back and top
 * go to the lobby and login scene when disconnected; otherwise they go to the song list or the TOP
 * record view.
 */
using UnityEngine;

public class CResultUI : BaseUI 
{
    /// <summary>
    /// Difficulty label sprite names: EASY uses the easy name, and every other level uses the hard
    /// one.
    /// </summary>
    private static string LEVEL_HARD_PIC_PATH = "Hard";
    private static string LEVEL_EASY_PIC_PATH = "Easy";
    /// <summary>
    /// Rank sprite scales. Width shrinks as the count grows (174 for one, 168 for two, 145 for
    /// three), and the height stays 213.
    /// </summary>
    private static Vector3 RANK_3_SIZE = new Vector3(145f, 213f, 0f);
    private static Vector3 RANK_2_SIZE = new Vector3(168f, 213f, 0f);
    private static Vector3 RANK_1_SIZE = new Vector3(174f, 213f, 0f);

    private UISprite m_LevelSprite;
    private UISprite m_Rank0;
    private UISprite m_Rank1;
    private UISprite m_Rank2;

    private GameObject m_DataUI;

    private TweenPosition_SP m_ButtomListTween;
    private TweenPosition_SP m_TopFrameTween;
    private TweenPosition_SP m_LightTween;
    private TweenPosition_SP m_BgBadTween;
    private TweenPosition_SP m_BgCoolTween;
    private TweenPosition_SP m_BgGreatTween;
    private TweenPosition_SP m_BgMissTween;
    private TweenPosition_SP m_BgPerfectTween;

    private TweenScale_SP m_TitleTween;
    private TweenScale_SP m_RankTween;
    private TweenScale_SP m_Star1Tween;
    private TweenScale_SP m_Star2Tween;
    private TweenScale_SP m_Star3Tween;

    private TweenNumber2_SP m_HitTween;
    private TweenNumber_SP m_ScoreTween;
    private TweenNumber_SP m_PerfectTween;
    private TweenNumber_SP m_GreatTween;
    private TweenNumber_SP m_CoolTween;
    private TweenNumber_SP m_BadTween;
    private TweenNumber_SP m_MissTween;

    private TweenAlpha_SP m_LightTween2;

    private TweenAllCombo m_AllComboTween;
    private TweenTopRecord m_TopRecordTween;
    private TweenFirework m_FirewordTween1;
    private TweenFirework m_FirewordTween2;

    /// <summary>
    /// Counts finished counter tweens; OnScoreShow moves on at 6.
    /// </summary>
    private int m_iScoreFBCount;
    /// <summary>
    /// Star count captured on the first Refresh; OnAllComboShow uses it to choose which star tweens
    /// to play.
    /// </summary>
    private int m_iStarFBCount;

    private AudioClip BGMusic;

    /// <summary>
    /// True from Awake until the first Refresh, which clears it. Only that first Refresh plays the
    /// music and the intro.
    /// </summary>
    private bool m_bShowAnim = true;

    void Awake()
    {
        base.m_eTag = ENUM_UI.Result;
        UIMgr.Register(base.m_eTag, this);

        m_bShowAnim = true;

        // Clip range covers the whole screen.
        base.gameObject.GetComponent<UIPanel>().clipRange = new Vector4(0f, 0f, UIMgr.GetWidth(), UIMgr.GetHeight());
        Transform _Obj = base.transform.FindChild("Anchor_Top");
            m_TopFrameTween = _Obj.FindChild("Frame_Top").GetComponent<TweenPosition_SP>();
            Transform _LightObj = _Obj.FindChild("Light");
                m_LightTween = _LightObj.GetComponent<TweenPosition_SP>();
                m_LightTween2 = _LightObj.GetComponent<TweenAlpha_SP>();

            _Obj = _Obj.FindChild("Title");
                m_TitleTween = _Obj.GetComponent<TweenScale_SP>();
                m_LevelSprite = _Obj.FindChild("Level").GetComponent<UISprite>();

            _Obj = base.transform.FindChild("Anchor_TopRight/Rank");
                m_RankTween = _Obj.GetComponent<TweenScale_SP>();
                m_Rank0 = _Obj.FindChild("Rank0").GetComponent<UISprite>();
                m_Rank1 = _Obj.FindChild("Rank1").GetComponent<UISprite>();
                m_Rank2 = _Obj.FindChild("Rank2").GetComponent<UISprite>();

        _Obj = base.transform.FindChild("Anchor_Bottom");
            // Bottom frame is stretched to the screen width at a fixed height of 93.
            _Obj.FindChild("Frame_Bottom").localScale = new Vector3(UIMgr.GetWidth(), 93f, 0f);
            m_ButtomListTween = _Obj.FindChild("Buttom").GetComponent<TweenPosition_SP>();

        _Obj = base.transform.FindChild("Anchor_Left");
            m_BgBadTween = _Obj.FindChild("Bg_Bad").GetComponent<TweenPosition_SP>();
            m_BgCoolTween = _Obj.FindChild("Bg_Cool").GetComponent<TweenPosition_SP>();
            m_BgGreatTween = _Obj.FindChild("Bg_Great").GetComponent<TweenPosition_SP>();
            m_BgMissTween = _Obj.FindChild("Bg_Miss").GetComponent<TweenPosition_SP>();
            m_BgPerfectTween = _Obj.FindChild("Bg_Perfect").GetComponent<TweenPosition_SP>();

            _LightObj = _Obj.FindChild("Star");
                m_Star1Tween = _LightObj.FindChild("Star1").GetComponent<TweenScale_SP>();
                m_Star2Tween = _LightObj.FindChild("Star2").GetComponent<TweenScale_SP>();
                m_Star3Tween = _LightObj.FindChild("Star3").GetComponent<TweenScale_SP>();

            _LightObj = _Obj.FindChild("DataUI");
                m_DataUI = _LightObj.gameObject;
                m_HitTween = _LightObj.FindChild("Label_Hit").GetComponent<TweenNumber2_SP>();
                m_ScoreTween = _LightObj.FindChild("Label_Score").GetComponent<TweenNumber_SP>();
                m_PerfectTween = _LightObj.FindChild("Label_Perfect").GetComponent<TweenNumber_SP>();
                m_GreatTween = _LightObj.FindChild("Label_Great").GetComponent<TweenNumber_SP>();
                m_CoolTween = _LightObj.FindChild("Label_Cool").GetComponent<TweenNumber_SP>();
                m_BadTween = _LightObj.FindChild("Label_Bad").GetComponent<TweenNumber_SP>();
                m_MissTween = _LightObj.FindChild("Label_Miss").GetComponent<TweenNumber_SP>();

            _Obj = base.transform.FindChild("SpecialShowPanel");
                m_TopRecordTween = _Obj.FindChild("TopRecord").GetComponent<TweenTopRecord>();
                m_AllComboTween = _Obj.FindChild("AllCombo").GetComponent<TweenAllCombo>();
                m_FirewordTween1 = _Obj.FindChild("Firework1/Background").GetComponent<TweenFirework>();
                m_FirewordTween2 = _Obj.FindChild("Firework2/Background").GetComponent<TweenFirework>();
        // Starts hidden until UIMgr opens it.
        Visible = false;
    }

    /// <summary>
    /// Unregisters from UIMgr and drops every cached component and the music clip.
    /// </summary>
    public override void OnDestroy()
    {
        UIMgr.Register(base.m_eTag, null);
        m_LevelSprite = null;
        m_Rank0 = null;
        m_Rank1 = null;
        m_Rank2 = null;

        m_TopFrameTween = null;
        m_LightTween = null;
        m_LightTween2 = null;
        m_TitleTween = null;
        m_RankTween = null;
        m_ButtomListTween = null;
        m_BgBadTween = null;
        m_BgCoolTween = null;
        m_BgGreatTween = null;
        m_BgMissTween = null;
        m_BgPerfectTween = null;
        m_Star1Tween = null;
        m_Star2Tween = null;
        m_Star3Tween = null;

        m_DataUI = null;
        m_HitTween = null;
        m_ScoreTween = null;
        m_PerfectTween = null;
        m_GreatTween = null;
        m_CoolTween = null;
        m_BadTween = null;
        m_MissTween = null;

        m_AllComboTween = null;
        m_TopRecordTween = null;
        m_FirewordTween1 = null;
        m_FirewordTween2 = null;

        BGMusic = null;
    }

    void Update()
    {
        // Escape takes the same path as the back button, including OnFinishResultUI.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            OnClickBack();
        }
    }

    /// <summary>
    /// Closes the song list, record and album screens and hides the bottom menu before filling the
    /// values, so this screen is shown alone.
    /// </summary>
    public override void Open()
    {
        Visible = true;
        UIMgr.Close(ENUM_UI.SongList);
        UIMgr.Close(ENUM_UI.Record);
        UIMgr.Close(ENUM_UI.Album);
        UIMgr.BottomMenuUI.HideUI();
        Refresh();
    }

    /// <summary>
    /// Stops both the background and the sound channels, then calls AskShowComment on
    /// MD.SelectMusicMgr.
    /// </summary>
    public override void Close()
    {
        Visible = false;
        Libs.AudioMgr.StopAudio(eAudioType.eAT_BGSource);
        Libs.AudioMgr.StopAudio(eAudioType.eAT_Sound);
        MD.SelectMusicMgr.AskShowComment();
    }

    /// <summary>
    /// Sets every counter's target before choosing whether to animate or jump to the end. If
    /// ScoreData is null, it logs and leaves the previous values on screen.
    /// </summary>
    public override void Refresh()
    {
        CMusicScoreData ScoreData = MD.SelectMusicMgr.ScoreData;
        if (ScoreData == null)
        {
            Debug.LogError(string.Format("ScoreData is null when CResultUI Update"));
            return;
        }
        // 计分
        m_HitTween.To = ( int )(ScoreData.HitRate * 100 );
        m_ScoreTween.To = ( int )ScoreData.Score;
        m_PerfectTween.To = ScoreData.Prefect;
        m_GreatTween.To = ScoreData.Great;
        m_CoolTween.To = ScoreData.Cool;
        m_BadTween.To = ScoreData.Bad;
        m_MissTween.To = ScoreData.Miss;

        // 等级
        if (ScoreData.Level == ENUM_LEVEL.EASY)
        {
            m_LevelSprite.spriteName = LEVEL_EASY_PIC_PATH;
        }
        else 
        {
            m_LevelSprite.spriteName = LEVEL_HARD_PIC_PATH;
        }

        // 星号
        SetStar(ScoreData.Star);

        // 评分
        SetRank(ScoreData.RankImgNumber, ScoreData.RankImgPath);

        if (m_bShowAnim)
        {
            m_bShowAnim = false;
            // Stored so the star tweens played later in the chain match this result.
            m_iStarFBCount = ScoreData.Star;

            // 音效
            BGMusic = Resources.Load("Music/win_music") as AudioClip;
            Libs.AudioMgr.PlayAudio(eAudioType.eAT_BGSource, BGMusic, false, 0f, 0, 0.7f);

            ShowAnim();
        }
        else
        {
            // In the animated path DataUI is switched on by OnDataBGShow. Here it is switched on
            // directly, and each tween is jumped to its end.
            m_DataUI.SetActive(true);

            m_TopFrameTween.Finish();
            m_LightTween.Finish();
            m_LightTween2.Finish();
            m_TitleTween.Finish();
            m_RankTween.Finish();
            m_ButtomListTween.Finish();
            m_BgBadTween.Finish();
            m_BgCoolTween.Finish();
            m_BgGreatTween.Finish();
            m_BgMissTween.Finish();
            m_BgPerfectTween.Finish();
            m_Star1Tween.Finish();
            m_Star2Tween.Finish();
            m_Star3Tween.Finish();

            m_HitTween.Finish();
            m_ScoreTween.Finish();
            m_PerfectTween.Finish();
            m_GreatTween.Finish();
            m_CoolTween.Finish();
            m_BadTween.Finish();
            m_MissTween.Finish();

            // The all-combo and top-record effects are finished only when they apply, under the
            // same conditions the animated path uses to play them.
            if (MD.SelectMusicMgr.ScoreData.AllCombo)
            {
                m_AllComboTween.Finish();
            }
            if (MD.SelectMusicMgr.IsBetter)
            {
                m_TopRecordTween.Finish();
            }
        }
    }

    /// <summary>
    /// Shows the first iStar stars. Values above 3 or below 1 hide all three.
    /// </summary>
    private void SetStar(int iStar)
    {
        switch (iStar)
        {
            case 3:
                m_Star1Tween.gameObject.SetActive(true);
                m_Star2Tween.gameObject.SetActive(true);
                m_Star3Tween.gameObject.SetActive(true);
                break;
            case 2:
                m_Star1Tween.gameObject.SetActive(true);
                m_Star2Tween.gameObject.SetActive(true);
                m_Star3Tween.gameObject.SetActive(false);
                break;
            case 1:
                m_Star1Tween.gameObject.SetActive(true);
                m_Star2Tween.gameObject.SetActive(false);
                m_Star3Tween.gameObject.SetActive(false);
                break;
            default:
                m_Star1Tween.gameObject.SetActive(false);
                m_Star2Tween.gameObject.SetActive(false);
                m_Star3Tween.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Shows iNumber copies of the same sprite rImgPath side by side around the anchor: three at x
    /// -60, 0 and 60, two at -35 and 35, one at 0. Any other count logs an error and leaves the
    /// sprites as they were.
    /// </summary>
    private void SetRank(int iNumber, string rImgPath)
    {
        switch (iNumber)
        {
            case 3:
                m_Rank0.gameObject.SetActive(true);
                m_Rank0.transform.localPosition = new Vector3(-60f, 0f, 0f);
                m_Rank0.transform.localScale = RANK_3_SIZE;
                m_Rank0.spriteName = rImgPath;

                m_Rank1.gameObject.SetActive(true);
                m_Rank1.transform.localPosition = new Vector3(0f, 0f, 0f);
                m_Rank1.transform.localScale = RANK_3_SIZE;
                m_Rank1.spriteName = rImgPath;

                m_Rank2.gameObject.SetActive(true);
                m_Rank2.transform.localPosition = new Vector3(60f, 0f, 0f);
                m_Rank2.transform.localScale = RANK_3_SIZE;
                m_Rank2.spriteName = rImgPath;
                break;
            case 2:
                m_Rank0.gameObject.SetActive(true);
                m_Rank0.transform.localPosition = new Vector3(-35f, 0f, 0f);
                m_Rank0.transform.localScale = RANK_2_SIZE;
                m_Rank0.spriteName = rImgPath;

                m_Rank1.gameObject.SetActive(true);
                m_Rank1.transform.localPosition = new Vector3(35f, 0f, 0f);
                m_Rank1.transform.localScale = RANK_2_SIZE;
                m_Rank1.spriteName = rImgPath;

                m_Rank2.gameObject.SetActive(false);
                break;
            case 1:
                m_Rank0.gameObject.SetActive(true);
                m_Rank0.transform.localPosition = new Vector3(0f, 0f, 0f);
                m_Rank0.transform.localScale = RANK_1_SIZE;
                m_Rank0.spriteName = rImgPath;

                m_Rank1.gameObject.SetActive(false);
                m_Rank2.gameObject.SetActive(false);
                break;
            default:
                Debug.LogError(string.Format("Unexcpect UI Number {0} in CResultUI SetRank", iNumber));
                break;
        }
    }

    /// <summary>
    /// Starts only the top-frame tween; the handlers below start the remaining stages.
    /// </summary>
    public void ShowAnim()
    {
        m_TopFrameTween.Play(true);
    }

    /// <summary>
    /// Starts the bottom list and both light tweens, position and alpha, together.
    /// </summary>
    private void OnTopFrameShow()
    {
        m_ButtomListTween.Play(true);
        m_LightTween.Play(true);
        m_LightTween2.Play(true);
    }

    private void OnButtomListShow()
    {
        m_TitleTween.Play(true);
    }

    /// <summary>
    /// Slides in all five judgement backgrounds at once.
    /// </summary>
    private void OnTitleShow()
    {
        m_BgBadTween.Play(true);
        m_BgCoolTween.Play(true);
        m_BgGreatTween.Play(true);
        m_BgMissTween.Play(true);
        m_BgPerfectTween.Play(true);
    }

    /// <summary>
    /// Resets the completion counter before starting the six tweens it counts: score plus the five
    /// judgements.
    /// </summary>
    private void OnDataBGShow()
    {
        m_iScoreFBCount = 0;
        m_DataUI.SetActive(true);
        m_ScoreTween.Play(true);
        m_PerfectTween.Play(true);
        m_GreatTween.Play(true);
        m_CoolTween.Play(true);
        m_BadTween.Play(true);
        m_MissTween.Play(true);
    }

    /// <summary>
    /// Counts completions of the six counters. On the sixth it plays the all-combo effect when the
    /// score has it, or goes straight to OnAllComboShow. Further calls do nothing until
    /// OnDataBGShow resets the count.
    /// </summary>
    private void OnScoreShow()
    {
        m_iScoreFBCount++;
        if (m_iScoreFBCount == 6)
        {
            if (MD.SelectMusicMgr.ScoreData.AllCombo)
            {
                m_AllComboTween.Play();
            }
            else
            {
                OnAllComboShow();
            }
        }
    }

    /// <summary>
    /// Plays the hit-rate counter and the first m_iStarFBCount star tweens; counts outside 1 to 3
    /// play no star.
    /// </summary>
    private void OnAllComboShow()
    {
        m_HitTween.Play(true);
        switch(m_iStarFBCount)
        {
            case 3:
                m_Star1Tween.Play(true);
                m_Star2Tween.Play(true);
                m_Star3Tween.Play(true);
                break;
            case 2:
                m_Star1Tween.Play(true);
                m_Star2Tween.Play(true);
                break;
            case 1:
                m_Star1Tween.Play(true);
                break;
        }
    }

    private void OnHitShow()
    {
        m_RankTween.Play(true);
    }

    /// <summary>
    /// The top-record banner and both fireworks play only when MD.SelectMusicMgr.IsBetter is set.
    /// </summary>
    private void OnRankShow()
    {
        if (MD.SelectMusicMgr.IsBetter)
        {
            m_TopRecordTween.Play();
            m_FirewordTween1.Play();
            m_FirewordTween2.Play();
        }
    }

    /// <summary>
    /// Unlike back, this does not call OnFinishResultUI. When connected it opens the record screen
    /// in TOP mode with false, so its back returns here.
    /// </summary>
    void OnClickTop()
    {
        if (MD.SelectMusicMgr.IsDisconnect)
        {
            muse.Muse.backToLobby();
            SceneMgr.SwitchScene(ENUM_SCENE.Login);
        }
        else
        {
            UIMgr.Open(ENUM_UI.Record, ENUM_RECORD.TOP, false);
        }
    }

    /// <summary>
    /// OnFinishResultUI runs before either destination.
    /// </summary>
    void OnClickBack()
    {
        MD.SelectMusicMgr.OnFinishResultUI();
        if (MD.SelectMusicMgr.IsDisconnect)
        {
            muse.Muse.backToLobby();
            SceneMgr.SwitchScene(ENUM_SCENE.Login);
        }
        else
        {
            UIMgr.Open(ENUM_UI.SongList);
        }
    }

    void OnClickShare()
    {
    }
}
