// The host: does Unity's part for the game: the Resources and data folders, the scene table, the frame loop, and clicks from the console.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// The root scripts of each scene, as the scenes of the Unity project hold them.
    /// "scene_rpg" is the city's 3D scene that RPGManageOnLoad loads under the "RPG" scene's kept object.
    /// </summary>
    public static void AddScenes()
    {
        Engine.Scenes["Default"] = () => new GameObject("Default", typeof(Default));
        Engine.Scenes["TestLogin"] = () => new GameObject("TestLogin", typeof(TestLogin));
        Engine.Scenes["MainGame"] = () => new GameObject("MainGame", typeof(MainGame));
        Engine.Scenes["serverChoose"] = () => { };
        Engine.Scenes["Reconnectioin"] = () => new GameObject("Reconnection", typeof(Reconnection));
        Engine.Scenes["RPG"] = () => new GameObject("RPGManageOnLoad", typeof(RPGManageOnLoad));
        Engine.Scenes["scene_rpg"] = () => { };
        Engine.Scenes["Battle"] = () => new GameObject("BattleManageOnLoad", typeof(BattleManageOnLoad));
        Engine.Scenes["scene_battle_1"] = BattleMap;
        Engine.Scenes["scene_battle_2"] = SeaBattleMap;
    }

    /// <summary>
    /// A battle map (p_battle_map's scene_name, loaded additively by the battle): its camera holds the map's script
    /// (SceneConfig: the two sides' formation centres, the opening camera animation) and the fight camera's scripts.
    /// </summary>
    public static void BattleMap()
    {
        GameObject cam = new GameObject("MainCamera", typeof(Camera), typeof(Animator), typeof(CameraFinger), typeof(CameraFadeGray));
        SceneConfig config = cam.AddComponent<SceneConfig>();
        config._formationCenter1 = new Vector3(0, 0, -10);
        config._formationCenter2 = new Vector3(0, 0, 10);
    }

    /// <summary>
    /// The sea battle map (scene id 2, the first battle's): a battle map whose camera also holds the two ships (OceanScene)
    /// the armies stand on.
    /// </summary>
    public static void SeaBattleMap()
    {
        BattleMap();
        OceanScene ocean = GameObject.Find("MainCamera").AddComponent<OceanScene>();
        ocean._ship1 = new GameObject("Ship1");
        ocean._ship2 = new GameObject("Ship2");
    }

    // Host [--data <folder>] [--fast]: --data keeps the player's data (PlayerPrefs, accounts) in that folder;
    // --fast runs frames without waiting for real time
    public static int Main(string[] args)
    {
        string root = RepoRoot(Directory.GetCurrentDirectory()) ?? RepoRoot(AppContext.BaseDirectory) ?? Directory.GetCurrentDirectory();
        string data = Path.Combine(Path.GetTempPath(), "game-host-" + Guid.NewGuid().ToString("N"));
        bool fast = false;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--data" && i + 1 < args.Length) data = Path.GetFullPath(args[++i]);
            else if (args[i] == "--fast") fast = true;
        }
        Engine.ResourcesPath = Path.Combine(root, "Resources");
        Engine.DataPath = root;
        Engine.PersistentDataPath = Path.Combine(data, "persistent");
        Engine.TemporaryCachePath = Path.Combine(data, "cache");
        AddScenes();

        ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        Thread input = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Enqueue(line.Trim());
        });
        input.IsBackground = true;
        input.Start();

        Console.WriteLine("host: data in " + data + "; type an object's path to click it, 'ui' to print the interface, 'quit' to end");
        Engine.LoadLevelNow("Default");
        DateTime next = DateTime.UtcNow;
        while (!Engine.QuitRequested)
        {
            string line;
            while (lines.TryDequeue(out line))
            {
                if (line == "quit") return 0;
                if (line == "ui") Console.Write(Interface());
                else if (line.Length > 0) Console.WriteLine(Click(FindPath(line)) || Engine.PressGUIButton(line) ? "clicked " + line : "no active object " + line);
            }
            Engine.RunFrame(1f / 30f);
            next = next.AddSeconds(1.0 / 30);
            TimeSpan wait = next - DateTime.UtcNow;
            if (!fast && wait > TimeSpan.Zero) Thread.Sleep(wait);
            else if (wait < TimeSpan.Zero) next = DateTime.UtcNow;
        }
        return 0;
    }

    private static string RepoRoot(string dir)
    {
        while (dir != null && !File.Exists(Path.Combine(dir, "Game.sln"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    /// <summary>The active object at a path "Root/Child/…" (the path the interface print shows).</summary>
    public static GameObject FindPath(string path)
    {
        int slash = path.IndexOf('/');
        string rootName = slash < 0 ? path : path.Substring(0, slash);
        foreach (GameObject go in Engine.RootObjects())
        {
            if (go.name != rootName || !go.activeInHierarchy) continue;
            Transform t = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
            if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
        }
        return null;
    }

    /// <summary>A touch on the object: NGUI's camera sends it the click; a uGUI button calls its listeners.</summary>
    public static bool Click(GameObject go)
    {
        if (!UICamera.Click(go)) return false;
        UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button>();
        if (button != null && go.activeInHierarchy) button.onClick.Invoke();
        return true;
    }

    /// <summary>The active interface: each active object with a label text or a click receiver, by its path.</summary>
    public static string Interface()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject go in Engine.RootObjects())
        {
            Describe(go.transform, go.name, sb);
        }
        // the buttons an OnGUI script (a debug screen) drew in the last frame: type the label to press one
        foreach (string label in Engine.GUIButtons)
        {
            sb.AppendLine("GUI \"" + label + "\" [click]");
        }
        return sb.ToString();
    }

    private static void Describe(Transform t, string path, StringBuilder sb)
    {
        if (!t.gameObject.activeInHierarchy) return;
        UILabel label = t.GetComponent<UILabel>();
        UnityEngine.UI.Text uguiText = t.GetComponent<UnityEngine.UI.Text>();
        bool clickable = t.GetComponent<UnityEngine.UI.Button>() != null;
        foreach (Component c in t.GetComponents(typeof(MonoBehaviour)))
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && mb.enabled && mb.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) != null)
            {
                clickable = true;
            }
        }
        string text = label != null && label.enabled ? label.text : uguiText != null ? uguiText.text : null;
        text = string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", "\\n") + "\"";
        if (clickable || text.Length > 0) sb.AppendLine(path + (clickable ? " [click]" : "") + text);
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            Describe(child, path + "/" + child.name, sb);
        }
    }
}
