// Shared by the tests: a fresh start of the game in its own data folder, with or without the server stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StubServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static StandInServer server;

    /// The server stand-in, serving the bundled Config/word (started once for the run).
    public static string ServerUrl
    {
        get
        {
            if (server == null) server = StandInServer.Start(0, Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "word.json"));
            return server.Url;
        }
    }

    public static string NewDataDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "wordgame-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// The components of that type on the active objects of the screen, depth first.
    public static List<T> Active<T>(Transform t = null, List<T> found = null) where T : Component
    {
        found = found ?? new List<T>();
        if (t == null) {
            foreach (GameObject root in EngineHost.RootObjects) Active(root.transform, found);
            return found;
        }
        if (!t.gameObject.activeInHierarchy) return found;
        found.AddRange(t.gameObject.GetComponents<T>());
        for (int i = 0; i < t.childCount; i++) Active(t.GetChild(i), found);
        return found;
    }

    /// Boots from Splash to the home screen (failing on an engine error of the boot); dataDir null gives a
    /// new, empty data folder; url another server than the stand-in serving the bundled config.
    public static GameHost Boot(string dataDir = null, bool withServer = true, Action setup = null, string url = null)
    {
        UnityEngine.Purchasing.StandInStore.Checkout = null;
        GameHost h = GameHost.Start(dataDir ?? NewDataDir(), url ?? (withServer ? ServerUrl : null), null, setup);
        Assert.DoesNotContain("error:", h.StartOutput);
        return h;
    }

    /// Runs the commands as a player; fails when the run printed an engine error ("error:").
    public static string Run(GameHost h, params string[] commands)
    {
        string all = "";
        foreach (string c in commands) all += h.Run(c);
        Assert.DoesNotContain("error:", all);
        return all;
    }

    /// The open popups (gift, daily box, offers, guides) close one by one with the back key.
    public static GameHost Close(GameHost h)
    {
        for (int i = 0; i < 6 && tanchuang.ishaveNowPopup(); i++) Run(h, "key escape");
        Assert.False(tanchuang.ishaveNowPopup());
        return h;
    }

    /// Swipes every word of the level on screen not yet found, closing the popups before each; returns what that printed.
    public static string Solve(GameHost h)
    {
        string all = "";
        foreach (string w in GameScene.single.LevelWord.ToArray()) {
            Close(h);
            if (!GameScene.single.WordFinish.Contains(w)) all += Run(h, "swipe " + w);
        }
        return all + Run(h, "wait 6");
    }

    public static int Coins { get { return PlayerPrefs.GetInt("Totalcoin"); } }

    /// The wheel's keys as look shows them, clockwise from the top (e.g. "keys: T C A").
    public static string Keys(GameHost h)
    {
        return Run(h, "look").Split('\n').First(l => l.StartsWith("keys:"));
    }
}
