using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the player does: from Loading, through the player's commands.</summary>
static class Game
{
    /// <summary>
    /// A first run from Loading; with saved values (key, value pairs), a later run that finds
    /// them on top of the first run's.
    /// </summary>
    public static void Start(params string[] saved)
    {
        PlayerPrefs.DeleteAll();
        StaticVariables.retryused = false;
        StaticVariables.sliderVal = 0;
        StaticVariables.selectedLevel = 0;
        SwipeScript.canControl = false;
        Restart();
        if (saved.Length == 0) return;
        for (int i = 0; i < saved.Length; i += 2) PlayerPrefs.SetString(saved[i], saved[i + 1]);
        Restart();
    }

    /// <summary>A later run with the values saved so far.</summary>
    public static void Restart()
    {
        Loading.levelname = null;
        Program.Start();
    }

    /// <summary>Runs the commands; returns what the last one printed.</summary>
    public static string Do(params string[] commands)
    {
        string answer = "";
        foreach (string c in commands) answer = Program.Run(c);
        return answer;
    }

    public static string[] OnScreen()
    {
        string line = Program.Show().Split('\n').First(l => l.StartsWith("on screen:"));
        return line.Substring(10).Split(',').Select(s => s.Trim()).ToArray();
    }

    public static string Text(string name)
    {
        GameObject go = GameObject.Find(name);
        return go == null ? null : go.GetComponent<GUIText>().text;
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static void ToMenu(params string[] saved) { Start(saved); Do("wait 3"); }

    public static void ToFlightSelection(params string[] saved) { ToMenu(saved); Do("click \"menu start\"", "wait 2"); }

    public static void ToLevelSelection(params string[] saved) { ToFlightSelection(saved); Do("click Play", "wait 3"); }

    /// <summary>
    /// Plays level n after the tutorial, with the levels before it won on later pages (so level
    /// selection opens on its page): selects it, accepts, and closes the start info.
    /// </summary>
    public static GameManager PlayLevel(int n, bool newGame = false)
    {
        string unlocked = (n > 5 ? n - 1 : 0).ToString();
        if (newGame) ToLevelSelection("TutorialShown", "true", "UnlockedLevels", unlocked);
        else ToLevelSelection("TutorialShown", "true", MyGamePrefs.Is_NewGame, "false", "UnlockedLevels", unlocked);
        Do("click Level" + n.ToString("00"), "wait 1", "click Accept", "wait 2.5");
        if (n % 5 == 0) Do("wait 4");
        Do("click InfoOk");
        Assert.Equal("FinalScene", Application.loadedLevelName);
        return GameManager._manager;
    }

    public static GameObject Aircraft { get { return GameManager._manager._currentFlightGameObject; } }

    /// <summary>What the scripts log while the commands run.</summary>
    public static string Log(params string[] commands)
    {
        TextWriter old = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try { Do(commands); }
        finally { Console.SetError(old); }
        return log.ToString();
    }
}
