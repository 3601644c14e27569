// Stand-in for the Unity player (the host program): starts the engine stand-in at the Login scene, runs frames,
// turns typed commands into touch-screen input and prints the screen as text. No game logic lives here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
    public const string FirstScene = "Login";

    // Starts the engine at the first scene, with the game assembly loaded so layouts can name its components.
    public static void Boot()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Assembly.Load("Game");
        Simulation.Start(FirstScene);
    }

    // Runs one typed command and returns what it prints.
    public static string Execute(string line)
    {
        string[] words = Split(line);
        if (words.Length == 0) return "";
        string verb = words[0].ToLowerInvariant();
        switch (verb)
        {
            case "click": case "press": case "release": case "drag": case "type": case "submit":
                if (words.Length < 2) return "usage: " + verb + " PATH";
                GameObject target = Find(words[1]);
                if (target == null) { Frames(1); return "no active object " + words[1]; }
                var command = new UICommand { Verb = verb, Target = target };
                if (verb == "drag" && words.Length >= 4) command.Delta = new Vector2(Number(words[2]), Number(words[3]));
                if (verb == "type") command.Text = string.Join(" ", words.Skip(2));
                Simulation.UICommands.Enqueue(command);
                Frames(2);
                return "";
            case "swipe":
                if (words.Length < 5) return "usage: swipe X1 Y1 X2 Y2";
                Simulation.Swipe(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4])));
                Frames(6);
                return "";
            case "key":
                if (words.Length < 2 || !Enum.TryParse(words[1], true, out KeyCode key)) return "usage: key NAME (a KeyCode)";
                Simulation.PressKey(key);
                Frames(3);
                return "";
            case "wait":
                Wait(words.Length > 1 ? Number(words[1]) : 1f);
                return "";
            case "show":
                return Show();
            case "where":
                if (words.Length < 2) return "usage: where PATH";
                GameObject found = Find(words[1]);
                if (found == null) return "no active object " + words[1];
                Vector3 at = found.transform.position;
                return string.Format(CultureInfo.InvariantCulture, "{0} {1}\n", at.x, at.y);
            default:
                return "unknown command " + verb + " (click, press, release, drag, type, submit, swipe, key, wait, show, where, quit)";
        }
    }

    // Runs frames for that much simulated time, giving the network threads a moment each frame.
    public static void Wait(float seconds)
    {
        Frames(Math.Max(1, (int)Math.Ceiling(seconds / Simulation.FrameStep)));
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Simulation.QuitRequested; i++)
        {
            Simulation.Frame();
            System.Threading.Thread.Sleep(2);
        }
    }

    // PATH names the first active object of that name or path; PATH#N the N-th of them as `show` lists them.
    static GameObject Find(string path)
    {
        int mark = path.LastIndexOf('#');
        if (mark < 0 || !int.TryParse(path.Substring(mark + 1), out int n)) return GameObject.Find(path);
        string[] parts = path.Substring(0, mark).Split('/');
        var found = new List<GameObject>();
        foreach (GameObject root in Simulation.Roots())
            Collect(root.transform, parts, found);
        return n >= 1 && n <= found.Count ? found[n - 1] : null;
    }

    static void Collect(Transform node, string[] parts, List<GameObject> found)
    {
        if (!node.gameObject.activeSelf) return;
        Transform t = node;
        for (int i = parts.Length - 1; i >= 0 && t != null && t.name == parts[i]; i--)
        {
            if (i == 0) found.Add(node.gameObject);
            t = t.parent;
        }
        for (int i = 0; i < node.childCount; i++)
            Collect(node.GetChild(i), parts, found);
    }

    // The active objects, indented by depth, with the text, sprite and fill that the interface shows, and the sound
    // each audio source plays.
    public static string Show()
    {
        var text = new StringBuilder();
        foreach (GameObject root in Simulation.Roots())
            Show(root.transform, 0, text);
        return text.ToString();
    }

    static void Show(Transform node, int depth, StringBuilder text)
    {
        if (!node.gameObject.activeSelf) return;
        text.Append(' ', depth * 2).Append(node.name);
        foreach (Component component in node.GetComponents<Component>())
        {
            var behaviour = component as Behaviour;
            if (behaviour != null && !behaviour.enabled) continue;
            foreach (string member in new[] { "text", "spriteName", "fillAmount" })
            {
                object value = Read(component, member);
                if (value == null || value as string == "") continue;
                text.Append(' ').Append(member).Append('=');
                text.Append(value is string ? "\"" + value + "\"" : Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            // What the speaker gives out: the clip playing, and whether it is muted.
            var source = component as AudioSource;
            if (source != null && source.isPlaying && source.clip != null)
                text.Append(" playing=\"").Append(source.clip.name).Append('"').Append(source.mute ? " muted" : "");
        }
        text.Append('\n');
        for (int i = 0; i < node.childCount; i++)
            Show(node.GetChild(i), depth + 1, text);
    }

    static object Read(Component component, string member)
    {
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
        PropertyInfo property = component.GetType().GetProperty(member, flags);
        if (property != null) return property.GetValue(component);
        FieldInfo field = component.GetType().GetField(member, flags);
        return field?.GetValue(component);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static string[] Split(string line)
    {
        return line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
    }
}
