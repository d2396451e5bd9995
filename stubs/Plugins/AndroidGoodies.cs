// Stand-in for the Android Goodies plug-in (DeadMosquito.AndroidGoodies): package check and mail from the stand-in device.
using UnityEngine;

namespace DeadMosquito.AndroidGoodies
{
    public static class AndroidUtils
    {
        public static bool IsPackageInstalled(string package)
        {
            return AndroidDevice.Packages.Contains(package);
        }
    }

    public static class AndroidShare
    {
        public static void SendEmail(string[] recipients, string subject, string body, bool withChooser = true, string chooserTitle = null)
        {
            AndroidDevice.SendMail(string.Join(",", recipients ?? new string[0]), subject, body);
        }
    }
}
