using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example host, as a player types, and returns what it printed.</summary>
public static class Game
{
    /// <summary>A fresh, empty save folder.</summary>
    public static string NewSaves()
    {
        string folder = Path.Combine(Path.GetTempPath(), "hacker-agent-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>A fresh save folder holding the hacker's Player1 with these points and purchases.</summary>
    public static string Player1(int score, bool antivirus = false, bool scheme = false, bool light = false)
    {
        string saves = NewSaves();
        File.WriteAllText(Path.Combine(saves, "Player1.txt"), "{\"PlayerName\":\"Player1\",\"PlayerScore\":" + score + ",\"AntivirusExists\":" + (antivirus ? "true" : "false")
            + ",\"SchemeIsChangeable\":" + (scheme ? "true" : "false") + ",\"LightSchemeActive\":" + (light ? "true" : "false") + "}");
        return saves;
    }

    /// <summary>Starts at the main menu with a fresh save folder and types the commands.</summary>
    public static string Play(params string[] commands) { return PlayIn(NewSaves(), commands); }

    public static string PlayIn(string saves, params string[] commands)
    {
        StringWriter output = new StringWriter();
        Program.Run(new StringReader(string.Join("\n", commands)), output, "--data", saves, "--seed", "7");
        return output.ToString();
    }

    /// <summary>Every screen that "show" printed, in order.</summary>
    public static string[] Screens(string output)
    {
        return output.Split("\n--- ").Skip(1).Select(s => "--- " + s.Substring(0, s.IndexOf("\n---\n", StringComparison.Ordinal) + 1)).ToArray();
    }

    /// <summary>The screen that the last "show" printed; a single screen is its own last.</summary>
    public static string LastScreen(string output)
    {
        int start = output.LastIndexOf("\n--- ", StringComparison.Ordinal);
        return start < 0 ? output : output.Substring(start + 1);
    }

    /// <summary>The line of the last screen for that object's name.</summary>
    public static string Line(string output, string name)
    {
        return LastScreen(output).Split('\n').FirstOrDefault(l => l.TrimStart().StartsWith(name + " ", StringComparison.Ordinal) || l.Trim() == name);
    }
}
