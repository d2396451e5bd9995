using UnityEngine;

/// <summary>
/// Event reports; this build has no reporting service, so each event is written to the log
/// </summary>
public static class FB
{
    public static void report(string eventName)
    {
        Debug.Log("[report] " + eventName);
    }
}
