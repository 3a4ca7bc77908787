// The start: plays the engine's part for the game's scripts on the engine stand-in (stubs/).
// It fills the scene table, loads the first scene, runs frames of 1/30 s and turns the typed
// commands of standard input into NGUI's touch messages and key presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
    public const float FrameTime = 1f / 30f;

    public static void Boot()
    {
        Scene<ApplicationScene>("FirstScene");
        Scene<TitleVideo>("TitleVideo");
        Scene<MainPage>("MainPage");
        Scene<MainScene>("Main");
        Scene<P001Scene>("P001");
        Scene<P002Scene>("P002");
        Scene<P003Scene>("P003");
        Scene<P004Scene>("P004");
        Scene<P005Scene>("P005");
        Scene<P006Scene>("P006");
        Scene<P007Scene>("P007");
        Scene<LoadingScene>("LoadingScene");
        Scene<LoadingBlankScene>("LoadingBlankScene");
        Application.LoadLevel("FirstScene");
        Frames(FrameTime);
    }

    static void Scene<T>(string name) where T : Component
    {
        Engine.Scenes[name] = () => Engine.CreatePlaceholder(name).AddComponent<T>();
    }

    public static void Frames(float seconds)
    {
        for (float t = 0f; t < seconds - 0.0001f; t += FrameTime)
        {
            Engine.Step(FrameTime);
        }
    }

    // Runs one typed command; false when the command is quit.
    public static bool Execute(string line)
    {
        string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return true;
        // The commands that take only a name take the rest of the line, spaces and all.
        string name = line.Trim().Substring(a[0].Length).Trim();
        float wait = 1f;
        switch (a[0])
        {
            case "quit":
                return false;
            case "click":
                if (Touch(name, "OnPress", true) == null) break;
                Frames(FrameTime);
                Touch(name, "OnPress", false);
                Touch(name, "OnClick", null);
                break;
            case "press":
                Touch(name, "OnPress", true);
                break;
            case "release":
                Touch(name, "OnPress", false);
                break;
            case "drag":
                Drag(a[1], F(a[2]), F(a[3]), a.Length > 4 ? int.Parse(a[4]) : 10,
                    a.Length > 7 ? new Vector3(F(a[5]), F(a[6]), F(a[7])) : Vector3.zero);
                break;
            case "event":
                // An animation event of a clip that the missing art held: the engine calls the
                // named method on the object's scripts; a pop-up dialog's are no clip's.
                GameObject target = Find(a[1]);
                if (target != null && target.GetComponents<PopupBoxBase>().Length > 0)
                {
                    Console.WriteLine(a[1] + " is a dialog: no animation event");
                    break;
                }
                Touch(a[1], a[2], null);
                break;
            case "state":
                // A state that only the missing animator controller entered: the object's Animator
                // enters it, and its state behaviours see the change.
                GameObject animated = Find(a[1]);
                Animator[] animators = animated != null ? animated.GetComponents<Animator>() : new Animator[0];
                if (animators.Length > 0) animators[0].Play(a[2]);
                else Console.WriteLine("no animator on an active object named " + a[1]);
                break;
            case "put":
                // A coin, potion or obstacle of the missing track art: a trigger box DZ ahead of NEAR.
                GameObject near = Find(a[2]);
                if (near == null)
                {
                    Console.WriteLine("no active object named " + a[2]);
                    break;
                }
                GameObject put = new GameObject(a[1]);
                put.transform.position = near.transform.position + near.transform.forward * F(a[3]);
                put.AddComponent<BoxCollider>().isTrigger = true;
                break;
            case "pause":
            case "resume":
                // The app leaves for the background or comes back: the engine tells every script.
                foreach (GameObject root in Engine.Roots)
                {
                    root.BroadcastMessage("OnApplicationPause", a[0] == "pause", SendMessageOptions.DontRequireReceiver);
                }
                break;
            case "show":
                GameObject shown = Find(name);
                if (shown == null)
                {
                    Console.WriteLine("no active object named " + name);
                    break;
                }
                // The plural forms never add a component to a placeholder.
                string text = name + " position=" + shown.transform.position;
                foreach (UIAnchor anchor in shown.GetComponents<UIAnchor>()) text += " pixelOffset=" + anchor.pixelOffset;
                foreach (UIProgressBar bar in shown.GetComponents<UIProgressBar>()) text += " value=" + bar.value.ToString("0.###", CultureInfo.InvariantCulture);
                foreach (Animator animator in shown.GetComponents<Animator>()) text += " state=" + animator.GetCurrentAnimatorStateInfo(0);
                Console.WriteLine(text);
                break;
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
                break;
            case "wait":
                wait = F(a[1]);
                break;
            case "scene":
                Console.WriteLine("scene: " + Application.loadedLevelName);
                break;
            case "tree":
                foreach (GameObject root in Engine.Roots)
                {
                    if (name != "" && Find(root.transform, name) == null) continue;
                    Print(name != "" ? Find(root.transform, name) : root.transform, 0);
                }
                break;
            case "prefs":
                foreach (string f in Directory.GetFiles(Application.persistentDataPath))
                {
                    Console.Write(File.ReadAllText(f));
                }
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                return true;
        }
        Frames(wait);
        return true;
    }

    static float F(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // The first active object of that name, depth first through the roots.
    public static GameObject Find(string name)
    {
        foreach (GameObject root in Engine.Roots)
        {
            Transform t = Find(root.transform, name);
            if (t != null) return t.gameObject;
        }
        return null;
    }

    static Transform Find(Transform t, string name)
    {
        if (!t.gameObject.activeInHierarchy) return null;
        if (t.name == name) return t;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform found = Find(t.GetChild(i), name);
            if (found != null) return found;
        }
        return null;
    }

    // Why a touch would not reach the object, as the screen stands; null if it would.
    static string Refused(GameObject go)
    {
        Collider[] colliders = go.GetComponents<Collider>();
        if (colliders.Length > 0 && Array.TrueForAll(colliders, c => !c.enabled)) return "its colliders are off";
        if (Find("Event Mask") != null) return "the Event Mask covers the screen";
        // The dialog shown last, else the sign-in screen, covers the screen but for itself.
        PopupBoxBase[] dialogs = UnityEngine.Object.FindObjectsOfType<PopupBoxBase>();
        SignInManager signIn = UnityEngine.Object.FindObjectOfType<SignInManager>();
        Transform top = dialogs.Length > 0 ? dialogs[dialogs.Length - 1].transform
            : signIn != null && Find("SignInScene") != null ? signIn.transform : null;
        if (top == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            if (t == top) return null;
        }
        return "the dialog " + top.name + " covers it";
    }

    // A touch starts at the object's pivot, or that world offset from it, where the screen lets
    // it; its release and click go to the object it started on.
    static GameObject Touch(string name, string message, object value, Vector3 offset = default)
    {
        GameObject go = Find(name);
        if (go == null)
        {
            Console.WriteLine("no active object named " + name);
            return null;
        }
        Vector3 p = UICamera.mainCamera.WorldToScreenPoint(go.transform.position + offset);
        if (message == "OnPress" && (bool)value)
        {
            string refused = Refused(go);
            if (refused != null)
            {
                Console.WriteLine(name + " takes no touch: " + refused);
                return null;
            }
            UICamera.currentTouch = new UICamera.MouseOrTouch();
            UICamera.currentTouch.pos = new Vector2(p.x, p.y);
        }
        UICamera.lastTouchPosition = UICamera.currentTouch.pos;
        go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        return go;
    }

    static void Drag(string name, float dx, float dy, int steps, Vector3 offset)
    {
        GameObject go = Touch(name, "OnPress", true, offset);
        if (go == null) return;
        Vector2 delta = new Vector2(dx / steps, dy / steps);
        for (int i = 0; i < steps; i++)
        {
            Frames(FrameTime);
            UICamera.currentTouch.pos += delta;
            UICamera.currentTouch.delta = delta;
            UICamera.lastTouchPosition = UICamera.currentTouch.pos;
            go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        }
        Frames(FrameTime);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
    }

    static void Print(Transform t, int depth)
    {
        string line = new string(' ', depth * 2) + t.name + (t.gameObject.activeSelf ? "" : " (inactive)");
        // The plural forms never add a component to a placeholder.
        foreach (UILabel label in t.gameObject.GetComponents<UILabel>()) line += " label=\"" + label.text + "\"";
        foreach (UISprite sprite in t.gameObject.GetComponents<UISprite>()) line += " sprite=" + sprite.spriteName;
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            Print(t.GetChild(i), depth + 1);
        }
    }

    public static void Main(string[] args)
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line))
        {
        }
    }
}
