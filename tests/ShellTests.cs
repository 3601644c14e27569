using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the home screen's attendance books and reward box rest on. The reward rules run the
/// reward manager and its screen in-process; the attendance rule lives in the book scene, so it runs in the player.
/// </summary>
public class ShellTests
{
    static ShellTests()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Simulation.AssetsRoot = Path.Combine(Session.Root, "Assets");
    }

    [Fact]
    public void ANewStampShowsInTheBookOfItsEventOnThePageAfterTheBooksShownBeforeIt()
    {
        using var s = new Session();
        Account amy = Amy(s);
        // Events 102 and 104 are the profile's second and fourth books; only 104 has today's log-in still to come.
        amy.AttendanceBooks.Add(SecondBook(4, 4));
        amy.AttendanceBooks.Add(new AttendanceBook
        {
            EventID = 104, Stamps = 5, TokenNum = 1, LastTokenNum = 1, LastCheckIn = DateTime.Today.AddDays(-1),
            Prizes = { new StampPrize { RewardID = 6, TokenNum = 5, ItemID = 4, Type = ENUM_REWARD_TYPE.ePCItem, ItemNum = 1, ItemName = "Beach Ball" } },
        });
        LogIn(s, "amy");

        s.Do("click 06_AttandanceBtn");
        string screen = s.WaitFor("Book4");
        Assert.DoesNotContain("Book1", screen);
        Assert.DoesNotContain("Book3", screen);
        // Two books, so two dots; the second page (book 4) is the one shown.
        Assert.Contains("Sprite_PageCircle1 spriteName=\"PageCircle2\"", screen);
        Assert.Contains("Sprite_PageCircle2 spriteName=\"PageCircle1\"", screen);
        Assert.DoesNotContain("Sprite_PageCircle3", screen);
        // Day 2 of event 104 is the second stamp of book 4, stamped; book 2 keeps its four.
        string book4 = screen.Substring(screen.IndexOf("Book4"));
        Assert.Contains("Sprite (Frame5)", Stamp(book4, "Stamp01"));
        Assert.DoesNotContain("Sprite (Frame5)", Stamp(book4, "Stamp02"));
        string book2 = screen.Substring(screen.IndexOf("Book2"), screen.IndexOf("Book4") - screen.IndexOf("Book2"));
        Assert.Contains("Sprite (Frame5)", Stamp(book2, "Stamp03"));
        Assert.DoesNotContain("Sprite (Frame5)", Stamp(book2, "Stamp04"));
    }

    [Fact]
    public void AtTheFirstEntryTheFirstBookWithANewStampIsShownAndALaterOneKeepsAllItsStamps()
    {
        using var s = new Session();
        Account amy = Amy(s);
        // Books 2 and 3 each have a second stamp that has not been shown yet.
        amy.AttendanceBooks.Add(SecondBook(2, 1));
        amy.AttendanceBooks.Add(new AttendanceBook
        {
            EventID = 103, Stamps = 5, TokenNum = 2, LastTokenNum = 1, Progress = 1, LastCheckIn = DateTime.Today,
            Prizes = { new StampPrize { RewardID = 5, TokenNum = 5, ItemID = 3, Type = ENUM_REWARD_TYPE.ePCItem, ItemNum = 1, ItemName = "Spring Gift" } },
        });
        LogIn(s, "amy");

        s.Do("click 06_AttandanceBtn");
        s.WaitFor("Book3");
        s.Do("wait 2");
        string screen = s.Do("show");
        // Two books, and the first, book 2, is shown with its new stamp; book 3's new stamp waits for its page.
        Assert.Contains("Sprite_PageCircle1 spriteName=\"PageCircle1\"", screen);
        string book2 = screen.Substring(screen.IndexOf("Book2"), screen.IndexOf("Book3") - screen.IndexOf("Book2"));
        Assert.Contains("Sprite (Frame5)", Stamp(book2, "Stamp01"));
        string book3 = screen.Substring(screen.IndexOf("Book3"));
        Assert.Contains("Sprite (Frame5)", Stamp(book3, "Stamp00"));
        Assert.DoesNotContain("Sprite (Frame5)", Stamp(book3, "Stamp01"));
        Assert.Contains("Stamp04", book3);
    }

    [Fact]
    public void ReceiveAllIsOnOnlyWhileARewardWaits()
    {
        RewardMgr mgr = RewardHome();
        Func<bool> on = () => mgr.m_oRewardUI.transform.Find("Ancher_Top/Btn_ReceiveAll").GetComponent<UIButtonMessage>().enabled;

        mgr.SetRewardList(new List<tagRewardData> { Received(1) });
        Assert.False(on());

        mgr.SetRewardList(new List<tagRewardData> { Received(1), Waiting(2) });
        Assert.True(on());

        mgr.SetRewardReceive(Result(2, ENUM_REWARD_RECEIVE_RESULT.eToWe5Online));
        Assert.False(on());
    }

    // The parts of the home screen the reward manager uses: a "Panel" and a "Camera", where it builds the gift
    // box and the reward screen, and the string table and packet sender it reaches through Libs.
    static RewardMgr RewardHome()
    {
        Simulation.Reset();
        new GameObject("Camera").AddComponent<Camera>();
        new GameObject("Panel");
        Libs.StringMgr = CStringMgr.Instance;
        Libs.NetPacket_ = NetPacket.Instance;
        return new GameObject("RewardMgr").AddComponent<RewardMgr>();
    }

    static tagRewardData Waiting(uint serialNo)
    {
        return new tagRewardData { RewardSerialNo = serialNo, ucRewardType = (byte)ENUM_REWARD_TYPE.eShellMoney, ItemNum = 10, ItemName = "Shells " + serialNo, EndTime = "2099/01/01 00:00" };
    }

    static tagRewardData Received(uint serialNo)
    {
        tagRewardData data = Waiting(serialNo);
        data.ucIsReceive = 1;
        return data;
    }

    // The game server's answer to a claim.
    static tagReceiveResultData Result(uint serialNo, ENUM_REWARD_RECEIVE_RESULT result)
    {
        return new tagReceiveResultData { RewardSerialNo = serialNo, ReceiveResultCode = (byte)result };
    }

    // The lines of one stamp of a book on the screen.
    static string Stamp(string book, string name)
    {
        int from = book.IndexOf(name);
        Assert.True(from >= 0, name + " not in " + book);
        int next = book.IndexOf("Stamp", from + name.Length);
        return next < 0 ? book.Substring(from) : book.Substring(from, next - from);
    }

    // Amy, in no attendance book yet.
    static Account Amy(Session s)
    {
        Account amy = s.Servers.Accounts.Add("amy", "pw");
        amy.Nickname = "Amy";
        amy.AttendanceBooks.Clear();
        return amy;
    }

    // Event 102, the profile's second book, with its prizes, today's log-in already counted.
    static AttendanceBook SecondBook(byte tokenNum, byte lastTokenNum)
    {
        return new AttendanceBook
        {
            EventID = 102, Stamps = 10, TokenNum = tokenNum, LastTokenNum = lastTokenNum, Progress = 1, LastCheckIn = DateTime.Today,
            Prizes = { new StampPrize { RewardID = 3, TokenNum = 1, ItemID = 27010003, Type = ENUM_REWARD_TYPE.eShellMoney, ItemNum = 100, ItemName = "100 Shells" },
                       new StampPrize { RewardID = 4, TokenNum = 10, ItemID = 2, Type = ENUM_REWARD_TYPE.ePCItem, ItemNum = 1, ItemName = "Party Hat" } },
        };
    }

    static void LogIn(Session s, string account)
    {
        s.LogIn(account, "pw", "Button-bot-Attandance1");   // the books' prizes have come: the attendance button is unlocked
    }
}
