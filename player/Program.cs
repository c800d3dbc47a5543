// The start: does the engine's part for the game's scripts. It loads the saved values, loads the
// scene "Loading", then reads the player's commands from standard input, one a line, until "quit"
// or the end of input, and saves the values again.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public const string PrefsFile = "game.prefs";

    public static void Main()
    {
        PlayerPrefs.Load(PrefsFile);
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string answer = Run(line);
            if (answer.Length > 0) Console.WriteLine(answer);
        }
        PlayerPrefs.Save(PrefsFile);
    }

    /// <summary>Registers the scenes and loads the first one.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene("Loading");
    }

    /// <summary>Carries out one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] words = Words(line);
        if (words.Length == 0) return "";
        switch (words[0])
        {
            case "click":
                return Click(words[1], words.Length > 3 ? Number(words[2]) : 0.5f, words.Length > 3 ? Number(words[3]) : 0.5f, 0);
            case "hold":
                return Click(words[1], 0.5f, 0.5f, Number(words[2]));
            case "wait":
                Engine.Run(Number(words[1]));
                return "";
            case "axis":
                Input.SetAxis(words[1], Number(words[2]));
                return "";
            case "key":
                Input.PressEscape();
                Engine.Frame();
                return "";
            case "goto":
                GameObject place = GameObject.Find(words[1]);
                if (place == null || GameManager._manager == null || GameManager._manager._currentFlightGameObject == null) return "no " + words[1] + " to fly to";
                GameManager._manager._currentFlightGameObject.transform.position = place.transform.position;
                return "";
            case "send":
                GameObject target = GameObject.Find(words[1]);
                if (target == null) return "no object " + words[1];
                target.SendMessage(words[2]);
                return "";
            case "show":
                return Show();
            default:
                return "unknown command: " + words[0];
        }
    }

    // Words split on spaces; a name with spaces goes in double quotes ("menu start").
    static string[] Words(string line)
    {
        List<string> words = new List<string>();
        string[] parts = line.Trim().Split('"');
        for (int i = 0; i < parts.Length; i++)
        {
            if (i % 2 == 1) words.Add(parts[i]);
            else words.AddRange(parts[i].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }
        return words.ToArray();
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static bool OnScreen(Vector2 p) { return p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height; }

    /// <summary>Presses the mouse over the enabled GUITexture NAME for one frame and that many seconds more, then releases it for one frame.</summary>
    static string Click(string name, float x, float y, float seconds)
    {
        bool offScreen = false;
        foreach (GameObject go in Engine.Live())
        {
            GUITexture button = go.GetComponent<GUITexture>();
            if (go.name != name || button == null || !button.enabled || !go.activeInHierarchy) continue;
            Rect r = button.GetScreenRect();
            Vector2 point = new Vector2(r.x + x * r.width, r.y + y * r.height);
            if (!OnScreen(point)) { offScreen = true; continue; }
            Input.mousePosition = point;
            Input.SetMouse(true);
            Engine.Frame();
            Engine.Run(seconds);
            Input.SetMouse(false);
            Engine.Frame();
            return "";
        }
        return offScreen ? name + " is off the screen" : "no button " + name;
    }

    /// <summary>The screen: scene name, the text of every active GUIText, the enabled on-screen GUITextures and this frame's draws.</summary>
    public static string Show()
    {
        List<string> lines = new List<string> { "scene: " + Application.loadedLevelName };
        List<string> buttons = new List<string>();
        foreach (GameObject go in Engine.Live())
        {
            if (!go.activeInHierarchy) continue;
            GUIText text = go.GetComponent<GUIText>();
            UnityEngine.UI.Text uiText = go.GetComponent<UnityEngine.UI.Text>();
            if (text != null && text.enabled && text.text.Length > 0) lines.Add("text " + go.name + ": " + text.text.Replace("\n", " / "));
            if (uiText != null && uiText.enabled) lines.Add("text " + go.name + ": " + uiText.text);
            GUITexture texture = go.GetComponent<GUITexture>();
            if (texture == null || !texture.enabled) continue;
            Rect r = texture.GetScreenRect();
            if (r.x + r.width > 0 && r.x < Screen.width && r.y + r.height > 0 && r.y < Screen.height) buttons.Add(go.name);
        }
        lines.Add("on screen: " + string.Join(", ", buttons));
        foreach (string draw in GUI.draws) lines.Add("draw " + draw);
        return string.Join(Environment.NewLine, lines);
    }
}
