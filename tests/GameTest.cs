using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Steamworks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: the game's managers are static, so each test starts from an empty scene,
/// new managers, the shipped StreamingAssets and an empty save folder.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        NewScene();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    /// <summary>
    /// Empties the scene and drops every manager, as a new start of the game finds them; the
    /// save folder stays.
    /// </summary>
    protected static void NewScene()
    {
        foreach (GameObject root in GameObject.Roots.ToArray())
        {
            UnityEngine.Object.Destroy(root);
        }
        Player.Tweens.Clear();
        foreach (Type type in typeof(GameMain).Assembly.GetTypes().Where(type => type.BaseType != null && type.BaseType.IsGenericType))
        {
            if (type.BaseType.GetGenericTypeDefinition() == typeof(Singletone<>))
            {
                type.BaseType.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }
        foreach (Type type in typeof(DataBase).Assembly.GetTypes().Where(type => type.BaseType == typeof(DataBase)))
        {
            ((IDictionary)typeof(DataToObject<>).MakeGenericType(type).GetField("databaseDic").GetValue(null)).Clear();
        }
        typeof(LocalizationManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        EventManager.EventDict.Clear();
        GameMain.Instance = null;
        SteamManager.Initialized = true;
        new AchivementManager().ClaerAchivement();
        SteamUserStats.StoreStats();
        Screen.SetResolution(1920, 1080, true);
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    /// <summary>
    /// Starts the game as the player does: the scene's one object with GameMain, then a frame.
    /// </summary>
    protected static void StartGame()
    {
        new GameObject("GameMain").AddComponent<GameMain>();
        Player.Frame();
    }

    /// <summary>
    /// Runs the player's commands, such as "press Escape" or "click UIRoot/PageLevel/...".
    /// </summary>
    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Player.Run(line);
        }
    }

    /// <summary>
    /// The object at a path from a scene root, such as "UIRoot/PageLevel/BattlePageView", or null.
    /// </summary>
    protected static GameObject Find(string path)
    {
        string[] names = path.Split('/', 2);
        return GameObject.Roots.Find(root => root.name == names[0])?.transform.Find(names[1])?.gameObject;
    }

    protected static bool Shown(string path)
    {
        return Find(path)?.activeInHierarchy == true;
    }

    protected static float Alpha(string path)
    {
        return Find(path).GetComponent<UnityEngine.UI.Image>().color.a;
    }

    protected static string TextAt(string path)
    {
        return Find(path).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static PageData CurrentPage => Singletone<UIManager>.Instance.m_WindowBase.CurrentPageData;

    /// <summary>
    /// Writes a text table into the StreamingAssets folder in use, every line encrypted as the
    /// game's tables are.
    /// </summary>
    protected static void WriteTable(string name, params string[] lines)
    {
        MethodInfo encrypt = typeof(SaveWrite).GetMethod("Encrypt", BindingFlags.NonPublic | BindingFlags.Static);
        Directory.CreateDirectory(Application.streamingAssetsPath + "/txtDataBase");
        File.WriteAllLines(Application.streamingAssetsPath + "/txtDataBase/" + name + ".txt", lines.Select(line => (string)encrypt.Invoke(null, new object[] { line })));
    }

    protected static void WriteSave(string json)
    {
        Directory.CreateDirectory(Application.persistentDataPath + "/SaveData");
        File.WriteAllText(Application.persistentDataPath + "/SaveData/Save.sav", json);
    }
}
