// Stands in for the Unity player's start: `dotnet run --project host -- [--data DIR] [--server URL]`
// builds the first scene and reads commands, one a line (see GameHost), until `quit` or the end of input.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        string data = null, server = null;
        for (int i = 0; i + 1 < args.Length; i++) {
            if (args[i] == "--data") data = args[++i];
            else if (args[i] == "--server") server = args[++i];
        }
        if (string.IsNullOrEmpty(data)) data = Path.Combine(Path.GetTempPath(), "wordgame-host");
        Directory.CreateDirectory(data);
        // Debug output goes to a log file beside the data folder, not to the screen.
        StreamWriter log = new StreamWriter(data.TrimEnd('/', '\\') + ".log", false) { AutoFlush = true };
        GameHost host = GameHost.Start(data, server, log);
        Console.Write(host.StartOutput);
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null) {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Console.Write(host.Run(line));
        }
        log.Dispose();
        return 0;
    }
}
