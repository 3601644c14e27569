// Stand-in for the Unity player: reads one command a line from standard input (so a run can be fed from a file),
// and ends at `quit`, at the end of the input, or when the game calls Application.Quit.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // The stand-in servers and the bundles are on this machine (src/AddressSetting.cs).
        Environment.SetEnvironmentVariable("GAME_THIS_MACHINE", "1");
        StandIn.StandInServers servers = Array.IndexOf(args, "--servers") >= 0 ? StandIn.StandInServers.Start() : null;
        bool verbose = Array.IndexOf(args, "--verbose") >= 0, echo = Array.IndexOf(args, "--echo") >= 0;
        Simulation.Logged += line => { if (verbose || !line.StartsWith("[log]")) Console.WriteLine(line); };
        int platform = Array.IndexOf(args, "--platform");
        if (platform >= 0) Application.platform = Enum.Parse<RuntimePlatform>(args[platform + 1], true);
        Host.Boot();
        Console.WriteLine("Player started at the " + Host.FirstScene + " scene. Commands: click, press, release, drag, type, submit, swipe, key, wait, show, quit.");
        string line;
        while (!Simulation.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (echo) Console.WriteLine("> " + line);
            if (line.Trim().Equals("quit", StringComparison.OrdinalIgnoreCase)) break;
            string output = Host.Execute(line);
            if (output.Length > 0) Console.Write(output.EndsWith("\n") ? output : output + "\n");
        }
        // Closing the player quits the game, as Unity's player does (OnApplicationQuit runs).
        if (!Simulation.QuitRequested) Application.Quit();
        servers?.Stop();
        return 0;
    }
}
