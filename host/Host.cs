// The host: does Unity's part for the game: the Resources and data folders, the scene table, the frame loop, and clicks from the console.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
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
        Engine.Scenes["Default"] = () => new GameObject("Default", typeof(Default)).GetComponent<Default>().logoTexture = (Texture2D)Resources.Load("logo", typeof(Texture2D));
        Engine.Scenes["TestLogin"] = () => new GameObject("TestLogin", typeof(TestLogin));
        Engine.Scenes["MainGame"] = () => new GameObject("MainGame", typeof(MainGame));
        Engine.Scenes["serverChoose"] = () => { };
        Engine.Scenes["Reconnectioin"] = () => new GameObject("Reconnection", typeof(Reconnection));
        Engine.Scenes["RPG"] = () => new GameObject("RPGManageOnLoad", typeof(RPGManageOnLoad));
        Engine.Scenes["scene_rpg"] = CityMap;
        Engine.Scenes["Battle"] = () => new GameObject("BattleManageOnLoad", typeof(BattleManageOnLoad));
        Engine.Scenes["scene_battle_1"] = BattleMap;
        Engine.Scenes["scene_battle_2"] = SeaBattleMap;
    }

    /// <summary>
    /// The city (scene_rpg, loaded by RPGManageOnLoad): its camera with the drag and follow script (CameraFingerA), the map's
    /// corners it keeps to (SceneConfigA) and the ears of the NPCs' voices; the ground that a tap walks the player on; the
    /// arena #1 statue with the head its title follows; the route points the players walk between (SearchPos).
    /// </summary>
    public static void CityMap()
    {
        GameObject cam = new GameObject("MainCamera", typeof(Camera), typeof(AudioListener), typeof(CameraFingerA));
        cam.transform.position = new Vector3(0, 20, -26);
        cam.transform.eulerAngles = new Vector3(45, 0, 0);
        GameObject ground = Place("Ground", null, 0, 2);
        ground.AddComponent<BoxCollider>().size = new Vector3(80, 0, 80);
        SceneConfigA map = cam.AddComponent<SceneConfigA>();
        map._topLeft = Place("TopLeft", ground, -40, 42);
        map._topRight = Place("TopRight", ground, 40, 42);
        map._bottomLeft = Place("BottomLeft", ground, -40, -38);
        map._bottomRight = Place("BottomRight", ground, 40, -38);
        GameObject statue = Place("ArenaFirst", null, 0, 16);
        statue.AddComponent<BoxCollider>().size = new Vector3(3, 8, 3);
        Place("Head", statue, 0, 16).transform.localPosition = new Vector3(0, 5, 0);
        GameObject route = new GameObject("SearchPos");
        Place("P1", route, -12, -8);
        Place("P2", route, 12, -8);
        Place("P3", route, 12, 10);
        Place("P4", route, -12, 10);
    }

    private static GameObject Place(string name, GameObject parent, float x, float z)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, 0, z);
        return go;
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

        Console.WriteLine("host: data in " + data + "; type 'ui' to print the interface, an object's path to click it, or a line of the README's input ('quit' ends)");
        Engine.LoadLevelNow("Default");
        DateTime next = DateTime.UtcNow;
        while (!Engine.QuitRequested)
        {
            string line;
            while (lines.TryDequeue(out line))
            {
                if (line == "quit") Application.Quit();     // as a player quits: the next frame saves, then the loop ends
                else if (line.Length > 0) Console.Write(Input(line));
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

    private static GameObject _held;

    /// <summary>
    /// One line of a player's input, and what it did: "ui" prints the interface; "PATH" clicks; "PATH = TEXT" types into
    /// the input field; "press PATH" holds a press on it until "release"; "drag PATH -> PATH" drags a finger from one
    /// object to the other; "tap PATH" touches a 3D object where the camera that shows it sees it.
    /// </summary>
    public static string Input(string line)
    {
        if (line == "ui") return Interface();
        if (line == "release")
        {
            bool released = UICamera.Press(_held, false);
            _held = null;
            return released ? "released\n" : "nothing held\n";
        }
        int eq = line.IndexOf(" = ", StringComparison.Ordinal);
        int arrow = line.IndexOf(" -> ", StringComparison.Ordinal);
        bool done;
        if (line.StartsWith("press ", StringComparison.Ordinal))
        {
            GameObject go = FindPath(line.Substring(6));
            done = UICamera.Press(go, true);
            if (done) _held = go;
        }
        else if (line.StartsWith("tap ", StringComparison.Ordinal)) done = Tap(FindPath(line.Substring(4)));
        else if (line.StartsWith("drag ", StringComparison.Ordinal) && arrow > 0) done = Drag(FindPath(line.Substring(5, arrow - 5)), FindPath(line.Substring(arrow + 4)));
        else if (eq > 0) done = Type(FindPath(line.Substring(0, eq)), line.Substring(eq + 3));
        else done = Click(FindPath(line)) || Engine.PressGUIButton(line);
        return (done ? "done: " : "not taken (no such active object, or its collider is off): ") + line + "\n";
    }

    /// <summary>
    /// The active object at a path "Root/Child/…" as the interface print shows it: the n-th active sibling of one
    /// name is "Name#n" (n from 2), and a name may hold '/'.
    /// </summary>
    public static GameObject FindPath(string path)
    {
        List<Transform> roots = new List<Transform>();
        foreach (GameObject go in Engine.RootObjects()) roots.Add(go.transform);
        Transform t = Walk(roots, path);
        return t == null ? null : t.gameObject;
    }

    private static Transform Walk(List<Transform> level, string rest)
    {
        foreach (KeyValuePair<string, Transform> named in Named(level))
        {
            if (rest == named.Key) return named.Value;
            if (!rest.StartsWith(named.Key + "/", StringComparison.Ordinal)) continue;
            Transform found = Walk(Children(named.Value), rest.Substring(named.Key.Length + 1));
            if (found != null) return found;
        }
        return null;
    }

    // the active objects of one level under the names the interface print gives them
    private static List<KeyValuePair<string, Transform>> Named(List<Transform> level)
    {
        Dictionary<string, int> seen = new Dictionary<string, int>();
        List<KeyValuePair<string, Transform>> named = new List<KeyValuePair<string, Transform>>();
        foreach (Transform t in level)
        {
            if (!t.gameObject.activeInHierarchy) continue;
            int n;
            seen[t.name] = n = seen.TryGetValue(t.name, out n) ? n + 1 : 1;
            named.Add(new KeyValuePair<string, Transform>(n == 1 ? t.name : t.name + "#" + n, t));
        }
        return named;
    }

    private static List<Transform> Children(Transform t)
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < t.childCount; i++) children.Add(t.GetChild(i));
        return children;
    }

    /// <summary>A player's typing into an input field: NGUI's input takes the text as its value and sends its change.</summary>
    public static bool Type(GameObject go, string text)
    {
        UIInput input = go == null ? null : go.GetComponent<UIInput>();
        if (input == null || !go.activeInHierarchy) return false;
        input.value = text;
        return true;
    }

    /// <summary>
    /// A touch in the 3D world on the object (FingerGestures' events to the game's FingerEventManage): the finger goes
    /// down and up where the camera that shows the object sees it, and the tap follows.
    /// </summary>
    public static bool Tap(GameObject go)
    {
        Vector2 p;
        if (!ScreenPoint(go, out p)) return false;
        FingerEventManage.Instance.OnFingerDown(0, p);
        Engine.RunFrame(1f / 30f);
        FingerEventManage.Instance.OnFingerUp(0, p, 1f / 30f);
        FingerEventManage.Instance.OnFingerTap(0, p);
        return true;
    }

    /// <summary>A finger pressed on one object and dragged to the other over a few frames, then lifted.</summary>
    public static bool Drag(GameObject from, GameObject to)
    {
        Vector2 a, b;
        if (!ScreenPoint(from, out a) || !ScreenPoint(to, out b)) return false;
        const int steps = 10;
        FingerEventManage.Instance.OnFingerDown(0, a);
        FingerEventManage.Instance.OnFingerDragBegin(0, a, a);
        Vector2 last = a;
        for (int i = 1; i <= steps; i++)
        {
            Engine.RunFrame(1f / 30f);
            Vector2 p = new Vector2(a.x + (b.x - a.x) * i / steps, a.y + (b.y - a.y) * i / steps);
            FingerEventManage.Instance.OnFingerDragMove(0, p, p - last);
            last = p;
        }
        FingerEventManage.Instance.OnFingerDragEnd(0, b);
        FingerEventManage.Instance.OnFingerUp(0, b, (steps + 1) / 30f);
        return true;
    }

    // where the object shows on the screen: through the nearest-drawn enabled 3D camera (not an NGUI event camera)
    // whose culling mask holds the object's layer and that has it in view
    private static bool ScreenPoint(GameObject go, out Vector2 point)
    {
        point = Vector2.zero;
        if (go == null || !go.activeInHierarchy) return false;
        Camera best = null;
        foreach (Camera c in Camera.allCameras)
        {
            if (Engine.Sees(c, go) && c.GetComponent<UICamera>() == null && (best == null || c.depth > best.depth)) best = c;
        }
        if (best == null) return false;
        Vector3 s = best.WorldToScreenPoint(go.transform.position);
        point = new Vector2(s.x, s.y);
        return true;
    }

    /// <summary>A touch on the object: NGUI's camera sends it the click; a uGUI button calls its listeners.</summary>
    public static bool Click(GameObject go)
    {
        if (!UICamera.Click(go)) return false;
        UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button>();
        if (button != null && go.activeInHierarchy) button.onClick.Invoke();
        return true;
    }

    /// <summary>
    /// The active interface: each active object with a label text, a click receiver ([click]), an input field ([input])
    /// or a collider in the 3D world ([tap], with its sprites), by its path.
    /// </summary>
    public static string Interface()
    {
        StringBuilder sb = new StringBuilder();
        List<Transform> roots = new List<Transform>();
        foreach (GameObject go in Engine.RootObjects()) roots.Add(go.transform);
        foreach (KeyValuePair<string, Transform> root in Named(roots))
        {
            Describe(root.Value, root.Key, sb);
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
        Collider collider = t.GetComponent<Collider>();
        UIInput input = t.GetComponent<UIInput>();
        string kind = clickable && UICamera.IsClickable(t.gameObject) ? " [click]" : input != null ? " [input]" : collider != null && collider.enabled && t.GetComponent<UIWidget>() == null ? " [tap]" : "";
        if (kind == " [tap]")
        {
            // what a 3D object shows of itself: its sprites (a head title's icon)
            foreach (UISprite sprite in t.GetComponentsInChildren<UISprite>())
            {
                if (sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName)) kind += " <" + sprite.spriteName + ">";
            }
        }
        string text = label != null && label.enabled ? label.text : uguiText != null ? uguiText.text : input != null ? input.value : null;
        text = string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", "\\n") + "\"";
        if (kind.Length > 0 || text.Length > 0) sb.AppendLine(path + kind + text);
        foreach (KeyValuePair<string, Transform> child in Named(Children(t)))
        {
            Describe(child.Value, path + "/" + child.Key, sb);
        }
    }
}
