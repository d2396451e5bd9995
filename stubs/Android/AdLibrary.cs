// Stand-in for the com.utility.* Java ad library the game drives through the JNI bridge: loads succeed, shown ads finish, banners show and hide.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace AndroidBridge
{
    // Library state; listener callbacks are delivered on the next frames, as the Java side would.
    internal static class AdLibrary
    {
        static readonly Queue<Action> pending = new Queue<Action>();
        internal static readonly Dictionary<string, string> ids = new Dictionary<string, string>();
        internal static bool rewardLoaded;
        internal static AndroidJavaProxy rewardListener;

        static AdLibrary()
        {
            EngineHost.Tick += () =>
            {
                int n = pending.Count;
                for (int i = 0; i < n; i++) pending.Dequeue()();
            };
            EngineHost.Resetting += () =>
            {
                pending.Clear();
                ids.Clear();
                rewardLoaded = false;
                rewardListener = null;
            };
        }

        internal static void Later(Action action)
        {
            pending.Enqueue(action);
        }

        // Reads the first ad id of each section of {"ad":{"banner":{"ad":[{"id":..}]},...}}.
        internal static void Configure(string config)
        {
            ids.Clear();
            using (JsonDocument doc = JsonDocument.Parse(config))
            {
                JsonElement ad;
                if (!doc.RootElement.TryGetProperty("ad", out ad)) return;
                foreach (JsonProperty section in ad.EnumerateObject())
                {
                    JsonElement list;
                    if (section.Value.TryGetProperty("ad", out list) && list.GetArrayLength() > 0)
                    {
                        ids[section.Name] = list[0].GetProperty("id").GetString();
                    }
                }
            }
        }

        internal static string Id(string key)
        {
            string id;
            return ids.TryGetValue(key, out id) ? id : string.Empty;
        }

        internal static void LoadReward()
        {
            Later(() =>
            {
                rewardLoaded = true;
                AndroidDevice.Ad("rewarded video loaded");
                rewardListener.Invoke("onSuccess", new object[] { new AndroidJavaObject(new RewardedAd()) });
            });
        }
    }

    internal class RewardedAd
    {
    }

    internal class ConfigUtility
    {
        static readonly ConfigUtility instance = new ConfigUtility();

        public static ConfigUtility getInstance()
        {
            return instance;
        }

        public void initialize(object activity, string host, string config, ArrayList parsers)
        {
            AdLibrary.Configure(config);
            AndroidDevice.Ad("ad library initialized");
        }
    }

    internal class GoogleAdAdParser
    {
    }

    internal class PriorityAdParser
    {
    }

    internal class AdManager
    {
        public static void setPreferedBannerSize(int size)
        {
        }

        public static void onCreate(object activity) { }
        public static void onStart(object activity) { }
        public static void onResume(object activity) { }
        public static void onPause(object activity) { }
        public static void onStop(object activity) { }
        public static void onDestroy(object activity) { }

        public static InterstitialAd getInterstitialAd(string key)
        {
            return InterstitialAd.Get(key);
        }

        public static bool showInterAd(string key, int placeId)
        {
            return InterstitialAd.Get(key).Show();
        }

        public static void loadRewardAd(AndroidJavaProxy listener)
        {
            AdLibrary.rewardListener = listener;
            AdLibrary.LoadReward();
        }

        public static bool isRewardAdLoaded()
        {
            return AdLibrary.rewardLoaded;
        }

        // Shows the video: the listener hears onShow, onReward and onDismiss; then the next one loads.
        public static bool showReward()
        {
            if (!AdLibrary.rewardLoaded) return false;
            AdLibrary.rewardLoaded = false;
            AndroidJavaProxy listener = AdLibrary.rewardListener;
            AndroidJavaObject ad = new AndroidJavaObject(new RewardedAd());
            string id = AdLibrary.Id("_rewarded");
            AndroidDevice.Ad("rewarded video shown (google " + id + ")");
            AdLibrary.Later(() =>
            {
                listener.Invoke("onShow", new object[] { ad, "google", id });
                AndroidDevice.Ad("rewarded video finished with reward");
                listener.Invoke("onReward", new object[] { ad });
                AndroidDevice.Ad("rewarded video closed");
                listener.Invoke("onDismiss", new object[] { ad });
                AdLibrary.LoadReward();
            });
            return true;
        }
    }

    internal class InterstitialAd
    {
        static readonly Dictionary<string, InterstitialAd> byKey = new Dictionary<string, InterstitialAd>();

        readonly string key;
        bool loaded;
        AndroidJavaProxy listener;

        static InterstitialAd()
        {
            EngineHost.Resetting += () => byKey.Clear();
        }

        InterstitialAd(string key)
        {
            this.key = key;
        }

        internal static InterstitialAd Get(string key)
        {
            InterstitialAd ad;
            if (!byKey.TryGetValue(key, out ad))
            {
                ad = new InterstitialAd(key);
                byKey[key] = ad;
            }
            return ad;
        }

        public void load(AndroidJavaProxy listener)
        {
            this.listener = listener;
            AdLibrary.Later(() =>
            {
                loaded = true;
                AndroidDevice.Ad("interstitial loaded");
                listener.Invoke("onSuccess", new object[] { new AndroidJavaObject(this) });
            });
        }

        public bool isLoaded()
        {
            return loaded;
        }

        // Shows and closes at once; the next one loads for the same listener.
        internal bool Show()
        {
            if (!loaded) return false;
            loaded = false;
            string id = AdLibrary.Id(key);
            AndroidDevice.Ad("interstitial shown (google " + id + ")");
            AdLibrary.Later(() =>
            {
                AndroidJavaObject self = new AndroidJavaObject(this);
                listener.Invoke("onShow", new object[] { self, "google", id });
                AndroidDevice.Ad("interstitial closed");
                listener.Invoke("onDismiss", new object[] { self });
                load(listener);
            });
            return true;
        }
    }

    internal class AdViewClient
    {
        readonly string key;
        int position;

        public AdViewClient(string key, object activity, int size)
        {
            this.key = key;
        }

        public void setPosition(int position)
        {
            this.position = position;
        }

        public void load(AndroidJavaProxy listener)
        {
            AndroidDevice.BannerVisible = true;
            AndroidDevice.Ad("banner shown at " + (position == 1 ? "top" : "bottom") + " (google " + AdLibrary.Id(key) + ")");
            AdLibrary.Later(() => listener.Invoke("onSuccess", new object[] { new AndroidJavaObject(this) }));
        }

        public void setVisibility(bool visible)
        {
            AndroidDevice.BannerVisible = visible;
            AndroidDevice.Ad(visible ? "banner shown" : "banner hidden");
        }

        public void destroy()
        {
            AndroidDevice.BannerVisible = false;
            AndroidDevice.Ad("banner removed");
        }
    }
}
