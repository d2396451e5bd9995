/*
 * Shows a rewarded-ad button only while AD.ad.Hascash(false) reports an ad ready, and enforces a
 * cooldown before it can be used. FreeActor turns the end time saved under the "Freetime" key into
 * remaining seconds and shows them as mm:ss. When the count reaches zero it sets adzt, which swaps
 * in the localized "Free Coins" label and enables dia. jili either plays the ad or, during the
 * cooldown, passes the remaining seconds to jilitishi.tishi. Awake and ShareClass.AdbtnEvent
 * recheck visibility, and the countdown restarts on each enable and on resume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using AdsManager;
using static PlaySound;
using Language;

public class Adbtn : MonoBehaviour {

    public GameObject Special;
    public Text timetext;

    /// <summary>
    /// Remaining cooldown in seconds, shared by every instance; when no "Freetime" key exists it
    /// keeps its last value.
    /// </summary>
    public static int jilitime;

    private bool ad;
    /// <summary>
    /// The flag and dia.enable always change together; setting true also replaces the countdown
    /// text with the localized label.
    /// </summary>
    protected bool adzt {
        get => ad;
        set {
            if (value) {
                timetext.text = LanguageService.Instance.GetStringByKey("Free Coins", string.Empty);
            }
            dia.enable = value;
            ad = value;
        }
    }

    public Diamondbtn dia;

    private int time;

    private void Awake() {
        ShareClass.AdbtnEvent += ShareClass_AdbtnEvent;
        ShareClass_AdbtnEvent();
    }

    private void ShareClass_AdbtnEvent() {
        jianc();
    }

    void jianc() {
        if (AboutJili()) {
            gameObject.SetActive(true);
        } else {
            gameObject.SetActive(false);
        }
    }

    void OnEnable() {
        StartCoroutine(FreeActor());
    }


    private void Update() {
        if (AD.ad.Hascash(false)) {
            gameObject.SetActive(true);
        } else {
            gameObject.SetActive(false);
        }
    }

    void OnApplicationPause(bool isPause) {
        Debug.Log("FixSth Adbtn:in");
        // On resume, and only with an ad ready, the countdown restarts so it is rebuilt from the
        // stored end time instead of continuing from the in-memory counter.
        if (!isPause) {
            if (AboutJili()) {
                Debug.Log("FixSth Adbtn:before AboutJili");
                StopAllCoroutines();
                StartCoroutine(FreeActor());
                Debug.Log("FixSth Adbtn:after AboutJili");
            }
        }
    }

    IEnumerator FreeActor() {
        if (PlayerPrefs.HasKey("Freetime")) {
            // Clamped at zero, so an end time already past gives 0 and the loop below is skipped.
            jilitime = Mathf.Max(0, (int)(System.Convert.ToDateTime(PlayerPrefs.GetString("Freetime")) - System.DateTime.Now).TotalSeconds);
        }
        if (jilitime != 0) {
            adzt = false;
            timetext.gameObject.SetActive(true);
        }
        time = jilitime;
        int m = 0;
        int s = 0;
        while (time > 0) {
            m = time / 60;
            s = time % 60;
            // Example: 125 seconds shows 02:05.
            timetext.text = string.Format("{0:00}:{1:00}", m, s);
            time--;
            yield return new WaitForSeconds(1);
        }
        adzt = true;
    }
    public static bool AboutJili() {
        if (AD.ad.Hascash(false) == false) {
            return false;
        }

        return true;
    }

    public void jili() {
        gameObject.SetActive(false);
        if (adzt) {
            adzt = false;
            Psound.playsound(SoundEnum.SoundClick);
            AD.ad.jili();
            ShareClass.videoposion = 2;
        } else {
            // Not ready: time holds the seconds still left on the countdown.
            jilitishi.tishi(time);
        }
    }

    private void OnDestroy() {
        ShareClass.AdbtnEvent -= ShareClass_AdbtnEvent;
    }
}
