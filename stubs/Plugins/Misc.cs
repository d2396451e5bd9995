// Stand-ins for small plug-in types the game names: GoogleMobileAds.Api event/request types, Beebyte's [Skip], the TouchScript.Gestures namespace.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}

namespace Beebyte.Obfuscator
{
    public class SkipAttribute : Attribute
    {
    }
}

namespace TouchScript.Gestures
{
    internal static class Placeholder
    {
    }
}
