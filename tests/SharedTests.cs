/*
 * Checks, inside the test process, rules of shared game classes: the server info table's
 * maintenance check, placeholder filling in the string table, and how the CSV parser reads a
 * non-numeric cell. The static constructor runs before any test and points the simulation at the
 * checkout's Assets folder. The maintenance test writes static window fields, so it resets them in
 * finally for the tests that run after it.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules of the shared game classes that the login and the tables rest on, run in-process.
/// </summary>
public class SharedTests
{
    static SharedTests()
    {
        // Makes the extra code-page encodings resolvable in this process; without it,
        // Encoding.GetEncoding throws for code pages outside .NET's built-in set.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Simulation.AssetsRoot = Path.Combine(Session.Root, "Assets");
    }

    /// <summary>
    /// A table with header ID,Value and three rows: 5 holds the start, 6 the end and 14 the
    /// version.
    /// </summary>
    static string ServerInfo(string start, string end, string androidVersion)
    {
        return "ID,Value\n5," + start + "\n6," + end + "\n14," + androidVersion + "\n";
    }

    [Fact]
    public void AMaintenanceWindowOnAnotherDayDoesNotHoldAndOneFromYesterdayToTodayDoes()
    {
        DayOfWeek tomorrow = DateTime.Now.AddDays(1).DayOfWeek;
        DayOfWeek yesterday = DateTime.Now.AddDays(-1).DayOfWeek;
        try
        {
            new ServerInfoCsv().LoadCsv(ServerInfo(tomorrow + " 00:00", tomorrow + " 23:59", NorrirelConfig.GetVersion().ToString()));
            Assert.False(ServerInfoCsv.CheckMaintain());
            new ServerInfoCsv().LoadCsv(ServerInfo(yesterday + " 00:00", DateTime.Now.DayOfWeek + " 23:59", NorrirelConfig.GetVersion().ToString()));
            // The window ends today at 23:59, so a run from 23:59 on may fall past it; the second
            // clause lets that minute pass.
            Assert.True(ServerInfoCsv.CheckMaintain() || DateTime.Now.TimeOfDay >= new TimeSpan(23, 59, 0));
        }
        finally
        {
            // Clears the window so later tests do not see maintenance.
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
}
