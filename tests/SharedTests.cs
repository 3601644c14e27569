using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules of the shared game classes (issue 5) that the login, the boxes and the lists rest on, run in-process.
/// </summary>
public class SharedTests
{
    static SharedTests()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Simulation.AssetsRoot = Path.Combine(Session.Root, "Assets");
    }

    static string ServerInfo(string start, string end, string androidVersion)
    {
        return "ID,Value\n5," + start + "\n6," + end + "\n14," + androidVersion + "\n";
    }

    [Fact]
    public void AMaintenanceWindowOnAnotherDayDoesNotHold()
    {
        DayOfWeek tomorrow = DateTime.Now.AddDays(1).DayOfWeek;
        try
        {
            new ServerInfoCsv().LoadCsv(ServerInfo(tomorrow + " 00:00", tomorrow + " 23:59", NorrirelConfig.GetVersion().ToString()));
            Assert.False(ServerInfoCsv.CheckMaintain());
        }
        finally
        {
            ServerInfoCsv.m_dtMaintainStart = DateTime.MinValue;
            ServerInfoCsv.m_dtMaintainEnd = DateTime.MinValue;
        }
    }

    [Fact]
    public void StringTableFillsEachPlaceholderWithItsArgumentInOrder()
    {
        string text = CStringMgr.Instance.GetString(ENUM_STRING.LOGIN_SERVER_CLOSE, "03:30", "05:00");

        Assert.DoesNotContain("%s", text);
        int first = text.IndexOf("03:30");
        Assert.True(first >= 0 && first < text.IndexOf("05:00"), text);
    }

    [Fact]
    public void NonNumericCellReadsAsZeroAndTheRowGoesOn()
    {
        var csv = new CCsv();
        csv.Init(8);
        Assert.True(csv.OpenTxt("Name,Version,Type\nFish,new,2\nNews,3,0\n"));
        Assert.True(csv.ParseHeader());

        Assert.True(csv.ParseNext());
        Assert.Equal("Fish", csv.GetStr(0));
        Assert.Equal(0, csv.GetNum(1));
        Assert.Equal(2, csv.GetNum(2));
        Assert.True(csv.ParseNext());
        Assert.Equal(3, csv.GetNum(1));
    }

    [Fact]
    public void MessageBoxYesCallsTheFirstCallbackAndNoTheSecond()
    {
        Simulation.Reset();
        var root = new GameObject("UI Root (2D)");
        new GameObject("Camera").AddComponent<UICamera>().transform.parent = root.transform;

        Assert.Equal(0, Answer("Btn_Yes"));
        Assert.Equal(1, Answer("Btn_No"));
        Assert.False(CMsgBoxUI.Lock);
    }

    // Opens a yes/no box, clicks one of its buttons and returns the index of the callback that ran (-1: none).
    static int Answer(string button)
    {
        int called = -1;
        CMsgBoxUI.CreateMessageBox("Leave the game?", MessageBoxType.eCrossCheck,
            delegate(CMsgBoxData d) { called = 0; }, delegate(CMsgBoxData d) { called = 1; });
        Simulation.Frame();
        Assert.Equal("Leave the game?", GameObject.Find("UI Root (2D)/MsgBoxUI(Clone)/Label").GetComponent<UILabel>().text);

        Simulation.UICommands.Enqueue(new UICommand { Verb = "click", Target = GameObject.Find("UI Root (2D)/MsgBoxUI(Clone)/" + button) });
        Simulation.Frame();
        return called;
    }

    class Row : CUIPoolNode { }

    class RowPool : CUIPoolMgr
    {
        public RowPool() : base(0, -5, int.MaxValue) { }

        public override CUIPoolNode CreateNewNode(int iIndex)
        {
            Row row = new GameObject("Row" + iIndex).AddComponent<Row>();
            row.Init(iIndex);
            return row;
        }
    }

    [Fact]
    public void PoolHandsBackAFreedNodeVisible()
    {
        Simulation.Reset();
        var pool = new RowPool();
        CUIPoolNode first = pool.GetFreeNode();
        CUIPoolNode second = pool.GetFreeNode();

        pool.Free(first.Index);
        Assert.False(first.gameObject.activeSelf);

        CUIPoolNode again = pool.GetFreeNode();
        Assert.Same(first, again);
        Assert.NotSame(second, again);
        Assert.True(again.Visible && again.gameObject.activeSelf);
    }
}
