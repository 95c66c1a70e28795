// The start: lays out the scene, switches it on and plays the player's and the app's part from typed
// lines (see README.md):
//   OBJECT METHOD [ARG...]   a tap, or a message from the app, to that object and its children
//   wait SECONDS             lets game time pass
//   show OBJECT              prints that object's subtree as the screen has it
// Options: --editor (no Android app), --host FILE (the app's answers, Android/host.json by default).
using System;
using System.Globalization;
using System.Linq;
using AndroidApp;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>What every line lets pass, so that the next frames run.</summary>
    public const double LineSeconds = 0.1;

    public static void Main(string[] args)
    {
        int host = Array.IndexOf(args, "--host");
        string file = host >= 0 ? args[host + 1] : HostActivity.DefaultFile;
        Scene.Load(args.Contains("--editor") ? null : new HostActivity(System.IO.File.ReadAllText(file)));
        Engine.Run(LineSeconds);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "wait" && words.Length == 2)
        {
            Engine.Run(double.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        var target = words.Length > 1 ? Engine.Find(words[1]) : null;
        if (words[0] == "show" && target != null)
        {
            Show(target, "");
        }
        else if (words.Length >= 2 && Engine.Find(words[0]) != null)
        {
            Engine.Tap(Engine.Find(words[0]), words[1], words.Skip(2).Select(Parse).ToArray());
            Engine.Run(LineSeconds);
        }
        else
        {
            Console.WriteLine("? OBJECT METHOD [ARG...] | wait SECONDS | show OBJECT");
        }
    }

    static object Parse(string word)
    {
        if (int.TryParse(word, out int i)) return i;
        if (bool.TryParse(word, out bool b)) return b;
        return word;
    }

    static void Show(GameObject go, string indent)
    {
        string line = indent + go.name + (go.activeSelf ? "" : " (off)");
        var t = go.transform;
        if (t.localPosition.x != 0 || t.localPosition.y != 0) line += " pos=" + t.localPosition;
        if (t.localScale.x != 1) line += " scale=" + t.localScale.x.ToString("0.##");
        if (t.rotation.eulerAngles.z != 0) line += " rot=" + t.rotation.eulerAngles.z.ToString("0.#");
        foreach (var c in Engine.Components(go))
        {
            if (c is CanvasGroup g) line += " alpha=" + g.alpha.ToString("0.##");
            if (c is Text text) line += " \"" + text.text.Replace("\n", "\\n") + "\"";
            if (c is Image image) line += " fill=" + image.fillAmount.ToString("0.##") + (image.sprite == null ? "" : " sprite=" + image.sprite.name);
            if (c is Toggle toggle) line += toggle.isOn ? " on" : " off";
            if (c is Animator animator && animator.state != null) line += " plays " + animator.state;
        }
        Console.WriteLine(line);
        foreach (var child in Engine.Children(go)) Show(child, indent + "  ");
    }
}
