using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: loads a scene, runs frames, takes keys and clicks as typed commands and
/// prints what the screen would show.
/// </summary>
public static class Program
{
    private static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
    {
        { "W", KeyCode.W }, { "A", KeyCode.A }, { "S", KeyCode.S }, { "D", KeyCode.D },
        { "Up", KeyCode.UpArrow }, { "Down", KeyCode.DownArrow }, { "Left", KeyCode.LeftArrow },
        { "Right", KeyCode.RightArrow }, { "Space", KeyCode.Space }, { "Escape", KeyCode.Escape }
    };

    /// <summary> 最後に表示したシーン名 </summary>
    private static string shownScene;

    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Console.Write(Start(args.Length > 0 ? args[0] : "Home"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
        }
    }

    /// <summary>
    /// Loads the scene, lets the first frame pass and returns the screen.
    /// </summary>
    public static string Start(string sceneName)
    {
        Scenes.Register();
        shownScene = null;
        if (!Engine.Load(sceneName))
        {
            return "";
        }
        Engine.Frame();
        return Screen();
    }

    /// <summary>
    /// Carries out one typed command and returns the screen, or one line on what it can't take.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        int count;
        if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out count) && count >= 0)
        {
            Frames(count);
        }
        else if (words[0] == "hold" && words.Length == 3 && int.TryParse(words[2], out count) && count > 0)
        {
            if (!keys.TryGetValue(words[1], out KeyCode key))
            {
                return "No such key: " + words[1] + "\n";
            }
            Engine.Hold(key);
            Frames(count);
            Engine.Release(key);
            Frames(1);
        }
        else if (words[0] == "send" && (words.Length == 3 || words.Length == 4))
        {
            GameObject target = Find(words[1], false);
            object argument = null;
            if (target == null)
            {
                return "No such object: " + words[1] + "\n";
            }
            if (words.Length == 4)
            {
                argument = int.TryParse(words[3], out count) ? (object)count : Find(words[3], true);
                if (argument == null)
                {
                    return "No such object: " + words[3] + "\n";
                }
            }
            try
            {
                target.SendMessage(words[2], argument);
                Frames(1);
            }
            catch (Exception e)
            {
                return "Error: " + e.Message + "\n";
            }
        }
        else
        {
            return "Can't take: " + line + "\n";
        }
        return Screen();
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The first object of the scene with that name, active only unless asked otherwise.
    /// </summary>
    public static GameObject Find(string name, bool inactiveToo)
    {
        foreach (GameObject gameObject in Engine.Objects)
        {
            if (gameObject.name == name && (inactiveToo || gameObject.activeSelf))
            {
                return gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// The scene's name when it has changed, then each active object: its name, its text and,
    /// for a clone, its position.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        if (Engine.SceneName != shownScene)
        {
            shownScene = Engine.SceneName;
            screen.Append("== ").Append(shownScene).Append(" ==\n");
        }
        foreach (GameObject gameObject in Engine.Objects)
        {
            if (!gameObject.activeSelf)
            {
                continue;
            }
            screen.Append(gameObject.name);
            UnityEngine.UI.Text text = gameObject.GetComponent<UnityEngine.UI.Text>();
            if (text != null)
            {
                screen.Append(": ").Append(text.text);
            }
            if (Engine.IsClone(gameObject))
            {
                Vector3 position = gameObject.transform.position;
                screen.Append(string.Format(" ({0:0.00}, {1:0.00})", position.x, position.y));
            }
            screen.Append('\n');
        }
        return screen.ToString();
    }
}
