// Stand-ins for the Android/Java system classes the game reaches through the JNI bridge (activity, telephony, locale, build, UUID, intents, lists).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AndroidBridge
{
    internal class UnityPlayer
    {
        public static Activity currentActivity = new Activity();
    }

    internal class Activity
    {
        /// <summary>
        /// Runs the runnable at once on the calling thread, while Android posts it to the UI thread
        /// unless called from there.
        /// </summary>
        public void runOnUiThread(AndroidJavaRunnable runnable)
        {
            runnable();
        }

        /// <summary>
        /// Gives only the telephony service; other names yield null, unlike Android for its known
        /// services.
        /// </summary>
        public object getSystemService(string name)
        {
            return name == Context.TELEPHONY_SERVICE ? new TelephonyManager() : null;
        }

        /// <summary>
        /// Only a send intent has an effect, recorded as a mail; other intents do nothing, where
        /// Android would start a matching activity or throw ActivityNotFoundException.
        /// </summary>
        public void startActivity(Intent intent)
        {
            intent.Start();
        }
    }

    internal class Context
    {
        public static readonly string TELEPHONY_SERVICE = "phone";
    }

    internal class TelephonyManager
    {
        public string getNetworkCountryIso()
        {
            return AndroidDevice.Country;
        }
    }

    internal class Locale
    {
        public static Locale getDefault()
        {
            return new Locale();
        }

        public string getLanguage()
        {
            return AndroidDevice.Language;
        }
    }

    internal class Build
    {
        public static string BOARD { get { return "standin"; } }
        public static string BRAND { get { return AndroidDevice.Brand; } }
        public static string CPU_ABI { get { return "arm64-v8a"; } }
        public static string DEVICE { get { return "standin"; } }
        public static string MANUFACTURER { get { return AndroidDevice.Brand; } }
        public static string MODEL { get { return "standin"; } }
        public static string PRODUCT { get { return "standin"; } }
        public static string SERIAL { get { return "unknown"; } }
    }

    internal class UUID
    {
        readonly long most, least;

        public UUID(long mostSigBits, long leastSigBits)
        {
            most = mostSigBits;
            least = leastSigBits;
        }

        public static UUID randomUUID()
        {
            byte[] b = Guid.NewGuid().ToByteArray();
            long most = (BitConverter.ToInt64(b, 0) & ~0xf000L) | 0x4000L;
            long least = (BitConverter.ToInt64(b, 8) & 0x3fffffffffffffffL) | long.MinValue;
            return new UUID(most, least);
        }

        public string toString()
        {
            string hi = ((ulong)most).ToString("x16"), lo = ((ulong)least).ToString("x16");
            return hi.Substring(0, 8) + "-" + hi.Substring(8, 4) + "-" + hi.Substring(12, 4) + "-" + lo.Substring(0, 4) + "-" + lo.Substring(4);
        }
    }

    internal class Intent
    {
        public static readonly string ACTION_SEND = "android.intent.action.SEND";
        public static readonly string EXTRA_EMAIL = "android.intent.extra.EMAIL";
        public static readonly string EXTRA_TITLE = "android.intent.extra.TITLE";
        public static readonly string EXTRA_SUBJECT = "android.intent.extra.SUBJECT";
        public static readonly string EXTRA_TEXT = "android.intent.extra.TEXT";
        public static readonly int FLAG_GRANT_READ_URI_PERMISSION = 1;

        string action, type;
        int flags;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent setAction(string action)
        {
            this.action = action;
            return this;
        }

        public Intent setType(string type)
        {
            this.type = type;
            return this;
        }

        public Intent putExtra(string name, object value)
        {
            extras[name] = value;
            return this;
        }

        public Intent addFlags(int flags)
        {
            this.flags |= flags;
            return this;
        }

        string Extra(string name)
        {
            object v;
            if (!extras.TryGetValue(name, out v)) return string.Empty;
            return v is string[] list ? string.Join(",", list) : Convert.ToString(v);
        }

        // A send intent goes to the mail app.
        internal void Start()
        {
            if (action == ACTION_SEND)
            {
                AndroidDevice.SendMail(Extra(EXTRA_EMAIL), Extra(EXTRA_SUBJECT), Extra(EXTRA_TEXT));
            }
        }
    }

    internal class ArrayList
    {
        readonly List<object> items = new List<object>();

        public bool add(object item)
        {
            items.Add(item);
            return true;
        }
    }

    internal class MainActivity
    {
        public string getDeviceBrand()
        {
            return AndroidDevice.Brand;
        }
    }
}
