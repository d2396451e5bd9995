/*
 * Android helpers built on Unity's Java bridge: reading the network country code, saving a
 * screenshot to a file, and opening an email share intent. Each method looks up the current
 * activity through UnityPlayer.currentActivity. The path returned by ScreenCapture is the form
 * ShareImageByEmail expects for its attachment.
 */
using System;
using System.IO;
using UnityEngine;

namespace cross.utils
{
    public class AndroidUtils
    {

        public static string GetISOCountryCode()
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass context = new AndroidJavaClass("android.content.Context");
            AndroidJavaObject telephonyManager = currentActivity.Call<AndroidJavaObject>("getSystemService", context.GetStatic<string>("TELEPHONY_SERVICE"));

            // The telephony manager reports the country of the registered network, which can be
            // empty when no network is registered.
            string isoCode = telephonyManager.Call<string>("getNetworkCountryIso");
            Debug.Log("iso Code:" + isoCode);
            if (string.IsNullOrEmpty(isoCode))
            {
                // The literal "null" replaces an empty or null result, so callers always get a
                // non-empty string.
                isoCode = "null";
            }
            return isoCode;
        }

        public static string ScreenCapture(string saveName)
        {
            // ReadPixels copies from the active render target, so the capture only holds the full
            // frame when called after rendering has finished.
            Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
            tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            tex.Apply();
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            // Passing null asks for the app's top-level external files directory; the call returns
            // null when external storage is unavailable, which leads to the fallback below.
            AndroidJavaObject filesDir = currentActivity.Call<AndroidJavaObject>("getExternalFilesDir", (object)null);
            string path = null;
            if (filesDir != null)
            {
                path = filesDir.Call<String>("getAbsolutePath");
                path = path + "/";
            }
            if (path == null)
            {
                // Fallback location used when no external directory is available.
                path = Application.persistentDataPath;
            }
            path = path + "/" + saveName;
            // Encoded as JPG, matching the RGB24 texture with no alpha. The texture is destroyed
            // afterwards to release its memory.
            File.WriteAllBytes(path, tex.EncodeToJPG());
            UnityEngine.Object.Destroy(tex);
            // The returned absolute path is what ShareImageByEmail takes as its path argument.
            return path;
        }

        public static void ShareImageByEmail(String path, String[] to, String title, String text)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            // The message/rfc822 type narrows the handling apps to email clients.
            intentObject.Call<AndroidJavaObject>("setType", "message/rfc822");

            //添加邮件地址 Add an email address
            if (to != null && to.Length > 0)
            {
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_EMAIL"), to);
            }
            //添加邮件标题
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), title);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), title);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
            //添加截图 Attach the screenshot
            if (!string.IsNullOrEmpty(path))
            {
                AndroidJavaObject uri = new AndroidJavaClass("android.net.Uri").CallStatic<AndroidJavaObject>("parse", "file://" + path);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uri);
            }
            // Lets the receiving app read the attached URI.
            intentObject.Call<AndroidJavaObject>("addFlags", intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION"));

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            // Starts the intent directly, without wrapping it in a chooser.
            currentActivity.Call("startActivity", intentObject);
        }

    }
}
