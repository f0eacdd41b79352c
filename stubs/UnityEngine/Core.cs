// Stand-in for the Unity engine's core services, written from the game's calls: keys, frame time,
// the console log, the game's folders, PlayerPrefs (kept in a file), the screen (a display
// stand-in with a short fixed mode list), colours and points, the polygon collider, and the names
// the scripts only mention (Camera, Animator, coroutines, attributes). Not the engine's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape,
        Space,
    }

    /// <summary>
    /// The keys pressed and released in the current frame, set by the player's frame step.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> Up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return Down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Up.Contains(key);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The StreamingAssets folder copied next to the build.
        /// </summary>
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        /// <summary>
        /// The user's folder for saves and PlayerPrefs: PERSISTENT_DATA_PATH when it is set, else
        /// Game under the user's local application data.
        /// </summary>
        public static string persistentDataPath { get; set; } = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
    }

    /// <summary>
    /// Values kept by key in PlayerPrefs.txt under persistentDataPath; Save writes them out.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string loadedFile;
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (loadedFile != file)
                {
                    loadedFile = file;
                    values = new Dictionary<string, string>();
                    foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                    {
                        values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                    }
                }
                return values;
            }
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Values.ContainsKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.ContainsKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void Save()
        {
            string[] lines = Values.Select(pair => pair.Key + "=" + pair.Value).ToArray();
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(loadedFile, lines);
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    /// <summary>
    /// A display stand-in: four modes, smallest first, the largest being the desktop's; the game
    /// starts full screen at that size.
    /// </summary>
    public static class Screen
    {
        public static Resolution[] resolutions { get; } =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1366, height = 768 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
        };

        public static Resolution currentResolution => resolutions[resolutions.Length - 1];

        public static int width { get; private set; } = 1920;

        public static int height { get; private set; } = 1080;

        public static bool fullScreen { get; private set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class PolygonCollider2D : Behaviour
    {
        public Vector2[] points { get; set; } = new Vector2[0];

        /// <summary>
        /// Whether the point lies inside the polygon, by counting the edges a ray from it crosses.
        /// </summary>
        public bool OverlapPoint(Vector2 point)
        {
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i];
                Vector2 b = points[j];
                if ((a.y > point.y) != (b.y > point.y) && point.x < (b.x - a.x) * (point.y - a.y) / (b.y - a.y) + a.x)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    public class Animator : Behaviour
    {
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}
