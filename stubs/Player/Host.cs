// The player host: builds what the game's first scene holds (its main camera with the role-selection models, and the
// object with GameClient, whose m_UIRoot is the UI root prefab), runs the frames at 30 a second, and carries out the player's commands: show, click, type, key, wheel, wait, quit.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.Hosting;

public class Host
{
    public const float FrameTime = 1f / 30f;

    readonly List<string> m_Log = new List<string>();
    readonly Stopwatch m_Clock = Stopwatch.StartNew();
    double m_NextFrame;

    public bool Quit;

    public static string RepoRoot()
    {
        return GameServer.ServerOptions.RepoRoot();
    }

    // dataDir is the player's own folder (PlayerPrefs, downloaded data); the client's StreamingAssets stay in src/.
    public void Start(string dataDir)
    {
        EngineLoop.LogReceived += (message, stack, type) =>
        {
            lock (m_Log)
            {
                m_Log.Add(type == LogType.Log ? message : type + ": " + message + (type == LogType.Exception ? "\n" + stack : string.Empty));
            }
        };
        Directory.CreateDirectory(dataDir);
        Application.persistentDataPath = dataDir;
        Application.dataPath = Path.Combine(dataDir, "Data");
        Application.temporaryCachePath = Path.Combine(dataDir, "Temp");
        Application.streamingAssetsPath = Path.Combine(RepoRoot(), "src", "Assets", "StreamingAssets");

        // The first scene's camera carries the role-selection script, which turns to the scene's four models.
        EngineLoop.NewSceneCamera().AddComponent<XuanrenBroad>();
        foreach (string model in new string[] { "F000_C", "F000_H", "M000_C", "M000_H" })
        {
            Placeholder.Create(model);
        }
        // The UI root prefab carries the game's script that keeps it across level loads.
        GameObject uiRoot = Placeholder.FromText("UIRoot", "DontDistroyObj");
        GameObject go = new GameObject("GameClient");
        go.SetActive(false);
        go.AddComponent<GameClient>().m_UIRoot = uiRoot;
        go.SetActive(true);
    }

    public string[] Log()
    {
        lock (m_Log)
        {
            return m_Log.ToArray();
        }
    }

    // One frame, waiting for its time so that the game's clock keeps to the wall clock.
    public void Frame()
    {
        double wait = m_NextFrame - m_Clock.Elapsed.TotalSeconds;
        if (wait > 0)
        {
            Thread.Sleep(TimeSpan.FromSeconds(wait));
        }
        m_NextFrame = Math.Max(m_NextFrame, m_Clock.Elapsed.TotalSeconds - FrameTime) + FrameTime;
        EngineLoop.Step(FrameTime);
        UnityThreadHelper.Pump();
        if (EngineLoop.QuitRequested)
        {
            Quit = true;
        }
    }

    public string Run(string line)
    {
        line = line.Trim();
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
        switch (verb)
        {
            case "":
                return string.Empty;
            case "show":
                return Show();
            case "click":
                return Click(rest);
            case "drag":
                return Drag(rest);
            case "type":
                return Type(rest);
            case "key":
                return Key(rest);
            case "tap":
                return Tap(rest);
            case "wheel":
                return Wheel(rest);
            case "wait":
                return Wait(rest);
            case "quit":
                Application.Quit();
                Quit = true;
                return string.Empty;
        }
        return "unknown command: " + verb + " (show, click PATH, drag PATH -> PATH, type PATH TEXT, key NAME, tap X Y, wheel DELTA, wait SECONDS, quit)";
    }

    string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in EngineLoop.Roots())
        {
            if (root.name == "UIRoot")
            {
                Show(root.transform, root.name, sb);
            }
            else
            {
                ShowWorld(root.transform, root.name, sb);
            }
        }
        return sb.ToString().TrimEnd('\n');
    }

    static void Show(Transform t, string path, StringBuilder sb)
    {
        GameObject go = t.gameObject;
        sb.Append(path);
        if (!go.activeSelf)
        {
            sb.Append(" (inactive)\n");
            return;
        }
        foreach (UILabel label in go.GetComponents<UILabel>())
        {
            sb.Append(" label=\"").Append(label.text.Replace("\n", "\\n")).Append('"');
        }
        foreach (UISprite sprite in go.GetComponents<UISprite>())
        {
            sb.Append(" sprite=").Append(sprite.spriteName);
        }
        foreach (UIInput input in go.GetComponents<UIInput>())
        {
            sb.Append(" input=\"").Append(input.text).Append('"');
        }
        // how full a bar is drawn (HP, experience)
        foreach (UISlider slider in go.GetComponents<UISlider>())
        {
            sb.Append(" slider=").Append(slider.sliderValue.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
        }
        foreach (UIFilledSprite filled in go.GetComponents<UIFilledSprite>())
        {
            sb.Append(" fill=").Append(filled.fillAmount.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
        }
        sb.Append('\n');
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            Show(child, path + "/" + child.name, sb);
        }
    }

    // The world is on the screen too: its models and effects (what plays an animation or is drawn) by their paths, and
    // its labels (the damage numbers floating over a model).
    static void ShowWorld(Transform t, string path, StringBuilder sb)
    {
        GameObject go = t.gameObject;
        if (!go.activeSelf)
        {
            return;
        }
        UILabel[] labels = go.GetComponents<UILabel>();
        foreach (UILabel label in labels)
        {
            sb.Append(path).Append(" label=\"").Append(label.text.Replace("\n", "\\n")).Append("\"\n");
        }
        if (labels.Length == 0 && (go.GetComponents<Animation>().Length > 0 || go.GetComponents<Renderer>().Length > 0))
        {
            sb.Append(path).Append('\n');
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            ShowWorld(child, path + "/" + child.name, sb);
        }
    }

    // The active object at that path, looked up without creating anything on the way.
    static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        foreach (GameObject root in EngineLoop.Roots())
        {
            if (root.name != parts[0] || !root.activeSelf)
            {
                continue;
            }
            Transform t = root.transform;
            for (int i = 1; i < parts.Length && t != null; i++)
            {
                Transform next = null;
                for (int c = 0; c < t.childCount; c++)
                {
                    if (t.GetChild(c).name == parts[i])
                    {
                        next = t.GetChild(c);
                        break;
                    }
                }
                t = next;
            }
            if (t != null && t.gameObject.activeInHierarchy)
            {
                return t.gameObject;
            }
        }
        return null;
    }

    string Click(string path)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            return "no active object at " + path;
        }
        // An object with no collider still gets the click here, though NGUI's UICamera reaches
        // only objects whose colliders its raycast hits.
        Collider[] colliders = go.GetComponents<Collider>();
        if (colliders.Length > 0 && Array.TrueForAll(colliders, c => !c.enabled))
        {
            return "the object at " + path + " takes no clicks (its collider is off)";
        }
        UICamera.selectedObject = go;
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Frame();
        return string.Empty;
    }

    // A touch that presses one object, moves and lets go over another: NGUI's press, drag, release, then the drop on
    // the object under the finger.
    string Drag(string rest)
    {
        int arrow = rest.IndexOf(" -> ", StringComparison.Ordinal);
        if (arrow < 0)
        {
            return "drag PATH -> PATH";
        }
        GameObject from = Find(rest.Substring(0, arrow).Trim());
        GameObject to = Find(rest.Substring(arrow + 4).Trim());
        if (from == null || to == null)
        {
            return "no active object at " + (from == null ? rest.Substring(0, arrow).Trim() : rest.Substring(arrow + 4).Trim());
        }
        UICamera.selectedObject = from;
        from.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        // The delta is zero, so a UIDragObject under the press moves nothing; NGUI's UICamera
        // sends the pointer's real movement.
        from.SendMessage("OnDrag", Vector2.zero, SendMessageOptions.DontRequireReceiver);
        from.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        to.SendMessage("OnDrop", from, SendMessageOptions.DontRequireReceiver);
        Frame();
        return string.Empty;
    }

    string Type(string rest)
    {
        // the path may hold spaces ("AddFriend/Input Label"): the longest one naming an input is the path
        int space = rest.Length;
        string path = rest;
        GameObject go = Find(path);
        while ((go == null || go.GetComponents<UIInput>().Length == 0) && rest.LastIndexOf(' ', space - 1) > 0)
        {
            space = rest.LastIndexOf(' ', space - 1);
            path = rest.Substring(0, space);
            go = Find(path);
        }
        UIInput[] inputs = go == null ? new UIInput[0] : go.GetComponents<UIInput>();
        if (inputs.Length == 0)
        {
            return "no active input at " + path;
        }
        inputs[0].selected = true;
        inputs[0].text = space >= rest.Length ? string.Empty : rest.Substring(space + 1);
        Frame();
        return string.Empty;
    }

    string Key(string name)
    {
        KeyCode key;
        if (!Enum.TryParse(name, true, out key))
        {
            return "no key " + name;
        }
        HostInput.Press(key);
        Frame();
        return string.Empty;
    }

    // A tap on the screen (the world under the UI): the pointer goes to that screen point and its button goes down
    // for one frame, as the mouse does on the desktop player.
    string Tap(string rest)
    {
        string[] xy = rest.Split(' ');
        float x, y;
        if (xy.Length != 2 || !float.TryParse(xy[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
            || !float.TryParse(xy[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
        {
            return "tap X Y (screen pixels, 0 0 at the bottom left of 960x640)";
        }
        Input.mousePosition = new Vector3(x, y, 0f);
        return Key("Mouse0");
    }

    // The mouse wheel turned by DELTA for one frame (Unity's "Mouse ScrollWheel" axis; up is positive).
    string Wheel(string rest)
    {
        float delta;
        if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out delta))
        {
            return "wheel DELTA";
        }
        HostInput.Wheel(delta);
        Frame();
        return string.Empty;
    }

    string Wait(string seconds)
    {
        double s;
        if (!double.TryParse(seconds, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s))
        {
            return "wait SECONDS";
        }
        for (int i = 0; i < Math.Max(1, (int)Math.Round(s / FrameTime)); i++)
        {
            Frame();
        }
        return string.Empty;
    }
}
