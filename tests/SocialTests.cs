/*
 * Runs the social classes inside the test process. The constructor points the persistent data path
 * at a temp folder, resets the simulation and wires the ICC managers with a local avatar of ID 7.
 * It also replaces the social server's send delegate with one that records each command and
 * payload in `sent`. Tests call the managers directly and decode the recorded payloads with
 * CICCPacketMgr.Read. xUnit builds a new instance for each test, so every test starts with an
 * empty `sent`, and Dispose undoes the wiring.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the social jobs rest on, run in-process on the game's own classes: what the client sends to
/// the game server is caught where the game connection would take it.
/// </summary>
public class SocialTests : IDisposable
{
    /// <summary>
    /// The command byte and payload of each send, in order; the size argument is not kept.
    /// </summary>
    readonly List<KeyValuePair<byte, byte[]>> sent = new List<KeyValuePair<byte, byte[]>>();
    readonly string folder = Directory.CreateTempSubdirectory("social").FullName;

    public SocialTests()
    {
        // Makes code-page encodings available to Encoding on .NET, which lacks most of them by
        // default.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Environment.SetEnvironmentVariable("GAME_THIS_MACHINE", "1");
        // The chat histories go beside the persistent data folder.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(folder, "data"));
        Simulation.AssetsRoot = Path.Combine(Session.Root, "Assets");
        Simulation.Reset();
        Libs.StringMgr = CStringMgr.Instance;
        Libs.FilterMgr = CFilterMgr.Instance;
        Simulation.Run(1f);   // the filter's bundle loads
        ICC.DataMgr = CDataMgr.Instance;
        ICC.PacketMgr = CICCPacketMgr.Instance;
        ICC.Avatar = new CAvatarNode(7, "Me");
        ICC.WhisperMgr = new GameObject("ICC").AddComponent<CWhisperMgr>();
        // Every send reports success and nothing leaves the process.
        ConnectInterface.Instance.RegisterSendDt(SERVER_TYPE.SOCIAL, (command, data, size) =>
        {
            sent.Add(new KeyValuePair<byte, byte[]>(command, data));
            return DalverexStatus.DALVEREX_SUCCESS;
        });
    }

    public void Dispose()
    {
        // ConnectInterface.Instance outlives this test object, so the recorder is unregistered
        // before the next test.
        ConnectInterface.Instance.RegisterSendDt(SERVER_TYPE.SOCIAL, null);
        Simulation.Reset();
        Directory.Delete(folder, true);
    }

    static CFriendNode Friend(int id, bool online)
    {
        // The name is "F" plus the id, so Friend(3, true) is "F3". Online and offline differ only
        // in the state byte passed.
        return new CFriendNode(id, "F" + id, 0, (byte)(online ? 2 : 0), ENUM_RELATION.FRIENDLIST, "Server 1");
    }

    [Fact]
    public void AGroupListsWhoTalkedLastFirstThenOnlineThenOfflineFriends()
    {
        CFriendNode offline = Friend(1, false);
        CFriendNode earlier = Friend(2, true);
        // The simulated second between creations gives the two online friends different times.
        Simulation.Run(1f);
        CFriendNode later = Friend(3, true);
        Simulation.Run(1f);
        // A whisper from `earlier` makes it the friend talked to last.
        ICC.WhisperMgr.SC_GetWhisper(false, earlier, ENUM_MSG_TYPE.WHISPER, 0, "hi");

        CGroupNode group = new CGroupNode(0, "Friends");
        foreach (CFriendNode node in new[] { offline, later, earlier })
            group.AddChild(node);
        group.SordLinkedChild();

        // `earlier` comes first although it was created before `later`, and the offline friend
        // comes last. Because the children were added in another order, the order comes from the
        // sort and not from insertion.
        Assert.Equal(new[] { 2, 3, 1 }, group.LinkedChild.Select(n => n.ID));
    }

    [Fact]
    public void TheMoodMessageIsNotSentAgainUnchanged()
    {
        Assert.True(ICC.Avatar.SetMoodMsg("Happy"));
        // An unchanged message returns false and sends nothing, so exactly one packet is recorded,
        // carrying the avatar's ID 7.
        Assert.False(ICC.Avatar.SetMoodMsg("Happy"));

        var memo = CICCPacketMgr.Read<CICCPacketMgr.MemoData>(Assert.Single(sent).Value, 0);
        Assert.Equal((7, "Happy"), (memo.ID, memo.MoodMsg));
    }

    [Fact]
    public void AWhisperToAnOfflineFriendIsNotSent()
    {
        Assert.False(ICC.WhisperMgr.SendPersonWhisper("hello", Friend(1, false)));
        // An offline friend makes the call return false, and nothing is recorded.
        Assert.Empty(sent);

        Assert.True(ICC.WhisperMgr.SendPersonWhisper("hello", Friend(2, true)));
        var whisper = CICCPacketMgr.Read<CICCPacketMgr.WhisperData>(Assert.Single(sent).Value, 0);
        // The packet carries the friend's ID, 2, not the avatar's.
        Assert.Equal((2, "hello"), (whisper.ID, whisper.Message));
    }
}
