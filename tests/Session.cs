using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the program as a user runs it: the player in its own process, fed typed commands, against the
/// stand-in servers on 127.0.0.1 in this process.
/// </summary>
public sealed class Session : IDisposable
{
    public static readonly string Root = FindRoot();
    public readonly StandInServers Servers;
    public readonly string DataPath;
    readonly Process player;
    readonly StringBuilder output = new StringBuilder();
    int marks;

    public Session(string dataPath = null, bool servers = true, string platform = null, string workingDirectory = null, bool verbose = false)
    {
        Servers = servers ? StandInServers.Start() : null;
        DataPath = dataPath ?? Directory.CreateTempSubdirectory("player").FullName;
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll") + " --echo" + (verbose ? " --verbose" : "") + (platform != null ? " --platform " + platform : ""))
        {
            WorkingDirectory = workingDirectory ?? Root,   // the player reads the Assets folder found from there
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            UseShellExecute = false,
        };
        start.Environment["UNITY_PERSISTENT_DATA_PATH"] = DataPath;
        player = Process.Start(start);
        player.OutputDataReceived += (_, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
        player.ErrorDataReceived += (_, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
        player.BeginOutputReadLine();
        player.BeginErrorReadLine();
    }

    /// <summary>Everything the player printed so far.</summary>
    public string Output { get { lock (output) return output.ToString(); } }

    /// <summary>Types one command and returns what it printed.</summary>
    public string Do(string command)
    {
        string mark = "> wait 0 #" + (++marks);
        int from = Output.Length;
        player.StandardInput.WriteLine(command);
        player.StandardInput.WriteLine(mark.Substring(2));
        var deadline = DateTime.UtcNow.AddSeconds(60);
        while (!Output.Contains(mark))
        {
            if (player.HasExited || DateTime.UtcNow > deadline) return Output.Substring(from);
            Thread.Sleep(5);
        }
        string text = Output.Substring(from);
        text = text.Substring(0, text.IndexOf(mark));
        int echo = text.IndexOf('\n');
        return echo < 0 ? "" : text.Substring(echo + 1);
    }

    /// <summary>Lets simulated time run until `show` holds the text; returns that screen.</summary>
    public string WaitFor(string text, float seconds = 30, float step = 0.5f)
    {
        string screen = "";
        for (float waited = 0; waited <= seconds; waited += step)
        {
            screen = Do("show");
            if (screen.Contains(text)) return screen;
            Do(FormattableString.Invariant($"wait {step}"));
        }
        Assert.Fail("never showed \"" + text + "\"; last screen:\n" + screen + "\noutput:\n" + Output);
        return screen;
    }

    /// <summary>Types the account and password into the login screen and logs in; returns the screen once it shows `until`.</summary>
    public string LogIn(string account, string password = "pw", string until = "Button-bot-home1")
    {
        WaitFor("BTN_Login");
        Do("type Input_Count " + account);
        Do("type Input_Pass " + password);
        Do("click BTN_Login");
        string screen = WaitFor(until);
        Do("wait 1");   // a moment, as a user takes: the bottom bar takes no tap within a second of the last (or of the start)
        return screen;
    }

    /// <summary>A copy of the Assets folder, in a new folder to start the player from, with one file's text changed.</summary>
    public static string AssetsWith(string file, Func<string, string> change)
    {
        string root = Directory.CreateTempSubdirectory("assets").FullName;
        string source = Path.Combine(Root, "Assets");
        foreach (string each in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(root, "Assets", Path.GetRelativePath(source, each));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(each, copy);
        }
        string target = Path.Combine(root, "Assets", file);
        File.WriteAllText(target, change(File.ReadAllText(target)));
        return root;
    }

    public bool Exited(int milliseconds) => player.WaitForExit(milliseconds);

    public void Dispose()
    {
        try { if (!player.HasExited) { player.StandardInput.WriteLine("quit"); if (!player.WaitForExit(5000)) player.Kill(); } }
        catch (InvalidOperationException) { }
        Servers?.Stop();
    }

    // The checkout this file was compiled from.
    static string FindRoot([System.Runtime.CompilerServices.CallerFilePath] string source = "")
    {
        return Path.GetDirectoryName(Path.GetDirectoryName(source));
    }
}
