// The start: plays the Unity player's part. It registers the placeholder assets and the scenes, loads the
// main scene, runs frames at 30 a second of game time, and turns typed commands (the player's touches)
// into input, printing what the game logs and plays. PlayerPrefs live in the file given as first argument.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        // The PlayerPrefs path defaults to playerprefs.txt. Start loads this same path and it is
        // saved again after the input loop.
        string prefs = args.Length > 0 ? args[0] : "playerprefs.txt";
        Start(prefs);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines and lines starting with # are skipped without an echo. Every other line
            // is echoed after "> ", so the output shows which command produced what follows.
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // quit stops reading before Command runs, and the end of input does the same. Either
            // way, Quit and SavePrefs still run.
            if (line == "quit") break;
            Command(line);
        }
        PlayerHost.Quit();
        PlayerHost.SavePrefs(prefs);
        return 0;
    }

    /// <summary>The player starting: assets and scenes registered, PlayerPrefs loaded, the main scene loaded and a first frame run.</summary>
    public static void Start(string prefs)
    {
        Assets.Register();
        PlayerHost.RegisterScene(1, "Main", MainScene.Build);
        PlayerHost.RegisterScene(2, "Snake", SnakeScene.Build);
        PlayerHost.LoadPrefs(prefs);
        PlayerHost.LoadScene(1);
        PlayerHost.Frame();
    }

    public static void Command(string line)
    {
        // Splits only at the first space, so a path containing spaces stays whole. For example,
        // click Main Camera/Center keeps Main Camera/Center as rest.
        string[] w = line.Split(' ', 2);
        string rest = w.Length > 1 ? w[1].Trim() : "";
        // Cases that break fall through to one Frame at the end. wait, pause, show, a bad key and
        // unknown commands return without it.
        switch (w[0])
        {
            case "click":
                if (Object(rest) is GameObject g && !PlayerHost.Click(g)) Console.WriteLine("(nothing takes a tap on " + rest + ")");
                break;
            case "drag":
                // The source path ends at the first space, so it can't contain one. For example,
                // drag Pet 1 2 moves Pet to (1, 2, 0), and the drop target is Find("1 2"), null
                // unless a root has that name.
                int cut = rest.IndexOf(' ');
                // a target named by its path is the object under the pointer at release
                if (cut > 0 && Object(rest.Substring(0, cut)) is GameObject d && Position(rest.Substring(cut + 1)) is Vector3 to)
                    PlayerHost.Drag(d, to, Find(rest.Substring(cut + 1)));
                break;
            case "press": if (Position(rest) is Vector3 p) PlayerHost.Press(p); break;
            case "move": if (Position(rest) is Vector3 m) PlayerHost.Move(m); break;
            case "release": PlayerHost.Release(); break;
            case "key":
                if (!Enum.TryParse(rest, true, out KeyCode k)) { Console.WriteLine("(no key " + rest + ")"); return; }
                // The key is held down for one frame, and the Frame after the switch runs one more
                // once it is released.
                PlayerHost.KeyDown(k);
                PlayerHost.Frame();
                PlayerHost.KeyUp(k);
                break;
            case "wait":
                // Parsed with the invariant culture, so wait 0.5 reads the same on any locale. Run
                // covers the whole span and no extra Frame follows.
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) { Console.WriteLine("(wait SECONDS, not " + rest + ")"); return; }
                PlayerHost.Run(seconds);
                return;
            case "pause": PlayerHost.Pause(true); return;
            case "resume": PlayerHost.Pause(false); break;
            case "show":
                // With a path, only that object's subtree is printed, under the path as typed; a
                // missing or inactive object prints only Object's message. Without a path, each
                // scene root is printed under its own name.
                foreach (GameObject root in rest.Length > 0 ? new[] { Object(rest) }.Where(o => o != null) : PlayerHost.SceneRoots)
                    Show(root, rest.Length > 0 ? rest : root.name);
                return;
            default: Console.WriteLine("(commands: click, drag, press, move, release, key, wait, pause, resume, show, quit)"); return;
        }
        PlayerHost.Frame();
    }

    /// <summary>An object by its path in the scene; at each step an active one is preferred.</summary>
    public static GameObject Find(string path)
    {
        GameObject found = null;
        // Each segment is matched by name among the previous match's children, starting from the
        // scene roots. An active match wins over inactive ones of the same name, otherwise the
        // first match is kept, and a missing segment returns null.
        foreach (string part in path.Split('/'))
        {
            var options = (found == null ? PlayerHost.SceneRoots : found.transform.Cast<Transform>().Select(t => t.gameObject)).Where(o => o.name == part);
            found = options.FirstOrDefault(o => o.activeInHierarchy) ?? options.FirstOrDefault();
            if (found == null) return null;
        }
        return found;
    }

    static GameObject Object(string path)
    {
        GameObject g = Find(path);
        if (g == null) Console.WriteLine("(no object " + path + ")");
        else if (!g.activeInHierarchy) { Console.WriteLine("(" + path + " is not active)"); return null; }
        return g;
    }

    static Vector3? Position(string text)
    {
        // Two numbers give a position directly: 1.5 -2 gives (1.5, -2, 0). Anything else,
        // including a path with one space, is looked up as an object and converted to its screen
        // position.
        string[] n = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (n.Length == 2 && float.TryParse(n[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(n[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) return new Vector3(x, y, 0);
        return Object(text) is GameObject g ? PlayerHost.ScreenPosition(g) : (Vector3?)null;
    }

    static void Show(GameObject g, string path)
    {
        // An inactive object is skipped along with all its children, since the recursion at the
        // end is never reached.
        if (!g.activeInHierarchy) return;
        var s = new StringBuilder(path);
        foreach (Component c in g.GetComponents<Component>())
        {
            // Disabled behaviours add nothing to the line.
            if (c is Behaviour b && !b.enabled) continue;
            switch (c)
            {
                case TextMeshProUGUI t: s.Append(" text=\"" + t.text + "\"" + (t.font != null ? " font=" + t.font.name : "")); break;
                case Image i:
                    s.Append(" image=" + (i.sprite != null ? i.sprite.name : "none"));
                    // Fill is printed only when it differs from 1, with at most three decimals.
                    // Colour is printed only when it isn't white.
                    if (i.fillAmount != 1) s.Append(" fill=" + i.fillAmount.ToString("0.###", CultureInfo.InvariantCulture));
                    if (i.color != Color.white) s.Append(" color=" + i.color);
                    break;
                case SpriteRenderer r:
                    s.Append(" sprite=" + (r.sprite != null ? r.sprite.name : "none"));
                    if (r.color != Color.white) s.Append(" color=" + r.color);
                    break;
                case Button btn: s.Append(btn.IsInteractable() ? " [button]" : " [button, not interactable]"); break;
                case Slider sl: s.Append(" slider=" + sl.value.ToString("0.###", CultureInfo.InvariantCulture)); break;
                case Toggle tg: s.Append(" toggle=" + (tg.isOn ? "on" : "off")); break;
                case CanvasGroup cg: if (cg.alpha != 1 || !cg.interactable) s.Append(" group(alpha=" + cg.alpha + (cg.interactable ? "" : ", not interactable") + ")"); break;
                case Animator a: s.Append(" animator{" + PlayerHost.AnimatorState(a) + "}"); break;
                case Camera cam: s.Append(" view x=" + cam.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture)); break;
                case ParticleSystem ps: if (ps.isPlaying) s.Append(" [playing]"); break;
                // Size is printed only when sizeDelta differs from 100 by 100.
                case RectTransform rt when rt.sizeDelta != new Vector2(100, 100):
                    s.Append(" size=" + rt.sizeDelta.x.ToString("0.#", CultureInfo.InvariantCulture) + "x" + rt.sizeDelta.y.ToString("0.#", CultureInfo.InvariantCulture));
                    break;
            }
        }
        Console.WriteLine(s);
        foreach (Transform t in g.transform) Show(t.gameObject, path + "/" + t.name);
    }
}
