// The host's part for the game's scripts on the engine stand-in: it opens SampleScene, turns each
// typed command into frames with the finger and keys set, and prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("SampleScene");
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
            Execute(line);
        // As Unity does when the app closes.
        PlayerPrefs.Save();
    }

    /// <summary>Runs one typed command: press X Y, move X Y, release, tap NAME, back [S], wait S, fps N or show.</summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "press":
            case "move":
                Finger(true, new Vector3(Number(words[1]), Number(words[2]), 0));
                break;
            case "release":
                Finger(false, Input.mousePosition);
                break;
            case "tap":
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("no " + words[1]);
                    break;
                }
                Finger(true, target.transform.position);
                Finger(false, target.transform.position);
                break;
            case "back":
                Input.SetKey(KeyCode.Escape, true);
                if (words.Length > 1) Execute("wait " + words[1]);
                else Engine.Frame();
                Input.SetKey(KeyCode.Escape, false);
                Engine.Frame();
                break;
            case "wait":
                for (int i = (int)Math.Round(Number(words[1]) / Engine.FrameTime); i > 0 && !Engine.Quitting; i--)
                    Engine.Frame();
                break;
            case "fps":
                Engine.FrameTime = 1 / Number(words[1]);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown " + words[0]);
                break;
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Finger(bool down, Vector3 position)
    {
        Input.SetFinger(down, position);
        Engine.Frame();
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName);
        foreach (GameObject go in Engine.Objects)
        {
            TextMesh text = go.GetComponent<TextMesh>();
            Renderer art = go.GetComponent<Renderer>();
            if (!go.activeInHierarchy || (text == null && art == null)) continue;
            Color c = art == null ? default : art.material.color;
            Vector3 p = go.transform.position;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.00},{2:0.00} {3}", go.name, p.x, p.y,
                text != null ? "\"" + text.text + "\"" : $"{Math.Round(c.r * 255)},{Math.Round(c.g * 255)},{Math.Round(c.b * 255)}"));
        }
    }
}
