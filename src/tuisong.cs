/*
 * Keeps daily state fresh and schedules local notifications. Every 600 s, gengxcelue reruns the
 * sale choice and the daily-reward check, then reschedules itself. When the app pauses or this
 * object is destroyed, sentNotice replaces pending notifications and moves the gift day forward.
 */
using System;
using UnityEngine;
using cross.model;
using Assets.SimpleAndroidNotifications;
using Language;

public class tuisong : MonoBehaviour
{
    public static string tui_word;
    private string[] nbody = new string[] {"Your daily bonus is ready! Come and get it !", "How about the word \"{0}\"?", "How's everything going? We prepared a huge gift for you! Come and get it!" };

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            sentNotice();
        }
    }

    private void Start()
    {
        Invoke("gengxcelue", 600f);
    }

    private void gengxcelue() {
        chelue.teCelue();
        Daily.isdadly();
        Invoke("gengxcelue", 600f);
    }


    public static void genxingGiftday() {
        System.DateTime dat,nowday=System.DateTime.Now;
		dat = nowday.AddDays (NewCelue.giftday);
		string gdata;
		if (!PlayerPrefs.HasKey ("giftday")) {
			// With no saved gift day, one is stored only when lbanben is at most 0.09 above 3.8.
			if (PlayerPrefs.GetFloat ("lbanben") - 3.8f > 0.09f)
				return;
			gdata = dat.ToShortDateString ();
			PlayerPrefs.SetString ("giftday", gdata);
		} else {
			string giftd = PlayerPrefs.GetString ("giftday");
			DateTime gifz = Convert.ToDateTime (giftd);
			// An existing gift day is only ever moved later, never earlier.
			if (gifz.Date < dat.Date) {
				gdata = dat.ToShortDateString ();
				PlayerPrefs.SetString ("giftday", gdata);
			}
		}
	}
    private void sentNotice()
    {
        // Nothing is scheduled once the latest level is above the total minus five, for example
        // above 95 of 100.
        if (cross.model.LevelManager.GetLatestLevel() > cross.model.LevelManager.GetLevelProvider().GetTotalLevelCount() - 5)
        {
            return;
        }
        // All pending notifications are cancelled before NewCelue.single.sentNotice runs.
        NotificationManager.CancelAll();
        if (NewCelue.single!=null)
        { NewCelue.single.sentNotice(); }
		genxingGiftday ();
    }
    private void scxuFou() {
		if (ShareClass.IfNotAndroid ())
			return;
    }
    public static void send(int id, int type, string message,TimeSpan delay) {
        int skin = ShareClass.Theme;
		string Name = LanguageService.Instance.GetStringByKey ("PLAY", string.Empty);
		if (skin > 1)
			skin = 1;
        long dt=(long)delay.TotalMilliseconds;
    }
    
    public static void notice(int id, TimeSpan dt, string value) {
		string Name="Word Crossword";
		string body =value;
		NotificationManager.SendWithAppIcon (dt, Name, body, new Color (0, 0.6f, 1), Assets.SimpleAndroidNotifications.Enums.NotificationIcon.Heart,false);
    }
    void OnDestroy()
    {
        sentNotice();
    }
}
