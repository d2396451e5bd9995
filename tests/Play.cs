// Shared by the tests: a fresh start of the game in its own data folder, with or without the server stand-in.
using System;
using System.Collections.Generic;
using System.IO;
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

    /// Boots from Splash to the home screen; dataDir null gives a new, empty data folder.
    public static GameHost Boot(string dataDir = null, bool withServer = true, Action setup = null)
    {
        UnityEngine.Purchasing.StandInStore.Checkout = null;
        return GameHost.Start(dataDir ?? NewDataDir(), withServer ? ServerUrl : null, null, setup);
    }
}
