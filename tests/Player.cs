using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Starts the game as the start does, with an empty save folder, and plays it through
/// the start's own commands.</summary>
static class Player
{
    public static StringWriter Log;
    public static string SaveFolder;

    /// <summary>Starts at "Logo" and runs no frame yet.</summary>
    public static void Boot()
    {
        SaveFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", SaveFolder);
        Log = new StringWriter();
        Console.SetOut(Log);
        Program.Start();
    }

    /// <summary>Starts and waits until the logo has given way to the game.</summary>
    public static void Start()
    {
        Boot();
        Do("wait 6");
    }

    /// <summary>Quits and starts again in the same save folder, after storing the given values
    /// under the game's own keys.</summary>
    public static void Restart(params (string key, int value)[] save)
    {
        foreach (var (key, value) in save) PlayerPrefs.SetInt(key, value);
        PlayerLoop.Quit();
        Program.Start();
        Do("wait 6");
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Run(command);
    }

    /// <summary>The line that "show" prints for the object named NAME, null when it is not shown.</summary>
    public static string Line(string name)
    {
        int before = Log.GetStringBuilder().Length;
        Program.Run("show");
        var screen = Log.ToString().Substring(before).Split('\n').Select(line => line.Trim());
        return screen.FirstOrDefault(line => line == name || line.StartsWith(name + " "));
    }
}
