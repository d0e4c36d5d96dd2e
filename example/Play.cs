/*
 * Drives the game without a screen. Start resets the engine, routes scene building through
 * Scenes.Build, loads a scene and steps two frames. Run parses one text command, acts on the named
 * object by reflection or through engine calls, steps a frame, and reports what differs on screen.
 * The report compares a snapshot of every on-screen object and its text taken before the command
 * with one taken after. When a scene load happened in between, the new scene's name is reported
 * instead of the differences.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Unity's part for a player: loads scenes, runs frames and turns typed commands into taps, and tells what changed.
public static class Play
{
    /// <summary>
    /// One step of simulated time, 1/60 of a second; Wait turns seconds into a count of such steps.
    /// </summary>
    public const float Frame = 1f / 60;
    /// <summary>
    /// Counts scene builds; Run compares the count before and after a command to tell whether a
    /// scene loaded.
    /// </summary>
    static int loads;

    public static void Start(string scene = "Prepare", Action setup = null)
    {
        // setup runs after the reset and before any scene is built, so whatever it loads is in
        // place for the first scene.
        Engine.Reset();
        setup?.Invoke();
        Engine.BuildScene = name => { loads++; Scenes.Build(name); };
        Engine.ScenesInBuild = Scenes.Names;
        SceneManager.LoadScene(scene);
        Engine.Step(Frame);
        Engine.Step(Frame);
    }

    public static void Wait(float seconds)
    {
        // The step count is the seconds divided by the frame length, rounded, and never below one.
        // For example, 0.5 s gives 30 steps, and 0 or 0.005 s gives 1.
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Frame)); i++) Engine.Step(Frame);
    }

    public static string Run(string line)
    {
        // Anything after # is a comment. A blank line returns an empty string and steps no frame.
        line = line.Split('#')[0].Trim();
        if (line == "") return "";
        var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // rest is everything after the command word, with inner spaces kept, for commands that
        // take a whole name or path.
        string rest = line.Substring(words[0].Length).Trim();
        var before = Snapshot();
        string scene = SceneManager.GetActiveScene().name;
        int loaded = loads;
        var output = new StringBuilder();
        try
        {
            switch (words[0])
            {
                case "click": output.Append(Click(Find(words[1]), words[2], words.Length > 3 ? words[3] : null)); Wait(Frame); break;
                // The typed text is whatever follows the field name: "type GameNameInputField My
                // Game" sets the text to My Game.
                case "type": Find(words[1]).GetComponent<InputField>().text = rest.Substring(words[1].Length).Trim(); Wait(Frame); break;
                // open and close also search inactive objects, so hidden pages can be shown
                // directly.
                case "open": Find(rest, true).SetActive(true); Wait(Frame); break;
                case "close": Find(rest, true).SetActive(false); Wait(Frame); break;
                case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "mouse": Engine.Press(new Vector3(Number(words[1]), Number(words[2]))); Wait(Frame); break;
                case "drag": Engine.Drag(Number(words[1]), Number(words[2])); Wait(Frame); break;
                case "hit": Engine.Collide(Find(words[1]), Find(words[2])); Wait(Frame); break;
                case "offscreen": Engine.Send(Find(rest), "OnBecameInvisible"); Wait(Frame); break;
                // show, prefs and scene only report, so they return without stepping a frame or
                // comparing snapshots.
                case "show": return Show(Find(rest, true));
                // Given a key, only that pref is listed; without one, all prefs are listed.
                case "prefs": return string.Join("\n", Engine.Prefs.Where(p => words.Length < 2 || p.Key == words[1]).Select(p => p.Key + " = " + p.Value));
                // Lists the distinct names of on-screen objects under the scene name taken before
                // the command.
                case "scene": return "scene " + scene + ": " + string.Join(", ", Engine.Objects.Where(OnScreen).Select(g => g.name).Distinct());
                default: return "unknown command: " + words[0];
            }
        }
        catch (Exception e) when (e is NullReferenceException || e is IndexOutOfRangeException || e is FormatException)
        {
            // This is reached on a null from Find, a missing word in the command, or a number that
            // does not parse, including a click argument. Other exception types are not caught
            // here.
            return "cannot: " + line;
        }
        // A scene load replaces the change report. One more frame is stepped and only the new
        // scene's name is given, because the old snapshot's objects belong to the previous scene.
        if (loads != loaded)
        {
            Wait(Frame);
            output.AppendLine("scene loaded: " + SceneManager.GetActiveScene().name);
        }
        else output.Append(Changes(before));
        return output.ToString().TrimEnd();
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    // The active object of that name (a path "Parent/Child" picks one among several, "Name:2" the second of them,
    // "Row:2/Child" the child of the second Row), or any when includeInactive.
    public static GameObject Find(string name, bool includeInactive = false)
    {
        // colon is the last ':', and slash counts only when it comes after that colon. So a plain
        // "Parent/Child" stays whole for Matches, while "Row:2/Child" is split into the container
        // "Row:2" and the child name.
        int colon = name.LastIndexOf(':'), slash = colon < 0 ? -1 : name.IndexOf('/', colon), n = 1;
        Transform within = null;
        if (slash > 0)
        {
            // The container part is found recursively, inactive objects included; if it is
            // missing, the whole lookup returns null.
            within = Find(name.Substring(0, slash), true)?.transform;
            if (within == null) return null;
            name = name.Substring(slash + 1);
        }
        else if (colon > 0 && int.TryParse(name.Substring(colon + 1), out n)) name = name.Substring(0, colon);
        // When the text after the colon is not a number, TryParse leaves n at 0. The name then
        // keeps its colon, and Skip(-1) makes the first match win.
        var all = Engine.Objects.Where(g => Matches(g, name, within)).ToList();
        // Active matches are preferred and counted on their own. Only when there is no n-th active
        // match and includeInactive is set does the count run over all matches. For example,
        // "Name:2" with three active Name objects skips one and returns the second.
        return all.Where(g => g.activeInHierarchy).Skip(n - 1).FirstOrDefault() ?? (includeInactive ? all.Skip(n - 1).FirstOrDefault() : null);
    }

    static bool Matches(GameObject go, string path, Transform within)
    {
        // The path is matched from its last part upward against the object and its ancestors, so
        // it only has to end the object's chain, not start at a root.
        var parts = path.Split('/');
        var t = go.transform;
        // "(Clone)" is dropped from names so that instantiated copies match their template's name.
        for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
            if (t == null || t.name.Replace("(Clone)", "") != parts[i]) return false;
        // After the loop, t is the parent above the topmost matched part, and it must equal within
        // when a container was given. For "Row:2/Child", Child's parent must be the second Row.
        return within == null || t == within;
    }

    // Active, and not hidden by a zero scale on it or a parent.
    static bool OnScreen(GameObject go)
    {
        if (!go.activeInHierarchy) return false;
        // Only the x scale is checked; Kit.Menu and the other hiding code in these files zero all
        // axes together.
        for (var t = go.transform; t != null; t = t.parent)
            if (t.localScale.x == 0) return false;
        return true;
    }

    static string Click(GameObject go, string method, string argument)
    {
        // A tap is refused with a note rather than an error when the object is off screen or when
        // the nearest Button on it or on a parent is disabled.
        if (!OnScreen(go)) return "(" + go.name + " is not on screen)\n";
        var button = go.GetComponentInParent<Button>();
        if (button != null && !button.enabled) return "(" + button.name + " is disabled)\n";
        // The first component with a public method of that name wins. The argument, if given, is
        // parsed as an int and passed as the single parameter.
        foreach (var c in go.GetComponents<Component>())
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static);
            if (m == null) continue;
            // An argument that is not a number throws FormatException here, outside the inner
            // catch, so Run answers "cannot".
            try { m.Invoke(m.IsStatic ? null : c, argument == null ? null : new object[] { int.Parse(argument) }); }
            catch (TargetInvocationException e)
            {
                // Exceptions thrown by the game method are recorded in Engine.Errors and reported
                // as one line instead of stopping the run.
                Engine.Errors.Add(e.InnerException);
                return "(" + method + " failed: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + ")\n";
            }
            return "";
        }
        return "(no " + method + " on " + go.name + ")\n";
    }

    static Dictionary<GameObject, string> Snapshot()
    {
        // Maps every on-screen object to its Text, or to null when it has none.
        return Engine.Objects.Where(OnScreen).ToDictionary(g => g, g => g.GetComponent<Text>()?.text);
    }

    static string Changes(Dictionary<GameObject, string> before)
    {
        var output = new StringBuilder();
        var now = Snapshot();
        foreach (var pair in now)
        {
            var go = pair.Key;
            // parentShown is true when the parent was not on screen before. For a newly shown
            // subtree, only its top object gets a "shown" line, while labels inside it still print
            // their text.
            bool parentShown = go.transform.parent != null && !before.ContainsKey(go.transform.parent.gameObject);
            if (!before.TryGetValue(go, out var old))
            {
                if (pair.Value != null) output.AppendLine("  " + Path(go) + ": " + pair.Value);
                else if (!parentShown) output.AppendLine("shown " + Path(go));
            }
            else if (pair.Value != old) output.AppendLine("  " + Path(go) + ": " + old + " → " + pair.Value);
        }
        // An object that left the screen is reported only when it has no parent, its parent is
        // still shown, or its parent was not shown before. Hiding a page therefore names the page
        // and not each child.
        foreach (var go in before.Keys.Where(g => !now.ContainsKey(g)))
            if (go.transform.parent is null || now.ContainsKey(go.transform.parent.gameObject) || !before.ContainsKey(go.transform.parent.gameObject))
                output.AppendLine("hidden " + go.name);
        return output.ToString();
    }

    static string Path(GameObject go)
    {
        var parent = go.transform.parent;
        // Only the parent's name is prefixed, which is enough to tell apart labels of the same
        // name in the report.
        return parent == null ? go.name : parent.name + "/" + go.name;
    }

    static string Show(GameObject go)
    {
        var output = new StringBuilder(go.name + (OnScreen(go) ? " (shown) at " : " (hidden) at ") + go.transform.position);
        // GetComponentsInChildren without includeInactive lists only texts on active objects,
        // including those hidden by a zero scale.
        foreach (var text in go.GetComponentsInChildren<Text>()) output.Append("\n  " + text.name + ": " + text.text);
        return output.ToString();
    }
}
