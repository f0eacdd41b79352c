// Stand-in for the host program, the Unity player: it creates the scene's one object (GameMain),
// runs frames, and takes the player's keys and mouse as commands from standard input, one a line,
// until its end. Not the engine's code. The commands (see README):
//   press KEY / release KEY          a key goes down or up in the next frame (Escape, Space)
//   click PATH                       pointer down, up and click on an active object
//   enter PATH / exit PATH / down PATH / up PATH   one pointer event on it
//   wait SECONDS                     runs frames for that long
//   screen                           prints the window, every active object, and what plays
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameTime = 0.02f;

        /// <summary>
        /// Steps run after the scripts each frame (the tweens); a step that returns false is done.
        /// </summary>
        internal static readonly List<Func<bool>> Tweens = new List<Func<bool>>();

        public static void Main()
        {
            new GameObject("GameMain").AddComponent<GameMain>();
            Frame();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Run(line);
            }
        }

        /// <summary>
        /// Runs one frame: Start on scripts that have not started, Update on every enabled script,
        /// then the tweens; the keys of this frame are then let go.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            MonoBehaviour[] live = MonoBehaviour.Live.ToArray();
            foreach (MonoBehaviour behaviour in live.Where(item => item.isEnabled && !item.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(item => item.isEnabled && item.started))
            {
                behaviour.Call("Update");
            }
            foreach (Func<bool> tween in Tweens.ToArray())
            {
                if (!tween())
                {
                    Tweens.Remove(tween);
                }
            }
            Input.Down.Clear();
            Input.Up.Clear();
        }

        /// <summary>
        /// Runs one of the player's commands.
        /// </summary>
        public static void Run(string line)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string argument = words.Length > 1 ? words[1].Trim() : "";
            switch (words.Length > 0 ? words[0] : "")
            {
                case "":
                    break;
                case "press":
                case "release":
                    KeyCode key;
                    if (!Enum.TryParse(argument, true, out key))
                    {
                        Console.WriteLine("no such key: " + argument);
                        break;
                    }
                    (words[0] == "press" ? Input.Down : Input.Up).Add(key);
                    Frame();
                    break;
                case "click":
                case "enter":
                case "exit":
                case "down":
                case "up":
                    GameObject target = FindActive(argument);
                    if (target == null)
                    {
                        Console.WriteLine("no active object at " + argument);
                        break;
                    }
                    Point(words[0], target);
                    Frame();
                    break;
                case "wait":
                    float seconds;
                    if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    {
                        Console.WriteLine("wait takes seconds, e.g. wait 0.5");
                        break;
                    }
                    for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
                    {
                        Frame();
                    }
                    break;
                case "screen":
                    Console.WriteLine("window: " + (Screen.fullScreen ? "full screen " : "windowed ") + Screen.width + "x" + Screen.height);
                    List<string> playing = new List<string>();
                    foreach (GameObject root in GameObject.Roots)
                    {
                        Print(root, root.name, playing);
                    }
                    Console.WriteLine("playing: " + string.Join(", ", playing));
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }

        private static GameObject FindActive(string path)
        {
            string[] names = path.Split('/', 2);
            GameObject root = GameObject.Roots.Find(item => item.name == names[0]);
            Transform found = root == null || names.Length == 1 ? root?.transform : root.transform.Find(names[1]);
            return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
        }

        /// <summary>
        /// Hands a pointer event to the object's handlers, as the event system does; a click is a
        /// press, a release and the click itself.
        /// </summary>
        private static void Point(string action, GameObject target)
        {
            if (action == "click")
            {
                Point("down", target);
                Point("up", target);
            }
            PointerEventData eventData = new PointerEventData();
            foreach (Component component in target.components.ToArray())
            {
                switch (action)
                {
                    case "click":
                        (component as IPointerClickHandler)?.OnPointerClick(eventData);
                        break;
                    case "enter":
                        (component as IPointerEnterHandler)?.OnPointerEnter(eventData);
                        break;
                    case "exit":
                        (component as IPointerExitHandler)?.OnPointerExit(eventData);
                        break;
                    case "down":
                        (component as IPointerDownHandler)?.OnPointerDown(eventData);
                        break;
                    case "up":
                        (component as IPointerUpHandler)?.OnPointerUp(eventData);
                        break;
                }
            }
        }

        private static void Print(GameObject gameObject, string path, List<string> playing)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            string line = path;
            Text text = gameObject.GetComponent<Text>();
            if (text != null)
            {
                line += " text \"" + text.text + "\"";
            }
            Image image = gameObject.GetComponent<Image>();
            if (image != null)
            {
                line += string.Format(CultureInfo.InvariantCulture, " alpha {0:0.00} fill {1:0.00}", image.color.a, image.fillAmount);
            }
            Console.WriteLine(line);
            playing.AddRange(gameObject.components.OfType<AudioSource>().Where(source => source.isPlaying).Select(source => source.clip.name));
            foreach (Transform child in gameObject.transform.children)
            {
                Print(child.gameObject, path + "/" + child.gameObject.name, playing);
            }
        }
    }
}
