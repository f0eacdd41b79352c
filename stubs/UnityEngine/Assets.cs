// Stand-in for the Unity engine's assets and sound, written from the game's calls: AssetBundles
// (a bundle is a folder under StreamingAssets), audio clips read from WAV files, audio sources (a
// device stand-in: nothing is heard, but a source plays for its clip's length in frame time), and
// prefabs kept as plain text. Not the engine's code.
//
// A prefab file has one line per object, parents first: "path: Component Component ..." (the
// root's path is "."), and lines that set a serialized field: "path Component.field = value",
// where the value is a number, a path to an object (given as the field's type) or, for a list,
// several paths. Lines starting with # are comments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private string folder;

        private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static AssetBundle LoadFromFile(string path)
        {
            return Directory.Exists(path) ? new AssetBundle { folder = path, name = Path.GetFileName(path) } : null;
        }

        /// <summary>
        /// Loads "name.wav" as an AudioClip or "name.prefab" as a GameObject, once, and then gives
        /// the same asset; a missing asset gives null.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            string file = Path.Combine(folder, name + (typeof(T) == typeof(AudioClip) ? ".wav" : ".prefab"));
            Object asset;
            if (!assets.TryGetValue(file, out asset))
            {
                if (!File.Exists(file))
                {
                    asset = null;
                }
                else if (typeof(T) == typeof(AudioClip))
                {
                    asset = new AudioClip(file);
                }
                else
                {
                    asset = new GameObject(Path.GetFileName(name), false) { PrefabLines = File.ReadAllLines(file) };
                }
                assets[file] = asset;
            }
            return (T)asset;
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Reads the clip's length from the WAV file's format and data chunks.
        /// </summary>
        internal AudioClip(string file)
        {
            name = Path.GetFileNameWithoutExtension(file);
            byte[] bytes = File.ReadAllBytes(file);
            int byteRate = 1;
            int dataSize = 0;
            for (int at = 12; at + 8 <= bytes.Length; at += 8 + BitConverter.ToInt32(bytes, at + 4))
            {
                string chunk = Encoding.ASCII.GetString(bytes, at, 4);
                if (chunk == "fmt ")
                {
                    byteRate = BitConverter.ToInt32(bytes, at + 16);
                }
                else if (chunk == "data")
                {
                    dataSize = BitConverter.ToInt32(bytes, at + 4);
                }
            }
            length = (float)dataSize / byteRate;
        }

        public float length { get; }
    }

    public class AudioSource : Behaviour
    {
        private bool playing;
        private float startTime;

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public float volume { get; set; } = 1;

        /// <summary>
        /// True from Play until Stop, or until the clip's length has passed unless it loops.
        /// </summary>
        public bool isPlaying => playing && clip != null && (loop || Time.time - startTime < clip.length);

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    internal static class Prefab
    {
        internal static GameObject Build(GameObject prefab, Transform parent)
        {
            GameObject root = new GameObject(prefab.name, false);
            foreach (string line in prefab.PrefabLines.Select(text => text.Trim()).Where(text => text.Length > 0 && !text.StartsWith("#")))
            {
                if (line.Contains('='))
                {
                    string[] target = line.Substring(0, line.IndexOf('=')).Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    string[] values = line.Substring(line.IndexOf('=') + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    string[] member = target[1].Split('.');
                    Component component = Find(root, target[0]).components.First(item => item.GetType().Name == member[0]);
                    var field = component.GetType().GetField(member[1]);
                    field.SetValue(component, Value(root, field.FieldType, values));
                    continue;
                }
                string path = line.Substring(0, line.IndexOf(':')).Trim();
                GameObject gameObject = root;
                if (path != ".")
                {
                    gameObject = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
                    gameObject.transform.SetParent(path.Contains('/') ? Find(root, path.Substring(0, path.LastIndexOf('/'))).transform : root.transform);
                }
                foreach (string typeName in line.Substring(line.IndexOf(':') + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries))
                {
                    gameObject.AddComponent(typeof(Component).Assembly.GetTypes().First(type => type.Name == typeName && typeof(Component).IsAssignableFrom(type)));
                }
            }
            root.transform.SetParent(parent);
            return root;
        }

        private static GameObject Find(GameObject root, string path)
        {
            return path == "." ? root : root.transform.Find(path).gameObject;
        }

        private static object Value(GameObject root, Type type, string[] values)
        {
            if (type == typeof(int))
            {
                return int.Parse(values[0], CultureInfo.InvariantCulture);
            }
            if (type == typeof(float))
            {
                return float.Parse(values[0], CultureInfo.InvariantCulture);
            }
            if (type.IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (string path in values)
                {
                    list.Add(Value(root, type.GetGenericArguments()[0], new[] { path }));
                }
                return list;
            }
            GameObject target = Find(root, values[0]);
            return type == typeof(GameObject) ? target : target.components.First(type.IsInstanceOfType);
        }
    }
}
