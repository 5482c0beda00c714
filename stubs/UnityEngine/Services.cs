// Plain stand-in for the game engine's services (namespace UnityEngine): the application,
// time, log, input and screen that the host sets, saved preferences, loadable assets, and a
// GUI that draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, LinuxEditor, OSXPlayer, OSXEditor, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum KeyCode { LeftArrow, RightArrow }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static NetworkReachability internetReachability;

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.pendingScene = name;
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Input
    {
        /// <summary>Set by the host.</summary>
        public static Vector3 acceleration;
        /// <summary>The keys held down, set by the host.</summary>
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public static class Screen
    {
        public static int width, height;
        public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>Kept in memory and written through to the host's file, a key=value line per key.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>The host's: reads the file back, and writes every change to it from now on.</summary>
        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=', 2)).Where(pair => pair.Length == 2))
                {
                    values[pair[0]] = pair[1];
                }
            }
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out string value) ? value : "";
        }

        public static int GetInt(string key)
        {
            return int.TryParse(GetString(key), out int value) ? value : 0;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
            }
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }
    }

    /// <summary>Assets live outside the scene: Find does not see them and frames do not run them.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host's: registers an asset under its path.</summary>
        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject go)
            {
                Engine.scene.RemoveAll(go.Subtree().Contains);
            }
        }

        public static Object Load(string path)
        {
            return assets.TryGetValue(path, out Object asset) ? asset : null;
        }
    }

    public enum EventType { Layout, Repaint }

    /// <summary>The GUI event that OnGUI is handling: each frame a layout, then a repaint.</summary>
    public class Event
    {
        public static Event current;
        public EventType type;
    }

    public static class GUI
    {
        /// <summary>Nothing is drawn, so nothing is pressed.</summary>
        public static bool Button(Rect position, string text)
        {
            return false;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
