using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using Xunit;

/// <summary>
/// The rhythm game's jobs, each run from the start as a user runs it: log in, the bottom menu's stage
/// button, then the song selection, the song and its result, against the stand-in game server. The songs are the
/// shipped ones: song 1 (120 BPM, 20 s) and song 2 (100 BPM, 18 s), whose charts are in Assets/AssetBundle/Music_00N.
/// </summary>
public class MusicJobsTests
{
    const float Frame = 1f / 30f;

    // Song 1 on EASY: the tap notes' chart times (ms), and the holds' first entries (the run of two at 12000 is none).
    static readonly int[] Song1Taps = { 6000, 6500, 7000, 9000, 11000, 12500, 14000, 15000, 16000, 16500 };
    static readonly int[] Song1Holds = { 8000, 10000 };
    // Song 2 on EASY.
    static readonly int[] Song2Taps = { 7200, 7800, 10800, 13200, 14400 };
    static readonly int[] Song2Holds = { 9600, 12000 };

    // An account with its player, typed into the login screen; it reaches the Game scene.
    static Account LogIn(Session s, string name)
    {
        Account account = s.Servers.Accounts.Add(name, "pw");
        account.Nickname = char.ToUpper(name[0]) + name.Substring(1);
        s.LogIn(name);
        return account;
    }

    static string OpenSongSelection(Session s)
    {
        s.Do("click 02_stageBtn");
        return s.WaitFor("Label_Name text=");
    }

    // Lets one frame run at a time until the screen shows what is asked for. Each command the session types runs one
    // frame after it (its end mark is a "wait 0"), so a "show" is a frame.
    static string Until(Session s, Func<string, bool> done, float seconds = 30)
    {
        for (int frame = 0; frame < seconds / Frame; frame++)
        {
            string screen = s.Do("show");
            if (done(screen)) return screen;
        }
        Assert.Fail("never happened; last screen:\n" + s.Do("show"));
        return null;
    }

    // The tap notes on screen not judged yet (a waiting note shows its number; the unused ones show none).
    static int LiveTaps(string screen) => screen.Split('\n').Count(line => line.Contains("PointNum text="));

    /// <summary>
    /// Plays the song that is starting: taps each tap note d ms before its perfect moment (tapDs[i], null leaves it),
    /// presses each hold as it shows when held[i] says so and keeps pressing to its end. The notes' times come from
    /// the chart, counted in frames from the one in which the first note showed. Returns the screens seen in play.
    /// </summary>
    static List<string> Play(Session s, float bpm, int[] taps, int?[] tapDs, int[] holds, bool[] held)
    {
        float beat = 60f / bpm;
        List<string> screens = new List<string>();
        screens.Add(Until(s, screen => { screens.Add(screen); return LiveTaps(screen) > 0; }));
        // A note's perfect moment is 1.5 beats after it shows. A command typed after frame f is taken in frame f + 1,
        // before the notes move on in that frame.
        var actions = new SortedDictionary<int, string>();
        for (int i = 0; i < taps.Length; i++)
        {
            if (tapDs[i] == null) continue;
            float shows = (taps[i] - taps[0]) / 1000f;
            actions.Add((int)Math.Round((shows + 1.5f * beat - tapDs[i].Value / 1000f) / Frame) - 1, "press HitPoint(Clone)/PointAndFrame/Point");
        }
        for (int i = 0; i < holds.Length; i++)
        {
            if (held[i]) actions.Add((int)Math.Round((holds[i] - taps[0]) / 1000f / Frame) + 5, "press PressPoint(Clone)/PressStar");
        }
        int frame = 1;   // the frame of the "show" that saw the first note
        foreach (KeyValuePair<int, string> action in actions)
        {
            Assert.True(action.Key >= frame, "two actions too close: " + action.Key);
            while (frame < action.Key)
            {
                screens.Add(s.Do("show"));
                frame++;
            }
            s.Do(action.Value);
            frame += 3;   // a press runs two frames, then its end mark one
        }
        return screens;
    }

    static string Result(Session s) => s.WaitFor("Rank0 spriteName=", 40);

    [Fact]
    public void SongSelectionShowsTheAlbumWithTheChosenSongItsPreviewAndMyStars()
    {
        using var s = new Session();
        Account alice = LogIn(s, "alice");
        lock (s.Servers.Sync) alice.MusicRecords[(1, 0)] = new MusicRecord { Score = 5000, Star = 2 };

        OpenSongSelection(s);
        string screen = Until(s, sc => sc.Contains("Star2"));

        Assert.Contains("Label_Name text=\"Song One\"", screen);
        Assert.Contains("Label_Singer text=\"Singer One\"", screen);
        Assert.Contains("AudioMusic01 playing=\"Music\"", screen);
        Assert.Contains("Star1", screen);
        Assert.DoesNotContain("Star3", screen);
        Assert.Equal(5, screen.Split('\n').Count(line => line.Trim() == "Album spriteName=\"Album\""));
    }

    [Fact]
    public void DraggingTheCoversBrowsesAroundTheListAndTheChosenLevelStartsTheSong()
    {
        using var s = new Session();
        LogIn(s, "alice");
        OpenSongSelection(s);

        s.Do("drag Main 100 0");   // to the right: the previous song, which is the last one
        s.Do("wait 1");
        Assert.Contains("Label_Name text=\"Song Two\"", s.Do("show"));
        s.Do("drag Main -100 0");
        s.Do("wait 1");
        s.Do("drag Main -100 0");  // past the last song: the first again, then the second
        s.Do("wait 1");
        Assert.Contains("Label_Name text=\"Song Two\"", s.Do("show"));

        s.Do("click BTN_Record");  // the ranking hides the song list; a click on the middle cover brings it back
        s.WaitFor("TabTopUI");
        Assert.DoesNotContain("BTN_Start", s.Do("show"));
        s.Do("click Main");
        s.WaitFor("BTN_Start");

        s.Do("press Hard");
        string screen = s.Do("show");
        Assert.Contains("Buttom spriteName=\"Button-Hard2\"", screen);
        Assert.Contains("Buttom spriteName=\"Button-Easy1\"", screen);
        s.Do("click BTN_Start");
        screen = Until(s, sc => sc.Contains("Time text=") && !sc.Contains("Time text=\"00:00\""));
        Assert.Contains("Time text=\"00:18\"", screen);   // song two is 18 s long
    }

    [Fact]
    public void PlayingASongJudgesTapsAndHoldsCountsUpAndReturnsWithTheScore()
    {
        using var s = new Session();
        Account alice = LogIn(s, "alice");
        OpenSongSelection(s);
        s.Do("click BTN_Start");

        // The first note a little late (perfect), the second 250 ms early (cool), the rest left; the first hold held.
        List<string> screens = Play(s, 120, Song1Taps, new int?[] { -120, 250, null, null, null, null, null, null, null, null },
                                    Song1Holds, new[] { true, false });

        Assert.Contains(screens, sc => sc.Contains("Ready_123 spriteName=\"Ready-"));
        Assert.Contains(screens, sc => sc.Contains("Rank spriteName=\"Rank-Perfect\"") && sc.Contains("Label_Record text=\"1000\""));
        Assert.Contains(screens, sc => sc.Contains("Rank spriteName=\"Rank-Cool\"") && sc.Contains("Combo text=\"2\""));
        Until(s, sc => sc.Contains("Label_Record text=\"2667\""));   // and 4 hold steps: 306 + 312 + 317 + 324

        string screen = Result(s);
        screen = s.WaitFor("Label_Hit text=\"34%\"");
        Assert.Contains("Label_Score text=\"2667\"", screen);
        Assert.Contains("Label_Perfect text=\"5\"", screen);
        Assert.Contains("Label_Cool text=\"1\"", screen);
        Assert.Contains("Label_Miss text=\"9\"", screen);   // 8 tap notes and the hold let pass
        lock (s.Servers.Sync) Assert.Equal(2667u, alice.MusicRecords[(1, 0)].Score);
    }

    [Fact]
    public void PauseStopsTheSongContinueResumesRestartBeginsAgainAndQuitLeavesWithNoScore()
    {
        using var s = new Session();
        Account alice = LogIn(s, "alice");
        OpenSongSelection(s);
        s.Do("click BTN_Start");
        Until(s, sc => LiveTaps(sc) > 0);

        s.Do("click PauseBtn");
        string paused = s.Do("show");
        s.Do("wait 3");
        string screen = s.Do("show");
        Assert.Contains("ContinuBtn", screen);
        Assert.DoesNotContain("playing=\"Music\"", screen);
        Assert.Equal(1, LiveTaps(screen));   // the note waits: no miss
        Assert.DoesNotContain("Rank-Miss", screen);
        Assert.Equal(paused.Split('\n').First(l => l.Contains("Time text=")), screen.Split('\n').First(l => l.Contains("Time text=")));

        s.Do("click ContinuBtn");
        screen = s.Do("show");
        Assert.Contains("Ready spriteName=\"Ready\"", screen);   // the countdown first
        Assert.DoesNotContain("playing=\"Music\"", screen);
        screen = s.WaitFor("playing=\"Music\"", 5);
        Assert.DoesNotContain("ContinuBtn", screen);

        s.Do("click PauseBtn");
        s.Do("click RestartBtn");
        screen = s.Do("show");
        Assert.Contains("Time text=\"00:19\"", screen);
        Assert.Contains("Label_Record text=\"0\"", screen);
        Assert.Equal(0, LiveTaps(screen));
        Until(s, sc => LiveTaps(sc) > 0);

        s.Do("click PauseBtn");
        s.Do("click BackToSelectBtn");
        screen = s.WaitFor("BTN_Start");
        Assert.DoesNotContain("ResultUI", screen);
        lock (s.Servers.Sync) Assert.Empty(alice.MusicRecords);
    }

    [Fact]
    public void TheResultShowsAllComboAndABetterScoreGetsTheBadgeAndIsUploaded()
    {
        using var s = new Session();
        Account alice = LogIn(s, "alice");
        lock (s.Servers.Sync) alice.MusicRecords[(2, 0)] = new MusicRecord { Score = 7000, Star = 2 };
        OpenSongSelection(s);
        s.Do("drag Main 100 0");
        s.Do("wait 1");
        s.Do("click BTN_Start");

        Play(s, 100, Song2Taps, new int?[] { -120, -120, -120, -120, -120 }, Song2Holds, new[] { true, true });

        Result(s);
        string screen = s.WaitFor("TopRecord spriteName=");
        Assert.Contains("Label_Score text=\"7514\"", screen);
        Assert.Contains("Label_Perfect text=\"11\"", screen);
        Assert.Contains("Label_Miss text=\"0\"", screen);
        Assert.Contains("Label_Hit text=\"100%\"", screen);
        Assert.Contains("Star3", screen);
        Assert.Contains("Rank2 spriteName=\"Rank_S\"", screen);
        Assert.Contains("AllCombo spriteName=", screen);
        lock (s.Servers.Sync)
        {
            Assert.Equal(7514u, alice.MusicRecords[(2, 0)].Score);
            Assert.Equal(3, alice.MusicRecords[(2, 0)].Star);
        }

        s.Do("click BTN_ResultBack");
        screen = s.WaitFor("BTN_Start");
        Assert.DoesNotContain("ResultUI", screen);
    }

    [Fact]
    public void AfterALogOutTheNextAccountSeesNoneOfTheStarsAndItsFirstPlayIsItsTopRecord()
    {
        using var s = new Session();
        Account alice = LogIn(s, "alice");
        lock (s.Servers.Sync) alice.MusicRecords[(1, 0)] = new MusicRecord { Score = 9000, Star = 3 };
        OpenSongSelection(s);
        Until(s, sc => sc.Contains("Star3"));
        s.Do("wait 1");
        s.Do("click 01_homeBtn");
        s.WaitFor("Btn_SystemMenu");
        s.Do("click Btn_SystemMenu");
        s.Do("click Btn_Logout");

        LogIn(s, "bob");
        OpenSongSelection(s);
        s.Do("wait 1");
        Assert.DoesNotContain("Star1", s.Do("show"));
        s.Do("click BTN_Start");
        Play(s, 120, Song1Taps, new int?[] { -120, 250, null, null, null, null, null, null, null, null }, Song1Holds, new[] { true, false });
        Result(s);
        Assert.Contains("Label_Score text=\"2667\"", s.WaitFor("TopRecord spriteName="));
    }

    [Fact]
    public void RecordsRankMyFriendsOnTheSongAndByStarsAndWithoutFriendsTheNoticeShows()
    {
        using (var s = new Session())
        {
            Account bob = s.Servers.Accounts.Add("bob", "pw");
            bob.Nickname = "Bob";
            bob.Bot = true;
            bob.MusicRecords[(1, 1)] = new MusicRecord { Score = 9000, Star = 1 };
            bob.MusicRecords[(2, 0)] = new MusicRecord { Score = 8000, Star = 1 };
            Account alice = s.Servers.Accounts.Add("alice", "pw");
            alice.Befriend(bob);
            alice.MusicRecords[(1, 0)] = new MusicRecord { Score = 5000, Star = 3 };
            LogIn(s, "alice");
            OpenSongSelection(s);

            s.Do("click BTN_Record");
            string screen = s.WaitFor("Name text=\"Bob\"");
            Assert.DoesNotContain("NoFriendUI", screen);
            Assert.Matches("0001\\s+Rank text=\"1\"\\s+Name text=\"Bob\"\\s+Level spriteName=\"Pic-Hard\"\\s+Record text=\"9000\"", screen);
            Assert.Matches("0002\\s+Rank text=\"2\"\\s+Name text=\"Alice\"\\s+Level spriteName=\"Pic-Easy\"\\s+Record text=\"5000\"", screen);
            string mine = screen.Substring(screen.IndexOf("MyRecordUI"));
            Assert.Matches("^MyRecordUI\\s+Background[^\\n]*\\s+Rank text=\"2\"\\s+Name text=\"Alice\"\\s+Level spriteName=\"Pic-Easy\"\\s+Record text=\"5000\"", mine);

            s.Do("press TabStarUI");
            screen = s.WaitFor("Type spriteName=\"Pic-Star\"");
            Assert.DoesNotContain("AlbumPanel", screen);
            Assert.Matches("0001\\s+Rank text=\"1\"\\s+Name text=\"Alice\"\\s+Record text=\"3\"", screen);
            Assert.Matches("0002\\s+Rank text=\"2\"\\s+Name text=\"Bob\"\\s+Record text=\"2\"", screen);

            s.Do("press TabTopUI");
            s.WaitFor("Record text=\"9000\"");
        }
        using (var s = new Session())
        {
            LogIn(s, "carol");
            OpenSongSelection(s);
            s.Do("click BTN_Record");
            string screen = s.WaitFor("NoFriendUI");
            Assert.DoesNotContain("0001", screen);
        }
    }

    [Fact]
    public void TheHomeSceneLoopsItsMusic()
    {
        using var s = new Session();
        LogIn(s, "alice");
        s.WaitFor("AudioMusic01 playing=\"HomeMusic\"");
        s.Do("wait 12");   // longer than the 8 s piece
        Assert.Contains("AudioMusic01 playing=\"HomeMusic\"", s.Do("show"));
    }
}
