// The example host, the start: it does the engine player's part for the scripts in src/. It
// registers the assets, builds each scene's objects (Scenes.cs), runs frames, and passes on taps,
// tilt and keys read as commands from standard input, one a line:
//   load SCENE | tap PATH | hold KEY | release KEY | tilt X | wait SECONDS | show PATH | quit
// Arguments: --platform NAME (a RuntimePlatform), --prefs FILE (default playerprefs.txt).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Start(args);
        string line;
        while ((line = Console.ReadLine()) != null && Command(line))
        {
        }
    }

    /// <summary>Boots the engine and loads the splash.</summary>
    public static void Start(string[] args)
    {
        Engine.Boot(Scenes.Load);
        string prefs = "playerprefs.txt";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--platform")
            {
                Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
            }
            else if (args[i] == "--prefs")
            {
                prefs = args[i + 1];
            }
        }
        PlayerPrefs.Load(prefs);
        Scenes.RegisterAssets();
        Engine.LoadScene("splash");
    }

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "quit":
                return false;
            case "load":
                Engine.LoadScene(rest);
                break;
            case "tap":
                GameObject touched = Find(rest);
                if (touched != null)
                {
                    touched.SendMessage("OnMouseDown");
                    touched.SendMessage("OnMouseUp");
                    Engine.Frame();
                }
                break;
            case "hold":
                Input.keys.Add(Enum.Parse<KeyCode>(rest));
                break;
            case "release":
                Input.keys.Remove(Enum.Parse<KeyCode>(rest));
                break;
            case "tilt":
                Input.acceleration = new Vector3(float.Parse(rest, CultureInfo.InvariantCulture), 0, -1);
                break;
            case "wait":
                for (long n = (long)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Time.deltaTime); n > 0; n--)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                GameObject shown = Find(rest);
                if (shown != null)
                {
                    TextMesh text = shown.GetComponentInChildren<TextMesh>();
                    Console.WriteLine(rest + " pos=" + shown.transform.position + " scale=" + shown.transform.localScale + " tag=" + shown.tag + (text == null ? "" : " text=" + text.text));
                }
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    static GameObject Find(string path)
    {
        GameObject found = GameObject.Find(path);
        if (found == null)
        {
            Console.WriteLine(path + " not found");
        }
        return found;
    }
}
