using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the rhythm game rests on: a tap's judgement and points, a hold's steps, the result's hit
/// rate, stars and rank, and how a chart is read. The notes run in-process on the game's own prefabs, with a
/// DianDianMgr as the DianDian scene has it while a song plays.
/// </summary>
public class MusicTests : IDisposable
{
    static readonly FieldInfo ManagerInstance = typeof(DianDianMgr).GetField("_Instance", BindingFlags.NonPublic | BindingFlags.Static);

    DianDianMgr mgr;

    public MusicTests()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Simulation.AssetsRoot = Path.Combine(Session.Root, "Assets");
    }

    public void Dispose()
    {
        Simulation.FrameStep = 1f / 30f;
        Simulation.Reset();
        ManagerInstance.SetValue(null, null);
    }

    /// <summary>
    /// The manager of a song at this BPM, without the song: the scene objects its Start finds (the notes go under
    /// Panel), and the manager as the instance the notes read, as NewBehaviourScript_1 makes it.
    /// </summary>
    void Stage(float bpm)
    {
        Simulation.Reset();
        Libs.AudioMgr = AudioMgr.Instance;
        new GameObject("Panel");
        new GameObject("PauseUI");
        new GameObject("Setting");
        new GameObject("Label_Record").AddComponent<UILabel>();
        GameObject combo = new GameObject("Combo");
        combo.AddComponent<UILabel>();
        combo.AddComponent<TweenScale>();
        combo.AddComponent<TweenAlpha>();
        combo.AddComponent<ComboAnimation>();
        mgr = new GameObject("DianDianMgr123").AddComponent<DianDianMgr>();
        ManagerInstance.SetValue(null, mgr);
        mgr.BPM = bpm;
        mgr.fPointComeoutTime = 60f / bpm;
        Simulation.Frame();
    }

    string Score { get { return GameObject.Find("Label_Record").GetComponent<UILabel>().text; } }

    static string Rank(Transform note)
    {
        return note.Find("Rank").GetComponent<UISprite>().spriteName;
    }

    /// <summary>
    /// Taps a new tap note d ms before its perfect moment (after it, for a negative d). The note appears 1.5 beats
    /// before that moment.
    /// </summary>
    CPoint TapAt(float d)
    {
        CPoint point = CPoint.CreatePoint(new Vector2(100, 100));
        Simulation.FrameStep = 1.5f * mgr.fPointComeoutTime - d / 1000f;
        Simulation.Frame();
        Simulation.FrameStep = 1f / 30f;
        point.transform.Find("PointAndFrame/Point").gameObject.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        return point;
    }

    [Theory]
    [InlineData(120, 49, "Rank-Perfect")]
    [InlineData(120, 51, "Rank-Great")]
    [InlineData(120, 199, "Rank-Great")]
    [InlineData(120, 201, "Rank-Cool")]
    [InlineData(120, 399, "Rank-Cool")]
    [InlineData(120, 401, "Rank-Bad")]
    [InlineData(120, 499, "Rank-Bad")]
    [InlineData(120, 501, "Rank-Miss")]
    [InlineData(120, -299, "Rank-Perfect")]
    [InlineData(120, -301, "Rank-Great")]
    [InlineData(120, -399, "Rank-Great")]
    [InlineData(120, -401, "Rank-Cool")]
    [InlineData(120, -499, "Rank-Cool")]
    [InlineData(120, -501, "Rank-Bad")]
    [InlineData(120, -599, "Rank-Bad")]
    [InlineData(120, -601, "Rank-Miss")]
    public void ATapIsJudgedByHowFarItIsFromThePerfectMoment(float bpm, float d, string rank)
    {
        Stage(bpm);

        CPoint point = TapAt(d);

        Assert.Equal(rank, Rank(point.transform));
    }

    [Theory]
    [InlineData(0, 16, 1f, 17)]
    [InlineData(-350, 3, 0.7f, 4)]
    [InlineData(300, 5, 0.4f, 6)]
    [InlineData(450, 7, 0.1f, 0)]
    [InlineData(550, 9, 0f, 0)]
    public void ATapEarnsItsShareOfAThousandRaisedTwoPercentPerComboBeforeIt(float d, int combo, float share, int comboAfter)
    {
        Stage(120);
        mgr.combo_num = combo;

        TapAt(d);

        Assert.Equal(((int)(1000 * share * (1f + combo * 0.02f))).ToString(), Score);
        Assert.Equal(comboAfter, mgr.combo_num);
    }

    [Theory]
    [InlineData(0, "Rank-Miss")]
    [InlineData(2, "Rank-Great")]
    [InlineData(4, "Rank-Perfect")]
    public void AHoldScoresEachStepPassedWhileHeldWithTheComboAfterIt(int held, string rank)
    {
        Stage(120);
        // A hold let pass breaks the combo; a held one raises it from where it was.
        mgr.combo_num = held == 0 ? 5 : 0;
        int expected = 0;
        for (int step = 1; step <= held; step++)
        {
            expected += (int)(300 * (1 + step * 0.02f));
        }

        PressPoint hold = PressPoint.CreatePoint(Vector2.zero, 4);
        Simulation.Frame();
        if (held > 0)
        {
            hold.gameObject.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            for (int frame = 0; frame < 100 && mgr.combo_num < held; frame++)
            {
                Simulation.Frame();
            }
            hold.gameObject.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        }
        Simulation.Run(2f);

        Assert.Equal(expected.ToString(), Score);
        Assert.Equal(held, mgr.combo_num);
        Assert.Equal(rank, Rank(hold.transform.parent));
    }

    [Theory]
    [InlineData(475, 3, "Rank_S", 3)]
    [InlineData(474, 2, "Rank_S", 2)]
    [InlineData(350, 2, "Rank_S", 2)]
    [InlineData(349, 2, "Rank_S", 1)]
    [InlineData(300, 2, "Rank_S", 1)]
    [InlineData(299, 1, "Rank_A", 3)]
    [InlineData(250, 1, "Rank_A", 3)]
    [InlineData(249, 1, "Rank_A", 2)]
    [InlineData(200, 1, "Rank_A", 2)]
    [InlineData(199, 1, "Rank_A", 1)]
    [InlineData(150, 1, "Rank_A", 1)]
    [InlineData(149, 1, "Rank_B", 1)]
    [InlineData(100, 1, "Rank_B", 1)]
    [InlineData(99, 0, "Rank_C", 1)]
    [InlineData(50, 0, "Rank_C", 1)]
    [InlineData(49, 0, "Rank_D", 1)]
    public void HitRateGivesTheStarsAndTheRank(int points, byte stars, string rank, int rankNumber)
    {
        // Of 100 notes: perfects count 4 points each, and the max combo adds its length.
        int perfect = points / 5;
        int maxCombo = points - 4 * perfect;

        CMusicScoreData data = new CMusicScoreData(1, ENUM_LEVEL.EASY, 5000, perfect, 0, 0, 0, 100 - perfect, maxCombo, 100);

        Assert.Equal(points / 500f, data.HitRate);
        Assert.Equal(stars, data.Star);
        Assert.Equal(rank, data.RankImgPath);
        Assert.Equal(rankNumber, data.RankImgNumber);
    }

    [Fact]
    public void HitRateWeighsEachJudgementAndTheMaxComboAndAllComboMeansNoBreak()
    {
        CMusicScoreData allCombo = new CMusicScoreData(1, ENUM_LEVEL.HARD, 90000, 90, 10, 0, 0, 0, 100, 100);
        CMusicScoreData mixed = new CMusicScoreData(1, ENUM_LEVEL.HARD, 3000, 2, 3, 4, 1, 0, 6, 10);
        CMusicScoreData none = new CMusicScoreData(1, ENUM_LEVEL.HARD, 0, 0, 0, 0, 0, 0, 0, 0);

        Assert.Equal(0.98f, allCombo.HitRate);
        Assert.True(allCombo.AllCombo);
        Assert.Equal((4 * 2 + 3 * 3 + 2 * 4 + 6) / 50f, mixed.HitRate);
        Assert.False(mixed.AllCombo);
        Assert.Equal(0f, none.HitRate);
        Assert.False(none.AllCombo);
    }

    [Fact]
    public void AChartGivesEachLevelItsOwnBitsAndPressWinsOverContinuousOverSolo()
    {
        DianDianCsv chart = new DianDianCsv();

        Assert.True(chart.LoadCWFileCsv(
            "Key,A,B,C\nParameter,,,\nParam,,,120\nChangeTempo,,,\nTempo,,150,\nEvent,,,\nEvents,4,,\nIndex,Timing,Value\n" +
            "16,100,38\n17,200,96\n18,300.5,1184\n19,400,768\n"));

        Assert.Equal(120, chart.GetOffset());
        Assert.Equal(150f, chart.GetBPM());
        var easy = chart.GetMiddlePointData();
        var hard = chart.GetHighPointData();
        Assert.Equal(new[] { ePointCodeType.SoloHit, ePointCodeType.CotinuousHit, ePointCodeType.PressHit, ePointCodeType.None },
                     new[] { easy[0].pointcode, easy[1].pointcode, easy[2].pointcode, easy[3].pointcode });
        Assert.Equal(new[] { ePointCodeType.None, ePointCodeType.None, ePointCodeType.PressHit, ePointCodeType.CotinuousHit },
                     new[] { hard[0].pointcode, hard[1].pointcode, hard[2].pointcode, hard[3].pointcode });
        Assert.Equal(ePointCodeType.SoloHit, chart.GetNewBiePointData()[0].pointcode);
        Assert.True(easy[0].SectionHead && hard[0].SectionHead);
        Assert.False(easy[1].SectionHead);
        Assert.Equal(18, easy[2].index);
        Assert.Equal(300.5f, easy[2].timing);
    }

    /// <summary>
    /// Lets the song that is starting play to its result untouched; returns how many hold notes showed.
    /// </summary>
    static int HoldsShownPlayingUntouched(Session s)
    {
        int holds = 0;
        bool showing = false;
        bool playing = false;
        for (int frame = 0; frame < 40 * 30; frame++)   // each "show" lets a frame run
        {
            string screen = s.Do("show");
            if (screen.Contains("ResultUI")) break;
            playing |= screen.Contains("PointNum text=");   // the unused notes made at the start are not holds
            bool now = playing && screen.Contains("PressStar");
            if (now && !showing) holds++;
            showing = now;
        }
        return holds;
    }

    [Fact]
    public void AHoldRunOfFewerThanThreeEntriesMakesNoHoldNote()
    {
        // Song 1 on HARD has hold runs of 4, 4, 2 and 3 entries: three hold notes show, and played untouched the song
        // ends with its 11 tap notes and those 3 holds missed. Played as a user plays it, since the runs are read by
        // the scene's manager as the song goes.
        using var s = new Session();
        s.Servers.Accounts.Add("alice", "pw").Nickname = "Alice";
        s.LogIn("alice");
        s.Do("click 02_stageBtn");
        s.WaitFor("BTN_Start");
        s.Do("press Hard");
        s.Do("click BTN_Start");

        Assert.Equal(3, HoldsShownPlayingUntouched(s));
        s.WaitFor("Label_Miss text=\"14\"");
    }

    [Fact]
    public void AChartMayOpenWithATapAndEndOnAHoldAndTheTapRightAfterAHoldShows()
    {
        // Song 1 with a chart of four tap notes (the first opens a section) and two holds of three entries on EASY:
        // the second tap follows the first hold at once, and the second hold ends the chart. Untouched, all six miss.
        string chart = "Key,A,B,C\nParameter,,,Offset\nParam,,,0\nChangeTempo,,BPM,\nTempo,,120,\nEvent,Count,,\nEvents,10,,\n" +
                       "Index,Timing,Value\n48,6000,34\n52,6500,32\n56,7000,64\n57,7125,64\n58,7250,64\n60,7500,32\n" +
                       "64,8000,34\n68,8500,128\n69,8625,128\n70,8750,128\n";
        using var s = new Session(workingDirectory: Session.AssetsWith(Path.Combine("AssetBundle", "Music_001_android.unity3d", "Cw.csv"), _ => chart));
        s.Servers.Accounts.Add("alice", "pw").Nickname = "Alice";
        s.LogIn("alice");
        s.Do("click 02_stageBtn");
        s.WaitFor("BTN_Start");
        s.Do("click BTN_Start");

        Assert.Equal(2, HoldsShownPlayingUntouched(s));
        s.WaitFor("Label_Miss text=\"6\"");
        Assert.DoesNotContain("[exception]", s.Output);   // nothing is read past the chart's end
    }
}
