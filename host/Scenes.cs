// Stands in for the Unity editor's scenes: per scene, its root objects and components with the fields
// the scene sets (the game's own types, prefab fields, shared objects). Engine-type fields left null
// get blanks from the engine stand-in; everything here is only what the code needs to run.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cross.ui;

public static class Scenes
{
    public static string ConfigUrl, IapUrl;    // Splash.configUrl, UnityInAppsIntegration.serverUrl
    static GameObject zhepanl;

    // The click wiring of the scenes' buttons the game disables, hides or moves: "Type.method[ arg]" ->
    // the button's object, from the called component (null for a static method); null: no such button.
    public static readonly Dictionary<string, Func<Component, GameObject>> Clicks = new Dictionary<string, Func<Component, GameObject>> {
        { "GameSlect.hintbtn", c => Mulhint.single.hintTran.gameObject },
        { "GameSlect.Buykeybtn", c => GameScene.single.buykeyobj.gameObject },
        { "GameSlect.testbtn", c => c.transform.Find("testobj/testbtn").gameObject },
        { "GameSlect.nextbtn", c => c.transform.Find("testobj/nextbtn").gameObject },
        { "Mulhint.mulhintbtn", c => ((Mulhint)c).mulhintTran.gameObject },
        { "Special.btn", c => c.gameObject },
        { "Epanl.dianji", c => null },
        { "Epanl.dianji true", c => ((Epanl)c).ebtn },
        { "Epanl.dianji false", c => c.gameObject },
        { "DailyControl.movebtn", c => null },
        { "DailyControl.movebtn -1", c => ((DailyControl)c).leftbtn },
        { "DailyControl.movebtn 1", c => ((DailyControl)c).rightbtn },
        { "shangcParent.shangcbtn", c => scjinbi.single.gameObject },     // the coin bar opens the shop
    };

    public static void Build(string scene)
    {
        GameObject c;
        switch (scene) {
        case "Splash": c = Splash(); break;
        case "Start2": c = Start(typeof(Theme_start)); break;
        case "Start": c = Start(typeof(Startcontrol)); break;
        case "Game2": c = Game(true); break;
        case "Game": c = Game(false); break;
        case "Page2": c = Page2(); break;
        case "Page": c = Page(); break;
        case "Guan2": c = Guan2(); break;
        case "Guan": c = Guan(); break;
        case "DailySence": c = Daily(); break;
        default: return;
        }
        c.SetActive(true);
    }

    // A new object with these components under parent; a root (inactive until built) when parent is null.
    public static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent == null) go.SetActive(false); else go.transform.SetParent(parent.transform, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    static T Get<T>(GameObject go) where T : Component { return go.GetComponent<T>(); }

    // The scene's canvas: its controller(s) first, then the dark panel popups open on (inactive).
    static GameObject Canvas(params Type[] controllers)
    {
        GameObject c = Obj("Canvas", null, controllers);
        ((RectTransform)c.transform).sizeDelta = new Vector2(1080, 1920);
        zhepanl = Obj("zhepanl", c, typeof(Image));
        zhepanl.SetActive(false);
        return c;
    }

    // Coin bar and the special-offer badge, on every screen after the splash; returns the badge.
    static GameObject Hud(GameObject c)
    {
        Obj("coins", c, typeof(scjinbi));
        return Obj("Special", c, typeof(Special));
    }

    static void FreeCoins(GameObject c)
    {
        GameObject a = Obj("Adbtn", c, typeof(Diamondbtn), typeof(Adbtn));
        Get<Adbtn>(a).dia = Get<Diamondbtn>(a);
    }

    static GameObject Splash()
    {
        GameObject c = Canvas(typeof(Splash));
        Splash s = Get<Splash>(c);
        s.configUrl = ConfigUrl;
        s.bjim = Get<Image>(c);
        // The sound and store objects of the first scene live on (PlaySound keeps them across scenes).
        GameObject gm = Obj("GameManager", null, typeof(PlaySound), typeof(AD), typeof(UnityInAppsIntegration), typeof(tuisong), typeof(jiluActivetime));
        Get<UnityInAppsIntegration>(gm).serverUrl = IapUrl;
        gm.SetActive(true);
        return c;
    }

    static GameObject Start(Type control)
    {
        GameObject c = Canvas(control);
        if (control == typeof(Theme_start)) Get<Theme_start>(c).zhepanl = zhepanl;
        else Get<Startcontrol>(c).zhepanl = zhepanl;
        Obj("suye", c, typeof(suye));
        Hud(c);
        FreeCoins(c);
        Obj("play", c, typeof(StartPlayButton));
        Obj("Fbbtn", c, typeof(Fbbtn));
        return c;
    }

    static GameObject Game(bool theme)
    {
        GameObject c = Canvas();
        GameScreen(c, theme ? typeof(Game2Control) : typeof(GameControl), theme);
        Hud(c);
        FreeCoins(c);
        return c;
    }

    // The level screen on owner (the canvas, or the daily scene's game object): controller, grid
    // cells and letter keys, bonus list, swipe text and line, hint buttons, toast, counters.
    static void GameScreen(GameObject c, Type control, bool theme)
    {
        foreach (Type t in new[] { typeof(GameMatch), control, typeof(valueKeyarry), typeof(guli), typeof(AskFrends) }) c.AddComponent(t);
        gameCtroP g = Get<gameCtroP>(c);
        valueKeyarry vk = Get<valueKeyarry>(c);
        GameObject grid = Obj("valuePanl", c);
        ((RectTransform)grid.transform).sizeDelta = new Vector2(1080, 1000);
        vk.valuePanl = grid.transform;
        vk.keyPanl = Obj("keyPanl", c).transform;
        vk.Keybtn = Prefabs.Scene(theme ? "Kthemes" : "keyBtn");
        vk.Valuebtn = Prefabs.Scene(theme ? "Vthemes" : "Valuebtn");
        GameMatch gm = Get<GameMatch>(c);
        gm.valueP = (RectTransform)grid.transform;
        gm.vpanlSize = new Vector2(40, 40);
        Get<AskFrends>(c).game = g;
        g.buykprb = Prefabs.Scene("buykprb");

        // The bonus-word list starts hidden (its button ebtn, with the count, is on the screen).
        GameObject ep = Obj("Epanl", c, typeof(Epanl));
        ep.SetActive(false);
        Epanl e = Get<Epanl>(ep);
        e.clearflag = false;
        e.Etextp = Prefabs.Scene("Etextp");
        e.valuePanl = Obj("valuePanl", ep).transform;
        e.Gridtran = Obj("Grid", e.valuePanl.gameObject).transform;
        GameObject ebtn = Obj("ebtn", c);
        e.ebtn = ebtn;
        e.Ewordnum = Get<Text>(Obj("Ewordnum", ebtn, typeof(Text)));
        e.dijbtn = Obj("dijbtn", ebtn).transform;
        g.ep = e;

        GameObject xt = Obj("xText", c, theme ? typeof(xtthems) : typeof(xsText));
        xsTextP x = Get<xsTextP>(xt);
        x.istheme = theme;
        x.prefab = Prefabs.Scene(theme ? "xtletter" : "xsletter");
        x.rect = (RectTransform)Obj("rect", xt).transform;      // the word bubble; the classic text is in it
        if (!theme) ((xsText)x).text = Get<Text>(Obj("text", x.rect.gameObject, typeof(Text)));
        g.xText = x;
        if (theme) Get<GUIBezierPath>(Obj("xian", c, typeof(GUIBezierPath))).iskeyxian = true;
        else Obj("line", c, typeof(lines));

        GameObject hints = Obj("hints", c, typeof(Mulhint));
        Get<Mulhint>(hints).hintpg = Prefabs.Scene(theme ? "themeHint" : "hintScal");
        if (theme) {
            Obj("deng", c, typeof(theme_hintshake));
            Obj("theme", c, typeof(Theme_change));
        }
        tishi ts = Get<tishi>(Obj("tishi", c, typeof(tishi)));
        ts.tishiobj = Obj("tishiobj", ts.gameObject);
        ts.text = Get<Text>(Obj("text", ts.tishiobj, typeof(Text)));
        // The debug panel (shown only in TestMode) holds the find-a-word and skip-level buttons.
        GameObject debug = Obj("testobj", Obj("buttons", c, typeof(GameSlect)), typeof(testobj));
        Obj("testbtn", debug, typeof(Button));
        Obj("nextbtn", debug, typeof(Button));
        Obj("lucktime", c, typeof(lucktime));
        Obj("suye", c, typeof(suyeM));
    }

    static GameObject Page2()
    {
        GameObject c = Canvas(typeof(theme_pageControl));
        theme_pageControl p = Get<theme_pageControl>(c);
        p.zhepanl = zhepanl;
        p.page = Prefabs.Scene("page2");
        p.speobj = Hud(c);
        return c;
    }

    static GameObject Guan2()
    {
        GameObject c = Canvas(typeof(theme_Guan));
        theme_Guan p = Get<theme_Guan>(c);
        p.zhepanl = zhepanl;
        p.gPage = Prefabs.Scene("guan2part");
        p.speobj = Hud(c);
        return c;
    }

    static GameObject Page()
    {
        GameObject c = Canvas(typeof(PageControl));
        PageControl p = Get<PageControl>(c);
        p.zhepanl = zhepanl;
        p.page = Prefabs.Scene("page");
        p.speobj = Hud(c);
        return c;
    }

    static GameObject Guan()
    {
        GameObject c = Canvas(typeof(Guancontrol));
        Guancontrol p = Get<Guancontrol>(c);
        p.zhepanl = zhepanl;
        p.guan = Prefabs.Scene("guanlevel");
        p.speobj = Hud(c);
        return c;
    }

    // The daily puzzle: the calendar screen (DailyControl) and, hidden until play, its level screen.
    static GameObject Daily()
    {
        GameObject c = Canvas();
        GameObject cal = Obj("calendar", c, typeof(DailyControl));
        DailyControl d = Get<DailyControl>(cal);
        d.zhepanl = zhepanl;
        d.calendar = Get<CalendarPanl>(Obj("month", cal, typeof(CalendarPanl)));
        d.calendar.dayItem = (RectTransform)Prefabs.Scene("dayItem");
        d.calendar.textC = new[] { new Color(0.5f, 0.5f, 0.5f), Color.white, new Color(1f, 0.84f, 0f) };
        d.reward = Get<DailyReward>(Obj("reward", cal, typeof(DailyReward)));
        GameObject game = Obj("game", c);
        game.SetActive(false);
        GameScreen(game, typeof(DailyGame), true);
        d.gameobj = game;
        Hud(c);
        return c;
    }
}
