/*
 * Runs the social screen end to end through a Session. Each test seeds accounts, friendships and
 * lovers directly on the session's server objects, logs the human player in and opens the screen.
 * It then drives the screen with text commands such as click, type, drag, wait and show, and
 * checks the dumped screen text or the account objects. The helpers build players, open the screen
 * and wait for the friend rows, cut one row's block out of a dump, order rows by height, and poll
 * a condition. Accounts must exist before LogIn, and OpenICallCall must run before any row
 * command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using StandIn;
using Xunit;

/// <summary>
/// The social jobs, each run from the start as a user runs it: Alice logs in and opens ICallCall
/// from the bottom menu; her friends are bots, second players the stand-in game server plays.
/// </summary>
public class SocialJobsTests
{
    // The chat histories go beside the data folder, so each session gets a folder of its own.
    static Session NewSession(string dataPath = null)
    {
        // The default data path is a "data" folder inside a fresh temp directory, so its parent,
        // where chat histories land, is unique per session. Tests that read or write those files
        // pass their own path so they know the parent.
        return new Session(dataPath: dataPath ?? Path.Combine(Directory.CreateTempSubdirectory("social").FullName, "data"));
    }

    static Account Player(Session s, string nickname, bool bot = true)
    {
        // The login name is the lowercased nickname, so "Alice" logs in as "alice", which is what
        // OpenICallCall types. Every player but the one logged in defaults to a bot.
        Account account = s.Servers.Accounts.Add(nickname.ToLowerInvariant(), "pw");
        account.Nickname = nickname;
        account.Bot = bot;
        return account;
    }

    // Alice, with Bob, an online friend.
    static Account Alice(Session s, out Account bob)
    {
        Account alice = Player(s, "Alice", bot: false);
        bob = Player(s, "Bob");
        alice.Befriend(bob);
        return alice;
    }

    static string OpenICallCall(Session s)
    {
        s.LogIn("alice");
        // Her own card's name appears before the friend rows, so the first wait succeeds before
        // the list is drawn.
        s.Do("click 04_iCallCallBtn");
        s.WaitFor("Name text=\"Alice\"");
        // Every caller must befriend an account nicknamed Bob, because this wait is what tells it
        // that the friend rows are on screen.
        return s.WaitFor("Name text=\"Bob\"");   // the last list the server sends
    }

    // The part of the screen from a line holding `from` to the next `to`.
    static string Block(string screen, string from, string to)
    {
        int at = screen.IndexOf(from);
        // On a miss, the whole screen is put in the failure message.
        Assert.True(at >= 0, "no " + from + " in\n" + screen);
        // The search for `to` starts after `from`, so a `to` that also occurs inside `from` is not
        // taken. With no later `to`, the block runs to the end of the screen.
        int end = screen.IndexOf(to, at + from.Length);
        return screen.Substring(at, (end < 0 ? screen.Length : end) - at);
    }

    // The rows' Name labels from the top of the screen down, as `where` places the rows.
    static string[] TopToBottom(Session s, params string[] rows)
    {
        string screen = s.Do("show");
        var placed = new List<(float Y, string Name)>();
        foreach (string row in rows)
        {
            // Captures the Name label that sits on the line right after each occurrence of the row
            // object in the dump. Matches come in dump order, which the "#n" ordinal below relies
            // on `where` sharing.
            MatchCollection names = Regex.Matches(screen, "\\s" + Regex.Escape(row) + "\\n\\s+Name text=\"([^\"]*)\"");
            for (int i = 0; i < names.Count; i++)
            {
                // The second space-separated word of the `where` answer is read as the row's Y.
                string y = s.Do("where " + row + "#" + (i + 1)).Split(' ')[1];
                // Invariant culture, so a '.' decimal parses whatever the machine's locale.
                placed.Add((float.Parse(y, CultureInfo.InvariantCulture), names[i].Groups[1].Value));
            }
        }
        // Higher Y is nearer the top. For example, a header at Y 300 comes before a row at 260,
        // and equal heights keep insertion order because OrderByDescending is stable.
        return placed.OrderByDescending(p => p.Y).Select(p => p.Name).ToArray();
    }

    static void Until(Session s, Func<bool> condition)
    {
        // The condition is checked once before any waiting, then up to 50 more times with 0.2 s of
        // player time between checks, about 10 s in all, before the bare assert fails.
        bool met = condition();
        for (int i = 0; i < 50 && !met; i++)
        {
            s.Do("wait 0.2");
            met = condition();
        }
        Assert.True(met);
    }

    [Fact]
    public void TheFriendListShowsMyCardTheGroupsLoversFirstAndTheFriendCount()
    {
        using var s = NewSession();
        Account alice = Player(s, "Alice", bot: false);
        // Dan is befriended first, so his coming out below Bob shows that online friends are
        // listed above offline ones.
        Account dan = Player(s, "Dan");   // a friend before Bob, but offline
        dan.BotOnline = false;
        alice.Befriend(dan);
        alice.Befriend(Player(s, "Bob"));
        Account carol = Player(s, "Carol");
        alice.Lovers.Add(carol.Idx);
        carol.Lovers.Add(alice.Idx);

        string screen = OpenICallCall(s);
        // Group headers carry their member count: "Lovers(1)" over Carol, then "Friends(2)" over
        // Bob and Dan.
        Assert.Equal(new[] { "Lovers(1)", "Carol", "Friends(2)", "Bob", "Dan" }, TopToBottom(s, "FriendNodeUI(Clone)", "GroupNodeUI(Clone)"));
        // Ending each block at the next Background keeps the Server label checked inside that
        // friend's own row.
        Assert.Contains("Server text=\"Server 1\"", Block(screen, "Name text=\"Bob\"", "Background"));
        Assert.Contains("Server text=\"Offline\"", Block(screen, "Name text=\"Dan\"", "Background"));
        // Spelled with a space, this is a different label from the group header "Friends(2)".
        Assert.Contains("Name text=\"Friends (2)\"", screen);
    }

    [Fact]
    public void AGroupFoldsAndUnfolds()
    {
        using var s = NewSession();
        Account alice = Alice(s, out _);
        Account carol = Player(s, "Carol");
        alice.Lovers.Add(carol.Idx);
        carol.Lovers.Add(alice.Idx);
        OpenICallCall(s);

        s.Do("click GroupNodeUI(Clone)");   // the lovers
        string screen = s.Do("show");
        // Folding swaps the header button's sprite and removes only the lovers' rows; Bob's group
        // stays open.
        Assert.Contains("Button spriteName=\"Btn_Hide\"", screen);
        Assert.DoesNotContain("Carol", screen);
        Assert.Contains("Bob", screen);

        s.Do("wait 0.5");
        s.Do("click GroupNodeUI(Clone)");
        Assert.Contains("Carol", s.Do("show"));
    }

    [Fact]
    public void SearchingMyListShowsTheMatchesOrTheNotFoundNotice()
    {
        using var s = NewSession();
        Account alice = Alice(s, out _);
        alice.Befriend(Player(s, "Dan"));
        OpenICallCall(s);

        s.Do("click BTN_ClickSearch");
        // "Bo" is matched against the friend names, so only Bob remains and no not-found notice
        // shows.
        s.Do("type Search/Input Bo");
        string screen = s.Do("show");
        Assert.Contains("Bob", screen);
        Assert.DoesNotContain("Dan", screen);
        Assert.DoesNotContain("SearchFail", screen);

        // Each \b is a backspace, so "Bo" is erased and the field reads "zz", which matches no
        // one.
        s.Do("type Search/Input \b\bzz");
        Assert.Contains("SearchFail text=\"No friend found.\"", s.Do("show"));

        // The search button clears the search, bringing back the full list and its count.
        s.Do("click Search/Button");
        screen = s.Do("show");
        Assert.Contains("Bob", screen);
        Assert.Contains("Dan", screen);
        Assert.Contains("Name text=\"Friends (2)\"", screen);
    }

    [Fact]
    public void MyMoodMessageIsSetAndABlockedOrTooLongOneIsPutBack()
    {
        using var s = NewSession();
        Account alice = Alice(s, out _);
        OpenICallCall(s);

        s.Do("type MoodMsgUI Happy");
        s.Do("submit MoodMsgUI");
        // Polled, because the new message reaches the account on the server only after a round
        // trip.
        Until(s, () => alice.MoodMsg == "Happy");

        // Five backspaces erase "Happy" before the blocked text is typed.
        s.Do("type MoodMsgUI \b\b\b\b\byou idiot");
        s.Do("submit MoodMsgUI");
        s.WaitFor("The text contains words that are not allowed.");
        s.Do("click Btn_OK");
        // After the refusal, the field shows the last accepted message again.
        Assert.Contains("MoodMsgUI text=\"Happy\"", s.Do("show"));

        // The field still holds "Happy", so typing appends the marks and gives 65 characters. That
        // text is put back without any box, and the account keeps "Happy".
        s.Do("type MoodMsgUI " + new string('!', 60));
        s.Do("submit MoodMsgUI");
        Assert.Contains("MoodMsgUI text=\"Happy\"", s.Do("show"));
        Assert.Equal("Happy", alice.MoodMsg);
    }

    [Fact]
    public void AFriendAddedByNameIsInTheList()
    {
        using var s = NewSession();
        Account alice = Alice(s, out _);
        Account eve = Player(s, "Eve");
        OpenICallCall(s);

        s.Do("click Standard/Button");
        s.Do("click Btn_Add");   // no name: nothing is asked
        // The pause leaves time for a result to appear, so its absence below means something.
        s.Do("wait 0.5");
        Assert.DoesNotContain("Result text=", s.Do("show"));

        s.Do("type AddFriendUI/Anchor_Top/Input Eve");
        s.Do("click Btn_Add");
        s.WaitFor("Result text=\"Friend added.\"");
        s.Do("click Btn_Back");
        string screen = s.Do("show");
        Assert.Contains("Name text=\"Eve\"", screen);
        Assert.Contains("Name text=\"Friends (2)\"", screen);
        // The addition reaches the server account, not only the list on screen.
        Assert.True(alice.Friends.ContainsKey(eve.Idx));
    }

    [Fact]
    public void AFriendRequestAsksAndYesAddsTheFriendWhileNoDoesNot()
    {
        using var s = NewSession();
        Account alice = Alice(s, out _);
        Account frank = Player(s, "Frank");
        Account gina = Player(s, "Gina");
        s.LogIn("alice");
        // She is only logged in, with the social screen not yet opened. The poll makes sure the
        // server has her connection before a request is sent to her.
        Until(s, () => s.Servers.Game.Connections.Exists(c => c.Account == alice));

        s.Servers.Game.Social.AskFriend(frank, alice);   // waits for the social scene
        s.Do("wait 0.5");
        // Opening the social screen is what brings up the waiting request.
        s.Do("click 04_iCallCallBtn");
        s.WaitFor("Frank wants to be your friend. Accept?");
        s.Do("click Btn_Yes");
        s.WaitFor("Friend added.");
        s.Do("click Btn_OK");
        Assert.Contains("Name text=\"Frank\"", s.Do("show"));

        // This request arrives while the screen is already open.
        s.Servers.Game.Social.AskFriend(gina, alice);
        s.WaitFor("Gina wants to be your friend. Accept?");
        s.Do("click Btn_No");
        // The pause gives a wrongly sent accept time to land before both checks.
        s.Do("wait 0.5");
        Assert.DoesNotContain("Gina", s.Do("show"));
        Assert.False(alice.Friends.ContainsKey(gina.Idx));
    }

    [Fact]
    public void ASidewaysSwipeDeletesAFriendButNotALover()
    {
        using var s = NewSession();
        Account alice = Alice(s, out Account bob);
        Account carol = Player(s, "Carol");
        alice.Lovers.Add(carol.Idx);
        carol.Lovers.Add(alice.Idx);
        OpenICallCall(s);

        s.Do("drag FriendNodeUI(Clone) 120 10");   // Carol's row: a lover
        // A lover's row can't be swiped away, so no box opens.
        Assert.DoesNotContain("MsgBoxUI", s.Do("show"));

        s.Do("click GroupNodeUI(Clone)");   // folds the lovers, so Bob's is the first row
        s.Do("drag FriendNodeUI(Clone) 120 10");
        s.WaitFor("Remove Bob from your friends?");
        s.Do("click Btn_Yes");
        string screen = s.WaitFor("Name text=\"Friends (0)\"");
        Assert.DoesNotContain("Bob", screen);
        // Removal also clears Bob's side on the server.
        Assert.Empty(bob.Friends);
    }

    [Fact]
    public void RecommendedFriendsShowOneAtATimeAndOneIsAdded()
    {
        using var s = NewSession();
        Account alice = Alice(s, out _);
        // Eve and Frank are bots who aren't her friends, so both can be recommended.
        Player(s, "Eve");
        Account frank = Player(s, "Frank");
        OpenICallCall(s);

        s.Do("click Standard/Button");
        s.Do("click Btn_Recommand");
        string screen = s.WaitFor("RecFriendNodeUI(Clone)");
        Assert.Contains("Name text=\"Eve\"", screen);
        // Only one recommendation shows at a time.
        Assert.DoesNotContain("Frank", screen);

        s.Do("click RecFriendUI/Anchor_Top/Btn_Back");   // the next one, Eve not added
        s.Do("click Btn_Recommand");
        s.Do("wait 1");                                 // the server's answer has come
        Assert.Contains("Name text=\"Frank\"", s.Do("show"));
        // Adding through the recommended row's own button.
        s.Do("click RecFriendNodeUI(Clone)/Button");
        s.WaitFor("Friend added.");
        s.Do("click Btn_OK");
        Assert.True(alice.Friends.ContainsKey(frank.Idx));
    }

    [Fact]
    public void AChatShowsItsHistoryFromEarlierRunsWithDaySeparatorsAndTimes()
    {
        string folder = Directory.CreateTempSubdirectory("social").FullName;
        using var s = NewSession(Path.Combine(folder, "data"));
        Account alice = Alice(s, out Account bob);
        // Yesterday at 09:05 and a minute ago put the two lines on different days, so the chat
        // shows two day separators.
        DateTime yesterday = DateTime.Today.AddDays(-1);
        DateTime earlier = DateTime.Now.AddMinutes(-1);
        // The history file is named from the two account Idx values and sits beside the data
        // folder. Each line holds a sender flag, the time as DateTime.ToBinary, then the text. A
        // flag of 0 marks a line from the friend and 1 one the player wrote, as the saved file in
        // the last test shows.
        File.WriteAllLines(Path.Combine(folder, alice.Idx + "_" + bob.Idx + ".icc"), new[]
        {
            "0," + yesterday.AddHours(9).AddMinutes(5).ToBinary() + ",See you, Alice",
            "1," + earlier.ToBinary() + ",Morning",
        });
        OpenICallCall(s);

        s.Do("click FriendNodeUI(Clone)");
        string screen = s.WaitFor("TitleName text=\"Bob\"");
        // Indexed by DayOfWeek, where Sunday is 0. A separator for March 5, a Tuesday, reads
        // "3/5(Tue)", with no zero padding.
        string[] days = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
        foreach (DateTime day in new[] { yesterday, earlier })
            Assert.Contains("Content text=\"" + day.Month + "/" + day.Day + "(" + days[(int)day.DayOfWeek] + ")\"", screen);
        // The block runs from the message label to the next clone, so the time found is that
        // message's. "H:mm" gives "9:05" without a leading zero.
        Assert.Contains("Time text=\"9:05\"", Block(screen, "Label text=\"See you, Alice\"", "(Clone)"));
        Assert.Contains("Time text=\"" + earlier.ToString("H:mm") + "\"", Block(screen, "Label text=\"Morning\"", "(Clone)"));
    }

    [Fact]
    public void AMessageWithAnEmoteIsSentAndAnsweredButNotWhenBlocked()
    {
        using var s = NewSession();
        Alice(s, out _);
        OpenICallCall(s);
        s.Do("click FriendNodeUI(Clone)");

        s.Do("type TalkUI/Input hello");
        // Picking the first emote adds its code to the typed text, so the sent line reads
        // "hello:)". The bot answers with "Re: " in front, and waiting for that answer also means
        // the sent bubble is drawn.
        s.Do("click Btn_Emote");
        s.Do("click EmoteNodeUI(Clone)");
        s.Do("click Btn_Speak");
        string screen = s.WaitFor("Label text=\"Re: hello:)\"");
        // The emote picture sits in the sent bubble before its Time label.
        Assert.Contains("EmotePic(Clone) spriteName=\"Emote_Smile\"", Block(screen, "Label text=\"hello:)\"", "Time"));

        s.Do("type TalkUI/Input idiot");
        s.Do("click Btn_Speak");
        s.WaitFor("Your message contains words that are not allowed.");
        s.Do("click Btn_OK");
        // The refused line is neither shown nor kept in the input.
        Assert.DoesNotContain("idiot", s.Do("show"));
    }

    [Fact]
    public void AMessageShowsInTheOpenChatOrRaisesTheUnreadBadges()
    {
        using var s = NewSession();
        Account alice = Alice(s, out Account bob);
        OpenICallCall(s);

        s.Servers.Game.Social.SendWhisper(bob, alice, "Hi Alice");
        string screen = s.WaitFor("MsgNumber text=\"1\"");
        // With the list open, the unread count shows both on Bob's row and on the bottom menu
        // badge.
        Assert.Contains("Label_ICCNum text=\"1\"", screen);

        s.Do("click FriendNodeUI(Clone)");
        s.WaitFor("Label text=\"Hi Alice\"");
        s.Servers.Game.Social.SendWhisper(bob, alice, "Still here?");
        s.WaitFor("Label text=\"Still here?\"");
        // Together with the two earlier lines this makes 51 received lines, numbered on from 3.
        for (int i = 3; i <= 51; i++) s.Servers.Game.Social.SendWhisper(bob, alice, "Line " + i);
        s.WaitFor("Label text=\"Line 51\"");      // the 51st line writes the buffer to the history file

        s.Do("click Btn_Return");
        screen = s.Do("show");
        // Returning after reading clears both badges.
        Assert.DoesNotContain("MsgNumber", screen);
        Assert.DoesNotContain("Label_ICCNum", screen);

        s.Servers.Game.Social.SendWhisper(bob, alice, "Back soon");
        // Once back on the list, a new message raises the badge again.
        s.WaitFor("MsgNumber text=\"1\"");
        s.Do("click FriendNodeUI(Clone)");
        s.WaitFor("Label text=\"Back soon\"");
    }

    [Fact]
    public void AFriendWhoQuitsGoesOfflineAndComingBackOnlineChangesTheRowAndTheChatInput()
    {
        using var s = NewSession();
        Account alice = Player(s, "Alice", bot: false);
        // Bob is human here, so he is online only while the second Session is logged in as him.
        alice.Befriend(Player(s, "Bob", bot: false));
        using (var bob = new Session(servers: false))   // Bob's own player, which he then quits
        {
            bob.LogIn("bob");
            // Opened after Bob logs in, so his row shows his server.
            OpenICallCall(s);
            Assert.Contains("Server text=\"Server 1\"", s.Do("show"));
        }
        // Disposing the second Session ends Bob's player, and his row turns offline.
        s.WaitFor("Server text=\"Offline\"");
        s.Do("click FriendNodeUI(Clone)");
        s.Do("type TalkUI/Input hi");   // the input is off
        // No input text means the typed "hi" was refused while he is offline.
        Assert.DoesNotContain("Input text=", s.Do("show"));

        using (var bob = new Session(servers: false))
        {
            bob.LogIn("bob");
            // The typing is retried in the poll because the input turns back on only once his
            // return reaches this player.
            Until(s, () => { s.Do("type TalkUI/Input hi"); return s.Do("show").Contains("Input text=\"hi\""); });
            s.Do("click Btn_Return");
            // Checked inside the block, while Bob is still logged in.
            s.WaitFor("Server text=\"Server 1\"");
        }
    }

    [Fact]
    public void EscapeAsksToGoHomeAndTheChatIsSavedWhenThePlayerEnds()
    {
        string folder = Directory.CreateTempSubdirectory("social").FullName;
        using var s = NewSession(Path.Combine(folder, "data"));
        Account alice = Alice(s, out Account bob);
        OpenICallCall(s);
        s.Do("click FriendNodeUI(Clone)");
        s.Do("type TalkUI/Input hello");
        s.Do("click Btn_Speak");
        s.WaitFor("Re: hello");

        s.Do("key Escape");   // drops the focus
        s.Do("key Escape");   // back to the list
        s.Do("key Escape");
        s.WaitFor("Go back to the main page?");
        s.Do("click Btn_Yes");
        s.WaitFor("HomeUI");
        s.Do("wait 1");
        s.Do("key Escape");
        s.WaitFor("Leave the game?");
        s.Do("click Btn_Yes");
        // The player must end within 10000 ms, which is what writes the chat history to its file.
        Assert.True(s.Exited(10000));

        string[] lines = File.ReadAllLines(Path.Combine(folder, alice.Idx + "_" + bob.Idx + ".icc"));
        // Lines come in the order sent: Alice's "hello" flagged 1, then the bot's reply flagged 0.
        Assert.Equal(new[] { "1", "0" }, Array.ConvertAll(lines, line => line.Split(',')[0]));
        Assert.EndsWith(",Re: hello", lines[1]);
    }
}
