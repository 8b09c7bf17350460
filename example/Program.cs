// The start: plays the host's part that Unity plays on a phone, and no more. It registers the two
// scenes, starts at "Logo", and then reads a player's commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Printed for every line that Run cannot match, so an empty line, an unknown word or a
    /// malformed argument all show it.
    /// </summary>
    const string Commands = "commands: click NAME [COUNT] | wait SECONDS | pause | resume | show | quit";

    /// <summary>
    /// Runs until standard input ends or a line reads exactly "quit" once trimmed; "quit now" is
    /// not a quit and falls through to the help text. Quit then sends OnApplicationQuit and saves
    /// PlayerPrefs.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
        PlayerLoop.Quit();
    }

    /// <summary>
    /// Scenes must be registered before Boot, which loads the first name in build order, here
    /// "Logo".
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        PlayerLoop.Boot();
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var command = words.FirstOrDefault();
        int count = 1;
        double seconds;
        // && binds tighter than ||, so two words click once with count 1, and a third word must
        // parse as an integer: "click adBtn 3" presses three times, while "click adBtn x" prints
        // the help. A count of zero or less presses nothing.
        if (command == "click" && (words.Length == 2 || words.Length == 3 && int.TryParse(words[2], out count))) Click(words[1], count);
        else if (command == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Wait(seconds);
        else if (command == "pause" || command == "resume") PlayerLoop.Pause(command == "pause");
        else if (command == "show") foreach (var root in PlayerLoop.Roots.ToList()) Show(root.transform, "");
        else Console.WriteLine(Commands);
    }

    /// <summary>Presses the Button on the active object named NAME, a frame after each press.</summary>
    static void Click(string name, int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Looked up again on every press, because a press may deactivate or replace the
            // target; only objects active in the hierarchy are found.
            var target = GameObject.Find(name);
            var button = target ? target.GetComponent<Button>() : null;
            if (!button || !button.enabled)
            {
                Console.WriteLine(!target ? "no active object is named " + name : !button ? name + " has no button" : name + " is disabled");
                return;
            }
            button.onClick.Invoke();
            // One frame per press runs Start, Update, due coroutines and pending destruction, so
            // the next press sees their effect.
            PlayerLoop.Frame();
        }
    }

    static void Wait(double seconds)
    {
        // Runs whole frames until Time.time reaches the end, and the 1e-4 slack keeps float
        // rounding from adding a frame. With no frame rate set, "wait 1" from time 0 runs 30
        // frames of 1/30 s.
        var end = Time.time + seconds;
        while (Time.time < end - 1e-4) PlayerLoop.Frame();
    }

    /// <summary>Prints an active object and, indented under it, its active children.</summary>
    static void Show(Transform transform, string indent)
    {
        var go = transform.gameObject;
        // An inactive object returns before printing, so its whole subtree is hidden too.
        if (!go.activeSelf) return;
        var line = indent + go.name;
        var text = go.GetComponent<Text>();
        if (text) line += " \"" + text.text.Replace("\n", "\\n") + "\"";
        var image = go.GetComponent<Image>();
        // An image without a sprite prints "[]"; alpha appears only below 1, e.g. " alpha 0.00"
        // for the story message images.
        if (image) line += " [" + (image.sprite ? image.sprite.name : "") + "]" + (image.color.a < 1 ? " alpha " + image.color.a.ToString("0.00", CultureInfo.InvariantCulture) : "");
        var button = go.GetComponent<Button>();
        if (button && !button.enabled) line += " disabled";
        if (!transform.localPosition.Equals(Vector3.zero)) line += " at " + transform.localPosition;
        foreach (var audio in go.GetComponents<AudioSource>().Where(a => a.clip)) line += " audio " + audio.clip.name + (audio.isPlaying ? " playing" : " stopped");
        Console.WriteLine(line);
        for (int i = 0; i < transform.childCount; i++) Show(transform.GetChild(i), indent + "  ");
    }
}
