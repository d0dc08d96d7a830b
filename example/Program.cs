using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the game's scenes through the engine stand-in, loads the main menu and
/// runs the commands typed on standard input, one a line, each for at least one frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var console = new CollapsingWriter(Console.Out);
        Console.SetOut(console);
        Scenes.Register();
        EngineHost.Load("MainMenu");
        // The menu's first frame runs before the player can tap anything, as on a device.
        EngineHost.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0) Run(words);
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
            {
                Console.WriteLine("Cannot read the arguments of \"" + line + "\"");
            }
            console.EndCommand();
        }
        // As the engine does when the game quits.
        PlayerPrefs.Save();
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                EngineHost.RunSeconds(Number(words[1]));
                return;
            case "touch":
                Input.PutFinger(new Vector2(Number(words[1]), Number(words[2])));
                break;
            case "lift":
                Input.LiftFinger();
                break;
            case "show":
                Show(words[1]);
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.All) Console.WriteLine(pref.Key + " = " + pref.Value);
                break;
            default:
                Tap(words);
                break;
        }
        EngineHost.Frame();
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>Calls a public method of a script on the active object of that name or on one of its
    /// parents, as a button does.</summary>
    static void Tap(string[] words)
    {
        var target = GameObject.Find(words[0]);
        if (target == null)
        {
            Console.WriteLine("There is no active object named " + words[0]);
            return;
        }
        for (Transform owner = target.transform; owner != null; owner = owner.parent)
        {
            foreach (var script in owner.gameObject.GetComponents<MonoBehaviour>())
            {
                MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == words.Length - 2);
                if (method == null) continue;
                object[] args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                try
                {
                    method.Invoke(script, args);
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                }
                return;
            }
        }
        Console.WriteLine(words[0] + " has no method " + string.Join(" ", words.Skip(1)));
    }

    static void Show(string name)
    {
        var shown = EngineHost.Objects.FirstOrDefault(o => o.name == name);
        if (shown == null)
        {
            Console.WriteLine("There is no object named " + name);
            return;
        }
        var text = new StringBuilder(string.Format("{0}: {1}, position {2}, scale {3}", name,
            shown.activeInHierarchy ? "active" : "inactive", shown.transform.position, shown.transform.localScale));
        var label = shown.GetComponent<Text>();
        if (label != null) text.AppendFormat(", text \"{0}\", colour {1}", label.text, label.color);
        var image = shown.GetComponent<Image>();
        if (image != null) text.AppendFormat(", colour {0}", image.color);
        var field = shown.GetComponent<InputField>();
        if (field != null) text.AppendFormat(", value \"{0}\"", field.text);
        Console.WriteLine(text);
    }

    /// <summary>Prints a line that the scripts repeat frame after frame once, with a count, as the
    /// engine's console collapses them.</summary>
    class CollapsingWriter : TextWriter
    {
        readonly TextWriter output;
        string last;
        int repeats;

        public CollapsingWriter(TextWriter output) { this.output = output; }

        public override Encoding Encoding { get { return output.Encoding; } }
        public override void Write(char value) { output.Write(value); }

        public override void WriteLine(string value)
        {
            if (value == last)
            {
                repeats++;
                return;
            }
            EndCommand();
            output.WriteLine(value);
            last = value;
        }

        public void EndCommand()
        {
            if (repeats > 0) output.WriteLine("  (" + repeats + " more times)");
            repeats = 0;
            last = null;
        }
    }
}
