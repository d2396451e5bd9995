// Stands in for the Unity editor's prefabs and sprite sets: per prefab name (both theme folders,
// "prefabs/old/<name>" and "prefabs/theme/theme_<name>"), the root object with its component(s) and
// the fields the prefab sets; the scenes' prefab fields; and the "Sprite/<set>" assets, blank sprites
// under the names the code looks up. Engine-type fields left null get blanks from the engine stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Prefabs
{
    /// <summary>
    /// Built objects keyed by Resources path, or by "scene:" plus name for scene parts. Each name
    /// is built once until Clear.
    /// </summary>
    static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
    /// <summary>
    /// Sprite sets keyed by asset path, built once until Clear.
    /// </summary>
    static Dictionary<string, SpriteScriptableObject> sets = new Dictionary<string, SpriteScriptableObject>();

    // The click wiring of the popups' buttons the game disables: "Type.method" -> the button's object.
    public static readonly Dictionary<string, Func<Component, GameObject>> Clicks = new Dictionary<string, Func<Component, GameObject>> {
        { "box7day.sign", c => ((box7day)c).signbtn.gameObject },
        { "jilijiangli.getjilicoin", c => ((jilijiangli)c).btn.gameObject },
        { "giftPanl.giftbtn", c => ((giftPanl)c).giftiamge.gameObject },
        { "SlotDay.spin", c => ((SlotDay)c).spinbtn.gameObject },
        { "LuckDay.Spain", c => ((LuckDay)c).spainbtn.gameObject },
        { "LuckyWheel.spin", c => ((LuckyWheel)c).spinbtn.gameObject },
        { "Freepanl.jilibtn", c => ((Freepanl)c).jiliobj.gameObject },
        { "jilitishi.OKbtn", c => ((jilitishi)c).btntext.transform.parent.gameObject },
        { "rate.ratebtn", c => ((rate)c).rateObj },
        { "theme_pL.selectPage", c => ((theme_pL)c).gbtn.gameObject },
    };

    /// <summary>
    /// GameHost.Start calls this each start, so objects from an earlier run aren't reused.
    /// </summary>
    public static void Clear() { made.Clear(); sets.Clear(); }

    // Resources.Load of a prefab: path in lower case with '/', e.g. "prefabs/theme/theme_pause".
    public static GameObject Get(string path)
    {
        GameObject t;
        if (made.TryGetValue(path, out t)) return t;
        // Paths without "prefabs/" give null.
        string name = path.StartsWith("prefabs/") ? path.Substring(8) : null;
        bool theme = false;
        if (name == null) return null;
        // "prefabs/theme/theme_pause" becomes "pause" with theme set. "prefabs/old/pause" becomes
        // "pause" without it. Any other "prefabs/x" keeps "x" as a non-theme name.
        if (name.StartsWith("old/")) name = name.Substring(4);
        else if (name.StartsWith("theme/theme_")) { name = name.Substring(12); theme = true; }
        t = Popup(name, theme);
        // Unknown names give null and are not cached, so they are looked up again on each call.
        if (t != null) made[path] = t;
        return t;
    }

    // A prefab field of a scene (or of another prefab), made once and kept across scene loads.
    public static Transform Scene(string name)
    {
        GameObject t;
        // The "scene:" prefix keeps these apart from Resources paths. Part throws on a name it
        // doesn't know.
        if (!made.TryGetValue("scene:" + name, out t)) made["scene:" + name] = t = Part(name);
        return t.transform;
    }

    static GameObject T(string name, params Type[] components)
    {
        GameObject t = EngineHost.MakePrefab(name);
        // Components are added in the order given, on an object from EngineHost.MakePrefab.
        foreach (Type c in components) t.AddComponent(c);
        return t;
    }

    static GameObject Obj(string name, GameObject parent, params Type[] components) { return Scenes.Obj(name, parent, components); }

    static T Get<T>(GameObject go) where T : Component { return go.GetComponent<T>(); }

    // n children name0..name(n-1) with a T each, for arrays whose length the code relies on.
    static T[] Many<T>(GameObject parent, string name, int n) where T : Component
    {
        T[] a = new T[n];
        // Many<Text>(t, "extra", 6) makes children extra0..extra5, each with one Text.
        for (int i = 0; i < n; i++) a[i] = Get<T>(Obj(name + i, parent, typeof(T)));
        return a;
    }

    static GameObject Popup(string name, bool theme)
    {
        GameObject t;
        switch (name) {
        case "big": case "small": case "mianb": return T(name);
        case "shangc":
            t = T(name, theme ? typeof(theme_shangc) : typeof(shangc));
            // Both components are fetched through shangcParent, so the six extra texts are set for
            // either folder.
            shangcParent sp = Get<shangcParent>(t);
            sp.extrarr = Many<Text>(t, "extra", 6);
            if (!theme) return t;
            Get<theme_shangc>(t).mianb = Get<mianbsz>(Obj("mianb", t, typeof(mianbsz)));
            sp.adobj = new Image[8];
            // The theme version gets eight children item0..item7, each with one Image child named
            // ads0.
            for (int i = 0; i < 8; i++) sp.adobj[i] = Many<Image>(Obj("item" + i, t), "ads", 1)[0];
            return t;
        case "pause":
            t = T(name, theme ? typeof(theme_Pause) : typeof(Pause));
            if (theme) Get<theme_Pause>(t).mianb = Get<mianbsz>(Obj("mianb", t, typeof(mianbsz)));
            return t;
        case "setting": return T(name, theme ? typeof(theme_Setting) : typeof(Setting));
        case "finishpanl":
            t = T(name, theme ? typeof(theme_finishpanl) : typeof(finishpanl));
            // Both finishpanl variants are reached through finishparent, so they share the same
            // two Y values.
            Get<finishparent>(t).Y = new int[] { -420, -560 };
            Obj("jindu", t, typeof(jindu));
            return t;
        case "help":
            if (theme) {
                t = T(name, typeof(theme_help));
                Get<theme_help>(t).xian = Get<GUIBezierPath>(Obj("xian", t, typeof(GUIBezierPath)));
                return t;
            }
            t = T(name, typeof(GHelp));
            GHelp h = Get<GHelp>(t);
            h.Hbtn = new helpbtn[4];
            for (int i = 0; i < 4; i++) h.Hbtn[i] = Get<helpbtn>(Obj("key" + i, t, typeof(helpbtn)));
            h.Hsx = new helpxian[3];
            for (int i = 0; i < 3; i++) h.Hsx[i] = Get<helpxian>(Obj("xian" + i, t, typeof(helpxian)));
            h.hx = Get<Hxuxian>(Obj("xuxian", t, typeof(Hxuxian)));
            h.wordText = Many<Text>(t, "word", 4);
            h.wordT1 = Many<Text>(t, "wordT", 8);
            return t;
        case "box7":
            t = T(name, typeof(box7day));
            // The object carries both Button and Saoguangbtn. It matches the "box7day.sign" entry
            // in Clicks.
            Get<box7day>(t).signbtn = Get<Button>(Obj("signbtn", t, typeof(Button), typeof(Saoguangbtn)));
            return t;
        case "themeqiehuan":
            t = T(name, typeof(ThemesQiehuan));
            // The component is told which folder the prefab was loaded from.
            Get<ThemesQiehuan>(t).isTheme = theme;
            return t;
        case "jilitishi":       // the prompt's button holds its countdown text
            t = T(name, typeof(jilitishi));
            // The text sits under a "btn" object, which is the parent that the "jilitishi.OKbtn"
            // wiring returns.
            Get<jilitishi>(t).btntext = Get<Text>(Obj("btntext", Obj("btn", t, typeof(Button)), typeof(Text)));
            return t;
        case "rate":            // Rate turns on at a star
            t = T(name, typeof(rate));
            // rateObj is assigned inside the expression, and its Button starts non-interactable,
            // so Refused turns down the rate button at first.
            Get<Button>(Get<rate>(t).rateObj = Obj("rateObj", t, typeof(Button))).interactable = false;
            return t;
        case "dictionarypanl":
            t = T(name, typeof(DictionaryPanl));
            // Scene caches "wordtype", so every DictionaryPanl shares the one object.
            Get<DictionaryPanl>(t).wordtran = Scene("wordtype");
            return t;
        }
        Type type = Simple(name);
        return type == null ? null : T(name, type);
    }

    // Prefabs that are just their popup component.
    static Type Simple(string name)
    {
        switch (name) {
        case "changelangue": return typeof(Changelange);
        case "dayslot": return typeof(SlotDay);
        case "dailyopen": return typeof(DailyOpen);
        case "dailypause": return typeof(DailyPause);
        case "datesavepanl": return typeof(DateSavePanl);
        case "dictionarybuy": return typeof(DictionaryBuy);
        case "dicyd": return typeof(Dicyd);
        case "fbsavepanl": return typeof(FbSavepanl);
        case "freepanl": return typeof(Freepanl);
        case "spesale": return typeof(Spesale);
        case "choujiang": return typeof(choujiang);
        case "dailyhp": return typeof(dailyHp);
        case "gengxpanl": return typeof(gengxpanl);
        case "giftpanl": return typeof(giftPanl);
        case "hintyd": return typeof(hintyd);
        case "huaciyd": return typeof(huaciYd);
        case "jianglipanl": return typeof(jilijiangli);
        case "quit": return typeof(quitPanl);
        case "discount": return typeof(Discount);
        case "luckywheel": return typeof(LuckyWheel);
        case "skiplevel": return typeof(Skiplevel);
        case "buykeyyd": return typeof(buyKeyYd);
        }
        return null;
    }

    // Prefab fields of the scenes and prefabs: letter keys, grid cells, list items, effects.
    static GameObject Part(string name)
    {
        GameObject t;
        switch (name) {
        case "Kthemes": case "keyBtn":
            t = T(name, name == "Kthemes" ? typeof(Kthemes) : typeof(keyBtn));
            KeyParent k = Get<KeyParent>(t);
            // Rect is the object's own transform, which GameHost.Angle reads to order the wheel.
            k.Rect = (RectTransform)t.transform;
            // The number text sits under a "num" object that has an Image.
            k.NumInGameT = Get<Text>(Obj("NumInGameT", Obj("num", t, typeof(Image)), typeof(Text)));
            return t;
        case "Vthemes": t = T(name, typeof(Vthemes)); Get<Vthemes>(t).istheme = true; return t;
        case "Valuebtn": return T(name, typeof(Valuebtn));
        case "buykprb": return T(name, typeof(ArcMove), typeof(Image));
        case "Etextp": return T(name, typeof(Etextps));
        case "xtletter": return T(name, typeof(Image));
        case "xsletter": return T(name, typeof(Text));
        case "themeHint": return T(name, typeof(themeHint));
        case "hintScal": return T(name, typeof(hintScal));
        // wordtype's Wtext comes from the Scene cache, shared like the prefab itself.
        case "wordtype": t = T(name, typeof(wordtype)); Get<wordtype>(t).Wttran = Scene("Wtext"); return t;
        case "Wtext": return T(name, typeof(Wtext));
        case "page2":
            t = T(name, typeof(theme_pageP));
            theme_pageP p = Get<theme_pageP>(t);
            p.pagel = new theme_pL[4];
            // Four pack children, pack0..pack3, the same count page uses for its levels.
            for (int i = 0; i < 4; i++) p.pagel[i] = Get<theme_pL>(Obj("pack" + i, t, typeof(theme_pL)));
            return t;
        case "guan2part":
            t = T(name, typeof(theme_gPage));
            Get<theme_gPage>(t).rect = (RectTransform)t.transform;
            // gl is the cached row prefab built by the "guan2row" case.
            Get<theme_gPage>(t).gl = Scene("guan2row");
            return t;
        case "guan2row":
            t = T(name, typeof(theme_gL), typeof(Button));
            // Rows start non-interactable, so presses on them are refused.
            Get<Button>(t).interactable = false;
            return t;
        case "page":
            t = T(name, typeof(pangePanl), typeof(CanvasGroup));
            pangePanl pp = Get<pangePanl>(t);
            pp.pagel = new pagelevel[4];
            for (int i = 0; i < 4; i++) pp.pagel[i] = Get<pagelevel>(Obj("pack" + i, t, typeof(pagelevel), typeof(CanvasGroup)));
            return t;
        case "guanlevel": return T(name, typeof(Guanlevel), typeof(Button));
        case "dayItem":
            t = T(name, typeof(dayItem));
            Get<dayItem>(t).xingpanl = Obj("xingpanl", t);
            Get<dayItem>(t).xingpanl.SetActive(false);     // a day shows stars only once it has some
            return t;
        }
        // The exception reaches Capture and is printed as an "error:" line.
        throw new ArgumentException("no scene prefab " + name);
    }

    // ---------- sprite sets ----------
    public static UnityEngine.Object Asset(string path, Type type)
    {
        // Paths other than "sprite/..." and types other than SpriteScriptableObject give null.
        if (!path.StartsWith("sprite/") || !typeof(SpriteScriptableObject).IsAssignableFrom(type)) return null;
        SpriteScriptableObject s;
        if (sets.TryGetValue(path, out s)) return s;
        s = ScriptableObject.CreateInstance<SpriteScriptableObject>();
        // The set name is the path after "sprite/", e.g. "sprite/shu" gives "shu".
        s.name = path.Substring(7);
        // Sprites are blank and carry only the names the code looks up.
        foreach (string n in SpriteNames(s.name)) s.list.Add(new Sprite { name = n });
        sets[path] = s;
        return s;
    }

    static List<string> SpriteNames(string set)
    {
        List<string> l = new List<string>();
        int lang;
        // A numeric set is a per-language set: 17 formatted names plus 30 zhutiqiehuan names, e.g.
        // set "2" gives "ADS-2-0" and "zhutiqiehuan-0-2".
        if (int.TryParse(set, out lang)) {
            foreach (string f in new[] { "ADS-{0}-0", "ADS-{0}-1", "shop-most-{0}", "shop-best-{0}", "shop-special-{0}", "special-title-{0}",
                "tejiatitle-{0}", "game-finishtitle0-{0}", "game-finishtitle1-{0}", "game-guanFinish-{0}", "game-pagefinish-{0}",
                "daily-{0}-0", "daily-{0}-1", "spin-{0}-0", "spin-{0}-1", "spin-{0}-2", "spinyun-{0}" })
                l.Add(string.Format(f, lang));
            for (int i = 0; i < 30; i++) l.Add(string.Format("zhutiqiehuan-{0}-{1}", i, lang));
            return l;
        }
        switch (set) {
        case "theme_shou":
            // Three names per entry of ShareClass.languestr, e.g. "shouye-play0-1".
            for (int i = 0; i < ShareClass.languestr.Length; i++) {
                l.Add("shouye-huabu-" + i);
                l.Add("shouye-play" + i + "-0");
                l.Add("shouye-play" + i + "-1");
            }
            break;
        case "key":
            // A letter set: single-letter names, which SpriteScriptableObject keys in upper case
            // (its table turns the two-character names into the accented letters).
            for (char c = 'A'; c <= 'Z'; c++) l.Add(c.ToString());
            l.Add("ß");
            foreach (string k in LetterKeys()) l.Add(k);
            break;
        case "shu":
            // 21 names: shu01..shu09, then shu10..shu21.
            for (int i = 1; i < 22; i++) l.Add(i > 9 ? "shu" + i : "shu0" + i);
            break;
        case "theme":
            // Four themes with 13 names each, 52 in all, e.g. "theme-hint1-02".
            for (int t = 0; t < 4; t++) {
                l.Add("theme-bj-0" + t);
                l.Add("theme-deng-0" + t);
                l.Add("theme-dengyin-0" + t);
                foreach (string b in new[] { "shuff", "hint", "Bonus", "mulhint", "buykey" }) {
                    l.Add("theme-" + b + "1-0" + t);
                    l.Add("theme-" + b + "2-0" + t);
                }
            }
            break;
        case "slect":
            // One sprite per pack, gqtp1 up to ShareClass.Packnum.
            for (int i = 1; i <= ShareClass.Packnum; i++) l.Add("gqtp" + i);
            break;
        default:
            // Any other set holds one sprite named like the set itself.
            l.Add(set);
            break;
        }
        return l;
    }

    // The names of SpriteScriptableObject's accent table (its keys), read from a fresh instance.
    static IEnumerable<string> LetterKeys()
    {
        SpriteScriptableObject s = ScriptableObject.CreateInstance<SpriteScriptableObject>();
        // The private instance field mackeymap is read by reflection, and only its keys are
        // returned.
        var f = typeof(SpriteScriptableObject).GetField("mackeymap", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        return ((Dictionary<string, string>)f.GetValue(s)).Keys;
    }
}
