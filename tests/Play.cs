// Shared by the tests: a fresh start of the game in its own data folder, with or without the server stand-in.
using System;
using System.IO;
using StubServer;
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

    /// Boots from Splash to the home screen; dataDir null gives a new, empty data folder.
    public static GameHost Boot(string dataDir = null, bool withServer = true, Action setup = null)
    {
        UnityEngine.Purchasing.StandInStore.Checkout = null;
        return GameHost.Start(dataDir ?? NewDataDir(), withServer ? ServerUrl : null, null, setup);
    }
}
