using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

/// <summary>
/// The start and the login jobs, each run from the start as a user runs it: commands typed into the
/// player, against the stand-in servers.
/// </summary>
public class StartTests
{
    // An account that has its player; typed into the login screen, it reaches the Game scene.
    static void LogIn(Session s, string account, string password = "pw")
    {
        s.Servers.Accounts.Add(account, password).Nickname = account;
        s.LogIn(account, password);
    }

    // A copy of Assets whose ServerInfo has these rows added, in a folder the player can be started from.
    static string AssetsWithServerInfo(string rows)
    {
        return Session.AssetsWith(Path.Combine("AssetBundle", "ServerInfo_android.unity3d", "ServerInfo.csv"), text => text + rows);
    }

    [Fact]
    public void StartShowsTheLoginScreenAndLoadsTheStartFiles()
    {
        using var s = new Session(servers: false);
        string screen = s.WaitFor("BTN_Login");
        Assert.Contains("Input_Count", screen);
        Assert.DoesNotContain("LoadingPage", screen);

        s.Do("type Input_Count alice");
        s.Do("click BTN_Login");
        screen = s.Do("show");
        Assert.Contains("Label_LoadMsg text=\"Tip:", screen);   // a loading hint from the string table

        s.Do("wait 2");   // BundleInfo, ServerInfo and the preload bundles load; then the page hides
        screen = s.Do("show");
        Assert.DoesNotContain("LoadingPage", screen);
        Assert.DoesNotContain("MsgBoxUI", screen);
    }

    [Fact]
    public void LogInWithTheTypedAccountReachesTheGameSceneAndAWrongPasswordIsRefused()
    {
        using var s = new Session();
        s.Servers.Accounts.Add("alice", "secret").Nickname = "Alice";
        s.WaitFor("BTN_Login");
        s.Do("type Input_Count alice");
        s.Do("type Input_Pass wrong");
        s.Do("click BTN_Login");
        s.WaitFor("Invalid account.");
        s.Do("click Btn_OK");

        s.Do("type Input_Pass \b\b\b\b\bsecret");
        s.Do("click BTN_Login");
        string screen = s.WaitFor("Button-bot-home1");
        Assert.DoesNotContain("MsgBoxUI", screen);
        Assert.Contains(s.Servers.Game.Connections, c => c.Account != null && c.Account.Name == "alice");
    }

    [Fact]
    public void AMaintenanceWindowOrARequiredUpdateShowsItsBoxAndDoesNotConnect()
    {
        // The week from today's start: the day before today names its end, six days on. Close to midnight the test
        // first waits for the new day, so that the player reads the window on the day it was written for.
        TimeSpan left = DateTime.Today.AddDays(1) - DateTime.Now;
        if (left < TimeSpan.FromMinutes(1)) Thread.Sleep(left + TimeSpan.FromSeconds(1));
        DateTime today = DateTime.Today;
        using (var s = new Session(workingDirectory: AssetsWithServerInfo("5," + today.DayOfWeek + " 00:00\n6," + today.AddDays(-1).DayOfWeek + " 23:59\n")))
        {
            s.WaitFor("BTN_Login");
            s.Do("type Input_Count alice");
            s.Do("click BTN_Login");
            s.WaitFor("under maintenance");
            Assert.Null(s.Servers.Accounts.Find("alice"));
        }
        using (var s = new Session(workingDirectory: AssetsWithServerInfo("14,99.0.0\n")))
        {
            s.WaitFor("BTN_Login");
            s.Do("type Input_Count alice");
            s.Do("click BTN_Login");
            s.WaitFor("A new version is available");
            s.Do("click Btn_OK");
            Assert.True(s.Exited(10000));
            Assert.Contains("[openurl] market://", s.Output);
            Assert.Null(s.Servers.Accounts.Find("alice"));
        }
    }

    [Fact]
    public void AnUnknownAccountCreatesItsRoleAndARefusedNicknameAsksAgain()
    {
        using var s = new Session();
        s.Servers.Accounts.Add("taken", "pw").Nickname = "Nemo";
        s.WaitFor("BTN_Login");
        s.Do("type Input_Count bob");
        s.Do("click BTN_Login");
        s.WaitFor("Input_Nickname");
        s.Do("type Input_Nickname Nemo");
        s.Do("click BTN_Girl");
        string screen = s.WaitFor("That name is already taken.");
        Assert.Contains("Input_Nickname", screen);

        s.Do("click Btn_OK");
        s.Do("type Input_Nickname Dory");
        s.Do("click BTN_Girl");
        s.WaitFor("Button-bot-home1");
        Assert.Equal("Dory", s.Servers.Accounts.Find("bob").Nickname);
    }

    [Fact]
    public void ADroppedConnectionShowsTheBoxTestsTheNetworkAndReturnsToLogin()
    {
        using var s = new Session();
        LogIn(s, "carol");
        foreach (var connection in s.Servers.Game.Connections) connection.Close();
        string screen = s.Do("show");
        for (int frame = 0; frame < 300 && !screen.Contains("The network is not stable"); frame++) screen = s.Do("show");
        Assert.Contains("The network is not stable", screen);   // while the network test runs
        screen = s.WaitFor("BTN_Login");
        Assert.DoesNotContain("Button-bot-home1", screen);
        Assert.DoesNotContain("The network is not stable", screen);
    }

    [Fact]
    public void LogOutFromTheSystemMenuReturnsToLoginAndClosesTheGameConnection()
    {
        using var s = new Session();
        for (int i = 0; i < 2; i++)   // and again after logging in again
        {
            LogIn(s, "dave");
            s.Do("click Btn_SystemMenu");
            s.Do("click Btn_Logout");
            s.WaitFor("BTN_Login");
            Assert.DoesNotContain(s.Servers.Game.Connections, c => c.Account != null && c.Account.Name == "dave");
        }
    }

    [Fact]
    public void TheMusicAndSoundSwitchesMuteThemAndTheChoiceSurvivesARestart()
    {
        string dataPath;
        using (var s = new Session())
        {
            LogIn(s, "erin");
            s.WaitFor("AudioMusic01 playing=\"HomeMusic\"");
            s.Do("click Btn_SystemMenu");
            s.Do("click Btn_MusicOn");
            s.Do("click Btn_SoundOn");
            s.Do("click Btn_Close");
            s.Do("click Btn_SystemMenu");   // the menu button's sound, 0.3 s
            string screen = s.Do("show");
            Assert.Contains("playing=\"HomeMusic\" muted", screen);
            Assert.Contains("AudioSound01 playing=\"ChangeScene\" muted", screen);
            dataPath = s.DataPath;
        }
        using (var s = new Session(dataPath: dataPath))
        {
            LogIn(s, "erin");
            s.WaitFor("playing=\"HomeMusic\" muted");
            s.Do("click Btn_SystemMenu");
            Assert.Contains("AudioSound01 playing=\"ChangeScene\" muted", s.Do("show"));
            s.Do("click Btn_MusicOff");
            s.Do("click Btn_SoundOff");
            s.Do("click Btn_Close");
            s.Do("click Btn_SystemMenu");
            string screen = s.Do("show");
            Assert.Contains("AudioSound01 playing=\"ChangeScene\"", screen);
            Assert.DoesNotContain("muted", screen);
        }
    }

    [Fact]
    public void OnADeviceThePlatformSignInLogsInAndAnSdkErrorOffersARetry()
    {
        using var s = new Session(platform: "Android");
        s.Servers.Accounts.Add("frank", "pw").Nickname = "Frank";
        s.WaitFor("MuseSignIn");
        s.Do("click Muse_OK");   // nothing typed: the platform answers with an error
        s.WaitFor("Btn_Retry");
        s.Do("click Btn_Retry");
        s.WaitFor("MuseSignIn");
        s.Do("type Muse_Account frank");
        s.Do("type Muse_Password pw");
        s.Do("click Muse_OK");
        Assert.DoesNotContain("The network is not stable", s.WaitFor("Button-bot-home1"));
    }

    [Fact]
    public void HoldingEscapeAtHomeAsksAndYesEndsThePlayer()
    {
        using var s = new Session();
        LogIn(s, "gina");
        s.Do("wait 1");
        s.Do("key Escape");
        s.WaitFor("Leave the game?");
        s.Do("click Btn_Yes");
        Assert.True(s.Exited(10000));
    }
}
