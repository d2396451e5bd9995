// Stands in for the Unity editor's player: the frame loop, the player's input (buttons, swipes, keys,
// pause) and what the screen shows. Scenes and prefabs come from Scenes.cs and Prefabs.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each public entry point (Start, Run) goes through Capture, so every command yields one string:
/// console text first, then the host's own printed lines.
/// </summary>
public class GameHost
{
    /// <summary>
    /// Only call, swipe, key escape, pause and resume run these seconds before their report; wait
    /// runs its own span instead, and look, quit, usage and unknown commands run none.
    /// </summary>
    public const float Idle = 3f;               // game seconds run after each command
    /// <summary>
    /// Start sets this to the host it makes, so a later Start replaces the earlier one.
    /// </summary>
    public static GameHost Current;
    public string DataDir { get; private set; }
    public string ServerUrl { get; private set; }
    public string StartOutput { get; private set; } // what the boot printed
    public bool Quit { get; private set; }

    /// <summary>
    /// Lines written by Print. Capture clears it at entry and appends it after the captured console
    /// text.
    /// </summary>
    StringBuilder output = new StringBuilder();
    /// <summary>
    /// Index into EngineHost.Errors of the first error not yet printed. Report moves it forward, so
    /// each caught exception is printed once.
    /// </summary>
    int errorsSeen;

    /// Resets the engine and the game's static state, builds the first scene (Splash) and runs frames
    /// until the boot leaves it. dataDir is persistentDataPath (null: a folder under the user's temp);
    /// serverUrl the server stand-in's base URL (null: an unreachable loopback address); log gets the
    /// Debug output (null: dropped); setup runs after the reset, before the first scene (device
    /// settings such as Application.systemLanguage, AndroidDevice, a test's store checkout).
    public static GameHost Start(string dataDir, string serverUrl, TextWriter log = null, Action setup = null)
    {
        // Every call without a folder shares this one fixed temp folder, so data left by an
        // earlier run is still there. CreateDirectory does nothing when the folder exists.
        if (string.IsNullOrEmpty(dataDir)) dataDir = Path.Combine(Path.GetTempPath(), "wordgame-host");
        Directory.CreateDirectory(dataDir);
        GameHost h = new GameHost { DataDir = dataDir, ServerUrl = serverUrl };
        Current = h;
        string url = string.IsNullOrEmpty(serverUrl) ? "http://127.0.0.1:9" : serverUrl.TrimEnd('/');
        // The whole boot runs inside Capture, so an exception thrown here ends up as an "error:"
        // line in StartOutput instead of leaving Start.
        h.StartOutput = h.Capture(() => {
            // StaticState.Reset only records the values on the first Start; later starts put them
            // back. It must come before persistentDataPath is set, because FollowDataPath then
            // rewrites the restored paths against the new folder.
            StaticState.Reset();
            EngineHost.Reset();
            Application.persistentDataPath = dataDir;
            StaticState.FollowDataPath();
            EngineHost.Log = log ?? TextWriter.Null;
            Scenes.ConfigUrl = url + "/word.json";
            Scenes.IapUrl = url + "/IAP.php";
            // The cached prefabs and the providers are replaced before any scene loads, so Splash
            // already builds through Scenes and Prefabs.
            Prefabs.Clear();
            EngineHost.SceneBuilder = Scenes.Build;
            EngineHost.PrefabProvider = Prefabs.Get;
            EngineHost.AssetProvider = Prefabs.Asset;
            // setup runs after both resets, so nothing wipes its settings, and before LoadScene,
            // so the first scene already sees them.
            if (setup != null) setup();
            SceneManager.LoadScene("Splash");
            // The loop runs at most 400 frames. If the boot never leaves Splash, the loop simply
            // ends and the host carries on with Splash active.
            for (int i = 0; i < 400 && SceneManager.GetActiveScene().name == "Splash"; i++) EngineHost.Frame();
            EngineHost.RunSeconds(Idle);
            // An empty scene name and null popups never match the real values, so the boot output
            // always shows the "scene:" and "popups:" lines.
            h.Report("", null);
        });
        return h;
    }

    /// One command (see Program.cs); returns what it printed.
    public string Run(string command)
    {
        // Trimming first lets Execute treat a blank command as empty and do nothing.
        return Capture(() => Execute(command.Trim()));
    }

    string Capture(Action a)
    {
        output.Clear();
        // Console.Out is swapped so the game's console writes are captured. finally restores it
        // even when the action throws.
        TextWriter old = Console.Out;
        StringWriter sw = new StringWriter();
        Console.SetOut(sw);
        try { a(); }
        catch (Exception e) { Print("error: " + Describe(e)); }
        finally { Console.SetOut(old); }
        // Console text and Print lines are joined as two blocks, so their relative order within
        // one command is lost.
        return sw.ToString() + output.ToString();
    }

    void Print(string line) { output.Append(line).Append('\n'); }

    void Execute(string command)
    {
        // Splits at most once, into the command word and everything after it. Arguments keep their
        // own spaces for Call's quote-aware Split.
        string[] p = command.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return;
        string rest = p.Length > 1 ? p[1].Trim() : "";
        // Taken before the command runs, so Report prints the scene and popups only if they
        // changed.
        string scene = SceneManager.GetActiveScene().name, popups = PopupNames();
        switch (p[0]) {
        case "look": Look(); return;
        case "call": Call(rest); break;
        case "swipe": Swipe(rest); break;
        case "key":
            // Escape is the only key handled. Any other key prints the list and runs no time.
            if (rest.ToLowerInvariant() != "escape") { Print("keys: escape"); return; }
            EngineHost.PressKey(KeyCode.Escape);
            break;
        case "pause": EngineHost.Pause(true); break;
        case "resume": EngineHost.Pause(false); break;
        case "wait":
            // Parsed with the invariant culture, e.g. "wait 1.5". A bad number throws, and Capture
            // prints it as an error with no report.
            EngineHost.RunSeconds(float.Parse(rest, CultureInfo.InvariantCulture));
            Report(scene, popups);
            return;
        case "quit": Quit = true; return;
        default: Print("commands: look | call Type[.n].method args | swipe LETTERS | key escape | pause | resume | wait SECONDS | quit"); return;
        }
        // Reached even after a call printed a refusal, so time still passes and a report follows.
        EngineHost.RunSeconds(Idle);
        Report(scene, popups);
    }

    // What changed: the scene, the popups, and the exceptions the engine caught.
    void Report(string scene, string popups)
    {
        // Prints a line only for each thing that differs from the values taken before the command.
        string now = SceneManager.GetActiveScene().name;
        if (now != scene) Print("scene: " + now);
        string pn = PopupNames();
        if (pn != popups) Print("popups: " + pn);
        // Walks from errorsSeen to the list's current end, so exceptions caught during any earlier
        // frames are printed too.
        for (; errorsSeen < EngineHost.Errors.Count; errorsSeen++) Print("error: " + Describe(EngineHost.Errors[errorsSeen]));
        if (EngineHost.Opened.Contains("quit")) Quit = true;   // Application.Quit ends the run
    }

    /// <summary>
    /// Reflection calls (m.Invoke in Call) wrap the game's exception. Unwrapping shows the
    /// exception that was actually thrown.
    /// </summary>
    static string Describe(Exception e)
    {
        while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
        // The first frame with a source line (the game's or a stand-in's code), as "method (file:line)".
        string at = "";
        foreach (string l in (e.StackTrace ?? "").Split('\n')) {
            int i = l.IndexOf(" in ");
            if (i < 0) continue;
            at = " at " + l.Substring(0, i).Trim().Substring(3) + " (" + Path.GetFileName(l.Substring(i + 4).Trim()).Replace(":line ", ":") + ")";
            break;
        }
        return e.GetType().Name + ": " + e.Message + at;
    }

    // ---------- look ----------
    static readonly FieldInfo NameList = typeof(tanchuang).GetField("tcNamelist", BindingFlags.Static | BindingFlags.NonPublic);
    /// <summary>
    /// The private text of a grid cell, read by reflection because Look prints the letters.
    /// </summary>
    static readonly FieldInfo CellValue = typeof(ValueParent).GetField("value", BindingFlags.Instance | BindingFlags.NonPublic);

    /// <summary>
    /// Never returns null. An empty list gives "none", otherwise names joined like "a &gt; b", plus
    /// the top popup's runtime type when there is one.
    /// </summary>
    static string PopupNames()
    {
        List<string> names = (List<string>)NameList.GetValue(null);
        string s = names.Count == 0 ? "none" : string.Join(" > ", names);
        tanchuang top = tanchuang.nowPopup;
        if (top != null) s += " (top: " + top.GetType().Name + ")";
        return s;
    }

    /// <summary>
    /// Prints every visible text under every root, then the wheel and grid only when
    /// GameScene.single is active and has a level loaded.
    /// </summary>
    void Look()
    {
        Print("scene: " + SceneManager.GetActiveScene().name);
        Print("popups: " + PopupNames());
        foreach (GameObject root in EngineHost.RootObjects) Texts(root.transform, root.name);
        GameScene g = GameScene.single;
        if (g == null || !g.gameObject.activeInHierarchy || g.LevelWord == null) return;
        // The wheel's keys clockwise from the top (a shuffle changes the order).
        List<KeyParent> keys = g.getkeylist.FindAll(key => key.gameObject.activeInHierarchy);
        // Sorting by Angle ascending gives clockwise order starting at the top.
        keys.Sort((a, b) => Angle(a).CompareTo(Angle(b)));
        StringBuilder k = new StringBuilder("keys:");
        foreach (KeyParent key in keys) {
            k.Append(' ').Append(key.tvalue);
            // The per-key counts are shown only while the static KeyParent.buykey flag is set.
            if (KeyParent.buykey) k.Append('(').Append(key.NuminG).Append(')');
        }
        Print(k.ToString());
        Print("grid:");
        for (int i = 0; i < g.LevelWord.Length; i++) {
            StringBuilder w = new StringBuilder("  ");
            foreach (ValueParent v in g.Wordv[i]) {
                string s = (string)CellValue.GetValue(v);
                // A cell with Vtype 0 or no letter shows "*" when IsSpecialItem returns true and
                // "_" otherwise. A row with its middle letter hidden prints like "  C_T".
                w.Append(v.Vtype == 0 || string.IsNullOrEmpty(s) ? (v.IsSpecialItem() ? "*" : "_") : s);
            }
            if (g.WordFinish.Contains(g.LevelWord[i])) w.Append("  (found)");
            Print(w.ToString());
        }
    }

    /// <summary>
    /// Atan2(x, y) with its arguments swapped measures from the +y axis toward +x, which is
    /// clockwise from the top. Examples: (0,100) gives 0, (100,0) gives π/2, (0,-100) gives π,
    /// (-100,0) gives -π/2 and then 3π/2. Values just below zero (above -1e-6) are not wrapped, so
    /// a key a hair left of top still sorts first instead of last.
    /// </summary>
    static double Angle(KeyParent key)
    {
        Vector2 p = key.Rect.anchoredPosition;
        double a = Math.Atan2(p.x, p.y);
        return a < -1e-6 ? a + 2 * Math.PI : a;
    }

    /// <summary>
    /// An inactive object ends its whole subtree. The path joins object names with '/', and
    /// newlines are escaped so each text stays on one output line.
    /// </summary>
    void Texts(Transform t, string path)
    {
        if (!t.gameObject.activeInHierarchy) return;
        foreach (Text x in t.gameObject.GetComponents<Text>())
            if (x.enabled && !string.IsNullOrEmpty(x.text)) Print(path + ": " + x.text.Replace("\n", "\\n"));
        for (int i = 0; i < t.childCount; i++) Texts(t.GetChild(i), path + "/" + t.GetChild(i).name);
    }

    // ---------- call ----------
    void Call(string rest)
    {
        // Syntax is "Type[n].method args". n picks the n-th matching component, counting from 0.
        List<string> args = Split(rest);
        if (args.Count == 0) { Print("call Type[.n].method args"); return; }
        string target = args[0];
        args.RemoveAt(0);
        // Splitting at the last dot keeps namespaced types whole: "A.B.m" gives type "A.B" and
        // method "m".
        int dot = target.LastIndexOf('.');
        if (dot < 0) { Print("call Type.method"); return; }
        string typeName = target.Substring(0, dot), method = target.Substring(dot + 1);
        int index = 0;
        int br = typeName.IndexOf('[');
        if (br > 0) {
            // "keyBtn[2]" gives index 2 and type "keyBtn". A bracket at position 0 is not treated
            // as an index, and a bad number throws, which Capture prints.
            index = int.Parse(typeName.Substring(br + 1).TrimEnd(']'));
            typeName = typeName.Substring(0, br);
        }
        Type type = FindType(typeName);
        if (type == null) { Print("no type " + typeName); return; }
        // Only components can be called, because the target is looked up among objects in the
        // scene.
        if (!typeof(Component).IsAssignableFrom(type)) { Print(type.Name + " is no component: no button calls it"); return; }
        FieldInfo ev = type.GetField(method, BindingFlags.Public | BindingFlags.Instance);
        if (ev != null && typeof(UnityEngine.Events.UnityEvent).IsAssignableFrom(ev.FieldType)) {
            // A pointer event of the component (e.g. a grid cell's onPointerClick): what a tap does.
            Component owner = FindTarget(type, index, false);
            if (owner == null) { Print("no active " + type.Name); return; }
            if (Refused(target, owner.gameObject)) return;
            ((UnityEngine.Events.UnityEvent)ev.GetValue(owner)).Invoke();
            return;
        }
        // Takes the first public method of that name declared in the game's assembly whose
        // argument count fits. Engine base-class methods are excluded. For m(int a, int b = 0),
        // one or two arguments match.
        MethodInfo m = null;
        foreach (MethodInfo c in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy)) {
            if (c.Name != method || c.DeclaringType.Assembly != type.Assembly) continue;
            int all = c.GetParameters().Length, req = 0;
            foreach (ParameterInfo pi in c.GetParameters()) if (!pi.IsOptional) req++;
            if (args.Count >= req && args.Count <= all) { m = c; break; }
        }
        if (m == null) { Print("no method " + type.Name + "." + method + " taking " + args.Count + " argument(s)"); return; }
        // No button calls the store's or the ads' callbacks, a coin credit, or the level's controller (its buttons call GameSlect).
        string key = m.DeclaringType.Name + "." + m.Name;
        // These declaring types, the choujiang key and every GameScene type are refused before any
        // lookup.
        bool store = m.DeclaringType == typeof(UnityInAppsIntegration) && m.Name != "BuyProductID" && m.Name != "RestorePurchases";
        if (store || m.DeclaringType == typeof(AD) || key == "choujiang.adafter" || m.DeclaringType == typeof(scjinbi) || typeof(GameScene).IsAssignableFrom(type)) {
            Print(target + " refused: no button calls it");
            return;
        }
        // Keys use the declaring type, so a method inherited from a base class is wired under the
        // base's name. A key including the exact arguments wins over the plain "Type.method".
        Func<Component, GameObject> wire = Wire(key + " " + string.Join(" ", args)) ?? Wire(key);
        // A static method is only allowed when it is wired; target0 stays null for it.
        if (m.IsStatic && wire == null) { Print(target + " refused: static, no button calls it"); return; }
        Component target0 = null;
        if (!m.IsStatic) {
            // Wired calls may also find components on hidden objects (see FindTarget).
            target0 = FindTarget(type, index, wire != null);
            if (target0 == null) { Print("no active " + type.Name + (index > 0 ? "[" + index + "]" : "")); return; }
        }
        // The press is checked against the wired button's object, or else the component's own
        // object.
        if (Refused(target, wire != null ? wire(target0) : target0.gameObject)) return;
        ParameterInfo[] ps = m.GetParameters();
        object[] values = new object[ps.Length];
        // Arguments that were left out become Type.Missing. With OptionalParamBinding the method's
        // default values are used for them.
        for (int i = 0; i < ps.Length; i++) values[i] = i < args.Count ? Convert(args[i], ps[i].ParameterType) : Type.Missing;
        // Exceptions arrive wrapped in TargetInvocationException, which Describe unwraps.
        object r = m.Invoke(target0, BindingFlags.OptionalParamBinding, null, values, CultureInfo.InvariantCulture);
        if (m.ReturnType != typeof(void)) Print("=> " + Show(r));
    }

    /// <summary>
    /// Spaces split words except inside quotes. A quote always opens a word, so `a "b c" ""` gives
    /// [a, b c, ""]. An unclosed quote runs to the end.
    /// </summary>
    static List<string> Split(string s)
    {
        List<string> list = new List<string>();
        StringBuilder cur = null;
        bool quoted = false;
        foreach (char ch in s) {
            if (ch == '"') { quoted = !quoted; if (cur == null) cur = new StringBuilder(); continue; }
            if (ch == ' ' && !quoted) { if (cur != null) list.Add(cur.ToString()); cur = null; continue; }
            (cur = cur ?? new StringBuilder()).Append(ch);
        }
        if (cur != null) list.Add(cur.ToString());
        return list;
    }

    static string Show(object r)
    {
        if (r == null) return "null";
        // Strings are checked before IEnumerable, which they also implement, so they print whole
        // rather than as characters.
        if (r is string) return (string)r;
        if (r is IEnumerable e) {
            List<string> l = new List<string>();
            // Collections print recursively, e.g. a list of 1 and 2 gives "[1, 2]".
            foreach (object o in e) l.Add(Show(o));
            return "[" + string.Join(", ", l) + "]";
        }
        return System.Convert.ToString(r, CultureInfo.InvariantCulture);
    }

    static object Convert(string s, Type t)
    {
        // String parameters take the text as it is, so "null" stays the word "null" for them.
        if (t == typeof(string)) return s;
        if (t == typeof(int)) return int.Parse(s, CultureInfo.InvariantCulture);
        if (t == typeof(float)) return float.Parse(s, CultureInfo.InvariantCulture);
        if (t == typeof(double)) return double.Parse(s, CultureInfo.InvariantCulture);
        if (t == typeof(bool)) return bool.Parse(s);
        // Enum names match without regard to case. Numbers use the invariant culture, so "0.5"
        // parses everywhere.
        if (t.IsEnum) return Enum.Parse(t, s, true);
        // "null" becomes a null reference only for reference types other than string; anything
        // else goes to ChangeType.
        if (s == "null" && !t.IsValueType) return null;
        return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    static Type FindType(string name)
    {
        // Matches the simple or the full name. When several types share a simple name, the first
        // one GetTypes returns wins.
        foreach (Type t in typeof(ShareClass).Assembly.GetTypes())
            if (t.Name == name || t.FullName == name) return t;
        return null;
    }

    // The button (Scenes.Clicks, Prefabs.Clicks) that calls "Type.method[ args]"; none: the component's own object.
    static Func<Component, GameObject> Wire(string key)
    {
        Func<Component, GameObject> w;
        // Scenes.Clicks is searched before Prefabs.Clicks, so a key present in both uses the
        // scene's wiring.
        return Scenes.Clicks.TryGetValue(key, out w) || Prefabs.Clicks.TryGetValue(key, out w) ? w : null;
    }

    // Prints why a press can't reach button b: it is missing or hidden, not interactable, or outside the open popup layer.
    bool Refused(string call, GameObject b)
    {
        // Checks run in order: missing, then hidden, then any Button on the object that is not
        // interactable, then the popup layer.
        string why = b == null ? "no button calls it so" : !b.activeInHierarchy ? "its button is hidden" : null;
        if (why == null) foreach (Button x in b.GetComponents<Button>()) if (!x.interactable) why = "its button is not interactable";
        GameObject z = ShareClass.zhepanl;
        // While the ShareClass.zhepanl object is shown, only a button that is that object or lies
        // under it passes.
        if (why == null && z != null && z.activeInHierarchy) {
            why = "its button is outside the open popup";
            for (Transform t = b.transform; t != null; t = t.parent) if (t == z.transform) why = null;
        }
        if (why != null) Print(call + " refused: " + why);
        return why != null;
    }

    // The n-th active component of that type (scene order); for a wired button also one on a hidden object
    // under a shown one (e.g. the bonus list, opened by its button on the screen).
    static Component FindTarget(Type type, int index, bool wired)
    {
        // The first pass keeps active, enabled components. Only wired calls get a second pass that
        // also includes hidden ones, and that pass is used only when the first found index or
        // fewer.
        foreach (bool all in wired ? new[] { false, true } : new[] { false }) {
            List<Component> found = new List<Component>();
            foreach (GameObject root in EngineHost.RootObjects) Collect(root.transform, type, found, all);
            // An index at or beyond the count of that pass moves on to the next pass, or gives
            // null.
            if (index < found.Count) return found[index];
        }
        return null;
    }

    static void Collect(Transform t, Type type, List<Component> found, bool all)
    {
        // An inactive object is skipped unless all is set and its parent is active. Hidden roots,
        // which have no parent, are always skipped.
        if (!t.gameObject.activeInHierarchy && !(all && t.parent != null && t.parent.gameObject.activeInHierarchy)) return;
        foreach (MonoBehaviour c in t.gameObject.GetComponents<MonoBehaviour>())
            if (type.IsInstanceOfType(c) && (all || c.enabled)) found.Add(c);
        // Children are visited only under active objects, so a hidden object's own children are
        // never collected.
        if (t.gameObject.activeInHierarchy) for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), type, found, all);
    }

    // ---------- swipe ----------
    void Swipe(string letters)
    {
        GameScene g = GameScene.single;
        if (g == null || !g.gameObject.activeInHierarchy) { Print("no level on screen"); return; }
        List<KeyParent> chosen = new List<KeyParent>();
        foreach (char ch in letters) {
            KeyParent hit = null;
            foreach (KeyParent key in g.getkeylist)
                if (key.gameObject.activeInHierarchy && !chosen.Contains(key) && string.Equals(key.tvalue, ch.ToString(), StringComparison.OrdinalIgnoreCase)) { hit = key; break; }
            // If any letter is missing, nothing is pressed at all.
            if (hit == null) { Print("no key " + ch); return; }
            chosen.Add(hit);
        }
        if (chosen.Count == 0) return;
        // The drag is a mouse-down on the first key, an enter on each following key, each with a
        // frame, then a release.
        EngineHost.PressMouse(chosen[0].transform.position);
        EngineHost.SendMessage(chosen[0].gameObject, "OnMouseDown");
        EngineHost.Frame();
        for (int i = 1; i < chosen.Count; i++) {
            EngineHost.MoveMouse(chosen[i].transform.position);
            EngineHost.SendMessage(chosen[i].gameObject, "OnMouseEnter");
            EngineHost.Frame();
        }
        EngineHost.ReleaseMouse();
        // The 0.3 s wait comes before Execute's Idle run, so a toast is read before it goes away.
        EngineHost.RunSeconds(0.3f);
        // The toast of a wrong or repeated word shows only a moment: report it while it is up.
        if (tishi.single != null && tishi.single.tishiobj.activeInHierarchy) Print("toast: " + tishi.single.text.text);
    }
}

/// The game's static fields as they were before its first start, put back before each later start
/// (a second start in one process begins as a new process would).
static class StaticState
{
    /// <summary>
    /// Pairs of field and recorded value, filled by the first Reset and kept for the whole process.
    /// </summary>
    static List<KeyValuePair<FieldInfo, object>> initial;
    static string dataPath;     // persistentDataPath when the initial values were read

    public static void Reset()
    {
        // The first call only records the values and returns, because the game's state is still
        // fresh.
        if (initial == null) {
            dataPath = Application.persistentDataPath;
            initial = new List<KeyValuePair<FieldInfo, object>>();
            foreach (Type t in typeof(ShareClass).Assembly.GetTypes()) {
                // Open generic types and compiler-generated types, whose names contain '<', are
                // skipped. Constants and readonly fields are not recorded.
                if (t.ContainsGenericParameters || t.Name.Contains("<")) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) initial.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
            }
            return;
        }
        foreach (KeyValuePair<FieldInfo, object> kv in initial) {
            object now = kv.Key.GetValue(null);
            // Lists (but not arrays) and dictionaries are emptied and refilled in place, so
            // objects already holding that collection see the restored contents. Elements are
            // shared, not copied.
            if (now is IList && !(now is Array) && kv.Value is IList) {
                IList l = (IList)now;
                l.Clear();
                foreach (object o in (IList)kv.Value) l.Add(o);
            } else if (now is IDictionary && kv.Value is IDictionary) {
                IDictionary d = (IDictionary)now;
                d.Clear();
                foreach (DictionaryEntry e in (IDictionary)kv.Value) d.Add(e.Key, e.Value);
            } else kv.Key.SetValue(null, Copy(kv.Value));
        }
    }

    // A path the game read once under persistentDataPath (DailySave's calendar file) follows the new data folder.
    public static void FollowDataPath()
    {
        foreach (KeyValuePair<FieldInfo, object> kv in initial) {
            string s = kv.Value as string;
            // With an old folder "/old" and a new one "/tmp/x", a recorded "/old/cal.txt" becomes
            // "/tmp/x/cal.txt". Must run after Reset, which put the old string back, and after
            // persistentDataPath is set.
            if (s != null && s.StartsWith(dataPath)) kv.Key.SetValue(null, Application.persistentDataPath + s.Substring(dataPath.Length));
        }
    }

    static object Copy(object v)
    {
        // Array copies are shallow: Clone copies element references.
        if (v is Array) return ((Array)v).Clone();
        // Generic lists and dictionaries are rebuilt as the same concrete type. Anything else is
        // returned as it is.
        if (v is IList && v.GetType().IsGenericType) {
            IList l = (IList)Activator.CreateInstance(v.GetType());
            foreach (object o in (IList)v) l.Add(o);
            return l;
        }
        if (v is IDictionary && v.GetType().IsGenericType) {
            IDictionary d = (IDictionary)Activator.CreateInstance(v.GetType());
            foreach (DictionaryEntry e in (IDictionary)v) d.Add(e.Key, e.Value);
            return d;
        }
        return v;
    }
}
