/*
 * Runs the player end to end through Session and the servers it starts, with one test for each
 * home-screen job. Each test adds an account with Player, logs in, types commands such as click,
 * press, swipe, key and wait, and asserts on the text that show prints. Some tests also check the
 * account's state on the server side. The one-second waits between bottom-bar clicks keep each tap
 * outside the bar's one-second debounce. Line and Part cut a printed screen down to one object's
 * line or block, so an assertion can't match text from elsewhere.
 */
using System;
using System.Linq;
using StandIn;
using Xunit;

/// <summary>
/// The home screen's jobs: bottom bar, loading page, news banner and board, attendance books, reward
/// box, gift box, session key and debug panel, each run from the start as a user runs it, against the stand-in
/// servers.
/// </summary>
public class ShellJobsTests
{
    [Fact]
    public void TheHomeScreensEntryButtonsEnterTheirScenes()
    {
        // Disposing the session at the end types quit, kills the player if it is still running
        // after five seconds, and stops the servers.
        using var s = new Session();
        Player(s, "hal");
        s.LogIn("hal");
        s.Do("wait 1");

        s.Do("click GotoICallCall");
        // WaitFor alternates show with half-second waits of simulated time for up to 30 seconds,
        // and fails the test with the last screen if the text never appears.
        s.WaitFor("Name text=\"hal\"");
        s.Do("wait 1");
        s.Do("click 01_homeBtn");
        s.WaitFor("GotoAquarium");
        s.Do("wait 1");
        s.Do("click GotoAquarium");
        s.WaitFor("Label_ShellNumber");
        s.Do("wait 1");
        s.Do("click 01_homeBtn");
        s.WaitFor("GotoMainStage");
        s.Do("wait 1");
        s.Do("click GotoMainStage");
        s.WaitFor("Label_Name text=");
        s.Do("wait 1");
        s.Do("click 01_homeBtn");
        s.WaitFor("Btn_News");
        s.Do("wait 1");
        s.Do("click Btn_News");
        s.WaitFor("Sprite_Page1");
    }

    [Fact]
    public void TheBottomBarSwitchesScenesIgnoresASecondPressAndKeepsAttendanceLockedWithoutStampData()
    {
        using var s = new Session();
        Account bea = Player(s, "bea");
        // With no books the server sends no stamp data, so the attendance button below keeps its
        // locked Attandance3 art and a click leaves HomeUI in place.
        bea.AttendanceBooks.Clear();   // no events: the server sends no stamp data
        s.LogIn("bea");
        s.Do("wait 1");

        s.Do("click 06_AttandanceBtn");
        s.Do("wait 1");
        string screen = s.Do("show");
        Assert.Contains("HomeUI", screen);
        Assert.Contains("Background spriteName=\"Button-bot-Attandance3\"", screen);

        s.Do("click 05_newsBtn");
        screen = s.WaitFor("Sprite_Page1");
        Assert.Contains("Background spriteName=\"Button-bot-news1\"", screen);
        Assert.Contains("Background spriteName=\"Button-bot-home2\"", screen);

        // This tap comes within a second of the switch to news, so half a second later the news
        // page must still show; the click after the next one-second wait is the one that switches
        // back.
        s.Do("click 01_homeBtn");   // within a second of the last switch
        s.Do("wait 0.5");
        Assert.Contains("Sprite_Page1", s.Do("show"));

        s.Do("wait 1");
        s.Do("click 01_homeBtn");
        screen = s.WaitFor("HomeUI");
        Assert.Contains("Background spriteName=\"Button-bot-home1\"", screen);
        Assert.Contains("Background spriteName=\"Button-bot-news2\"", screen);
    }

    [Fact]
    public void TheLoadingPageShowsItsHintAndProgressWhileLoadingAndHidesAfter()
    {
        using var s = new Session();
        Player(s, "lea");
        s.WaitFor("BTN_Login");
        s.Do("type Input_Count lea");
        s.Do("type Input_Pass pw");
        s.Do("click BTN_Login");
        string screen = s.Do("show");
        // Polls up to five 0.03-second steps until a label ends in a percent sign, keeping the
        // wait's output along with the show; the pattern accepts only 10% through 90%.
        for (int frame = 0; frame < 5 && !screen.Contains("%\""); frame++) screen = s.Do("wait 0.03") + s.Do("show");
        Assert.Contains("Label_LoadMsg text=\"Tip:", screen);
        Assert.Matches("Label_LoadProgress text=\"[1-9]0%\"", screen);
        Assert.DoesNotContain("LoadingPage", s.WaitFor("Button-bot-Attandance1"));

        // The attendance book keeps the page until its own art has loaded, then hides it.
        s.Do("wait 1");   // past the bottom bar's debounce
        s.Do("click 06_AttandanceBtn");
        Assert.DoesNotContain("LoadingPage", s.WaitFor("Book1"));
    }

    [Fact]
    public void TheHomeNewsBannerAnimates()
    {
        using var s = new Session();
        Player(s, "ned");
        s.LogIn("ned");
        s.WaitFor("Btn_News spriteName=\"Bar");
        // Bar1, Bar2, Bar3 at five frames a second, over and over.
        var frames = Enumerable.Range(0, 8).Select(i => { s.Do("wait 0.1"); return Line(s.Do("show"), "Btn_News").Trim(); }).Distinct().ToList();
        // Eight samples 0.1 seconds apart span 0.8 seconds, which is four frame changes at five
        // frames a second, so all three bars appear; a fourth distinct line would mean something
        // else on that line changed.
        Assert.Equal(3, frames.Count);
    }

    [Fact]
    public void TheNewsBoardTurnsPagesOnASwipeWithItsDotsAndEscapeReturnsHome()
    {
        using var s = new Session();
        Player(s, "nia");
        s.LogIn("nia");
        s.Do("wait 1");
        s.Do("click 05_newsBtn");
        string screen = s.WaitFor("Sprite_Page3");
        // The news bundle has three pages: pages 4 and 5 and their dots are hidden.
        Assert.DoesNotContain("Sprite_Page4", screen);
        Assert.DoesNotContain("Sprite_PageCircle4", screen);
        Assert.Contains("Sprite_PageCircle1 spriteName=\"PageCircle1\"", screen);

        // From x 900 to x 200 at the same height, a leftward drag; the first dot then shows
        // PageCircle2 and the second shows PageCircle1, marking page 2.
        s.Do("swipe 900 400 200 400");   // to the left: the next page
        screen = s.Do("show");
        Assert.Contains("Sprite_PageCircle1 spriteName=\"PageCircle2\"", screen);
        Assert.Contains("Sprite_PageCircle2 spriteName=\"PageCircle1\"", screen);
        s.Do("swipe 600 400 600 400");   // a tap leaves the page
        Assert.Contains("Sprite_PageCircle2 spriteName=\"PageCircle1\"", s.Do("show"));
        s.Do("swipe 800 400 1100 400");  // to the right, from the right half: back
        Assert.Contains("Sprite_PageCircle1 spriteName=\"PageCircle1\"", s.Do("show"));

        s.Do("key Escape");
        s.WaitFor("Go back to the main page?");
        s.Do("click Btn_Yes");
        s.WaitFor("HomeUI");
    }

    [Fact]
    public void ANewPlayersFirstCheckInStampsTheBookAndGivesItsPrizeOnceWithTheGiftBox()
    {
        using var s = new Session();
        Account cat = Player(s, "cat");
        s.LogIn("cat");
        string screen = s.WaitFor("GiftBox_Normal");
        Assert.Contains("NotifyNewStamp", screen);

        s.Do("click 06_AttandanceBtn");
        screen = s.WaitFor("You got 50 Shells!");   // event 101: seven days, 50 Shells on the first
        Assert.DoesNotContain("NotifyNewStamp", screen);
        // Cuts the screen from Book1 to Book2 so the stamp checks can't match the second book's
        // lines.
        string book1 = screen.Substring(screen.IndexOf("Book1"), screen.IndexOf("Book2") - screen.IndexOf("Book1"));
        Assert.Contains("Progress text=\"1 / 1\"", book1);
        Assert.Contains("Sprite (Frame1) spriteName=\"Frame2\"", Part(book1, "Stamp00", "Stamp01"));
        Assert.Contains("Sprite (Frame5)", Part(book1, "Stamp00", "Stamp01"));
        Assert.DoesNotContain("Sprite (Frame5)", Part(book1, "Stamp01", "Stamp02"));
        // Account state is read under Servers.Sync, as every server-side check in these tests
        // does.
        lock (s.Servers.Sync)
        {
            // Exactly one unclaimed 50 Shells reward shows that the first stamp's prize was added
            // once.
            Assert.Single(cat.Rewards, r => r.ItemName == "50 Shells" && !r.Received);
        }
        s.Do("click Btn_OK");

        s.Do("wait 1");
        s.Do("click 01_homeBtn");
        s.WaitFor("HomeUI");
        // The gift box is pressed rather than clicked; a later test shows that a press plays the
        // opening before RewardUI appears.
        s.Do("press Gift(Clone)");
        Assert.Contains("50 Shells", s.WaitFor("RewardUI(Clone)"));
        s.Do("click Btn_Close");
        s.Do("wait 1");
        s.Do("click 06_AttandanceBtn");
        screen = s.WaitFor("Stamp06");
        s.Do("wait 1");
        screen = s.Do("show");
        // Reopening the book shows no prize message, so the first check-in paid out only once,
        // while Stamp00 keeps its Frame2 art.
        Assert.DoesNotContain("You got", screen);
        Assert.Contains("Sprite (Frame1) spriteName=\"Frame2\"", Part(screen.Substring(screen.IndexOf("Book1")), "Stamp00", "Stamp01"));
    }

    [Fact]
    public void RewardsAreListedWithEndTimesReceivedOneOrAllAndOnlyOnce()
    {
        using var s = new Session();
        Account rita = Player(s, "rita");
        // AddReward returns the reward object, which is kept so the test can read its End and
        // Received while the player claims it.
        Reward shells = rita.AddReward(27010002, ENUM_REWARD_TYPE.eShellMoney, 50, "50 Shells", "Welcome gift");
        Reward sticker = rita.AddReward(1, ENUM_REWARD_TYPE.ePCItem, 1, "Sticker Pack", "Event prize");
        s.LogIn("rita");
        s.WaitFor("GiftBox_Normal");
        s.Do("press Gift(Clone)");
        string screen = s.WaitFor("RewardUI(Clone)");
        // The block from object 99999 to 99998, which these assertions expect to be the shells
        // row.
        string row = Part(screen, "99999", "99998");
        Assert.Contains("Label_RewardName text=\"50 Shells\"", row);
        Assert.Contains("Label_RewardNum text=\"50\"", row);
        Assert.Contains("Label_RewardSource text=\"Welcome gift\"", row);
        Assert.Contains("Label_RewardExpireTime text=\"Expires: " + shells.End.ToString("yyyy/MM/dd HH:mm") + "\"", row);

        s.Do("press 99999");
        // The row is pressed before its Btn_Receive child is clicked; only the shells reward is
        // claimed, as the locked check below requires.
        s.Do("click 99999/Btn_Receive");
        screen = s.WaitFor("Sprite_ReceivedLabel spriteName=\"ToAqua\"");
        Assert.Contains("MsgBoxUI", screen);
        lock (s.Servers.Sync) Assert.True(shells.Received && !sticker.Received);

        s.Do("click Btn_ReceiveAll");
        screen = s.WaitFor("Sprite_ReceivedLabel spriteName=\"ToWE5online\"");
        Assert.Contains("All rewards received.", screen);
        lock (s.Servers.Sync) Assert.True(sticker.Received);

        // Received: the row offers no receive button, and receive-all claims nothing.
        s.Do("press 99999");
        Assert.DoesNotContain("Btn_Receive", Part(s.Do("show"), "99999", "99998"));
        s.Do("click Btn_ReceiveAll");
        s.Do("wait 0.5");
        Assert.DoesNotContain("could not", s.Do("show"));
        // Output is the player's whole log, so this proves no refusal was printed at any point,
        // not only on the current screen.
        Assert.DoesNotContain("already been received", s.Output);

        // The shells went to the aquarium: 500, the welcome gift's 50 and the books' first prizes, 50 and 100.
        s.Do("click Btn_OK");
        s.Do("click Btn_Close");
        s.Do("wait 1");
        s.Do("click 03_aquaBtn");
        s.WaitFor("Label_ShellNumber text=\"700\"");
    }

    [Fact]
    public void PressingTheGiftBoxPlaysTheOpeningThenShowsTheRewardScreen()
    {
        using var s = new Session();
        Account gil = Player(s, "gil");
        gil.AddReward(27010002, ENUM_REWARD_TYPE.eShellMoney, 20, "20 Shells", "Welcome gift");
        s.LogIn("gil");
        s.WaitFor("GiftBox_Normal");

        s.Do("press Gift(Clone)");
        string screen = s.Do("show");
        // Right after the press the closed box is gone, the opening art plays and no reward screen
        // shows yet; 0.2 seconds later the GiftBox_Open line differs, so its frames advance.
        Assert.DoesNotContain("GiftBox_Normal", screen);
        Assert.Contains("GiftBox_Open spriteName=\"GiftBox_Open", screen);
        Assert.Contains("white", screen);
        Assert.DoesNotContain("RewardUI(Clone)", screen);
        s.Do("wait 0.2");
        Assert.NotEqual(Line(screen, "GiftBox_Open"), Line(s.Do("show"), "GiftBox_Open"));

        screen = s.WaitFor("RewardUI(Clone)");
        Assert.Contains("20 Shells", screen);
        Assert.Contains("GiftBox_Normal", screen);   // closed again for the next time
    }

    [Fact]
    public void ThePlatformsSessionKeyRefreshIsAnsweredByTheServerAndTheKeyKept()
    {
        // On the Android platform sign-in goes through the Muse screen, so Session.LogIn and its
        // BTN_Login are not used.
        using var s = new Session(platform: "Android");
        Account kim = Player(s, "kim");
        s.WaitFor("MuseSignIn");
        s.Do("type Muse_Account kim");
        s.Do("type Muse_Password pw");
        s.Do("click Muse_OK");
        s.WaitFor("Button-bot-Attandance1");
        // The account has no session key until the refresh button is clicked.
        lock (s.Servers.Sync) Assert.Null(kim.SessionKey);

        s.Do("click Muse_RefreshSession");
        string key = null;
        // Allows up to 50 steps of 0.1 seconds, five simulated seconds, for the server to record a
        // key; the screen must then show that same key.
        for (int i = 0; i < 50 && key == null; i++)
        {
            s.Do("wait 0.1");
            lock (s.Servers.Sync) key = kim.SessionKey;
        }
        Assert.NotNull(key);
        s.WaitFor("Muse_SessionKey text=\"" + key + "\"");
    }

    [Fact]
    public void TheDebugPanelButtonShowsAndHidesTheLogWithTheLoggedLines()
    {
        using var s = new Session();
        Player(s, "deb");
        s.LogIn("deb");
        // The log label is absent until the debug button is clicked; the button's sprite is
        // Icon-Light1 while the log shows and Icon-Light2 once it is hidden.
        Assert.DoesNotContain("Label_DebugMsg", s.Do("show"));

        s.Do("click Button_DebugMsg");
        string screen = s.Do("show");
        Assert.Contains("Sprite_DebugBtn spriteName=\"Icon-Light1\"", screen);
        // Part limits the check to the text between the log label and the button, where the change
        // to the Home scene must be logged.
        Assert.Contains("Change Scene!Home", Part(screen, "Label_DebugMsg", "Button_DebugMsg"));

        s.Do("click Button_DebugMsg");
        screen = s.Do("show");
        Assert.DoesNotContain("Label_DebugMsg", screen);
        Assert.Contains("Sprite_DebugBtn spriteName=\"Icon-Light2\"", screen);
    }

    [Fact]
    public void TheInspectorTestSwitchesPrintWhatTheyRead()
    {
        using var s = new Session(verbose: true);
        Player(s, "tess");
        s.LogIn("tess");
        string output = s.Output;
        // Test, as the Game scene sets it: "idiot" is a whole-word filter entry, not a portion one.
        Assert.Contains("[log] IDIOT -Portion Result: False", output);
        Assert.Contains("[log] idiot -Inentify Result: True", output);
        // ReaderTest: each table's data rows from Resources/testfile, field by field, without the type row.
        Assert.Contains("[log] Song\n[log] 1\n[log] SongOne\n[log] 120\n[log] ____", output);
        Assert.Contains("[log] Fish\n[log] 11\n[log] Clownfish\n[log] ____", output);
        Assert.DoesNotContain("[exception]", output);
    }

    // An account with its player.
    static Account Player(Session s, string name)
    {
        // Every account gets the password pw, which Session.LogIn types by default, and a nickname
        // equal to its name.
        Account account = s.Servers.Accounts.Add(name, "pw");
        account.Nickname = name;
        return account;
    }

    // The screen's first line naming this object.
    static string Line(string screen, string name)
    {
        // First throws if no line starts with the name, which fails the test; leading whitespace
        // is ignored.
        return screen.Split('\n').First(l => l.TrimStart().StartsWith(name));
    }

    // The screen from one object's line up to the next object's.
    static string Part(string screen, string from, string to)
    {
        int start = screen.IndexOf(from);
        Assert.True(start >= 0, from + " not on the screen:\n" + screen);
        // The search for the end marker starts past the start marker, so the start's own text is
        // never taken as the end; if the end marker is missing, the rest of the screen is
        // returned.
        int end = screen.IndexOf(to, start + from.Length);
        return end < 0 ? screen.Substring(start) : screen.Substring(start, end - start);
    }
}
