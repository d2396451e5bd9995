// Stand-in for the Android device the game runs on: settings the Java stand-ins answer from, and a record of mails and ads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class AndroidDevice
    {
        public class Mail
        {
            public string To, Subject, Body;

            public override string ToString()
            {
                return To + " " + Subject;
            }
        }

        public static string Country = "us";
        public static string Language = "en";
        public static string Brand = "Google";
        // Installed packages (the Play Store app by default).
        public static List<string> Packages = new List<string> { "com.android.vending" };
        // Mails handed to a mail app; cleared by EngineHost.Reset.
        public static readonly List<Mail> Sent = new List<Mail>();
        // The "[ad] ..." lines printed by the ad stand-ins; cleared by EngineHost.Reset.
        public static readonly List<string> Ads = new List<string>();
        public static bool BannerVisible;

        static AndroidDevice()
        {
            EngineHost.Resetting += () =>
            {
                Sent.Clear();
                Ads.Clear();
                BannerVisible = false;
            };
        }

        internal static void SendMail(string to, string subject, string body)
        {
            Mail mail = new Mail { To = to, Subject = subject, Body = body };
            Sent.Add(mail);
            Console.WriteLine("[mail] " + mail);
        }

        internal static void Ad(string line)
        {
            Ads.Add("[ad] " + line);
            Console.WriteLine("[ad] " + line);
        }
    }
}
