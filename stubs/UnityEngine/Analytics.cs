// Stand-in for the Unity engine: UnityEngine.Analytics (the game only names the namespace in `using` lines).
namespace UnityEngine.Analytics
{
    public static class Analytics { }
}
