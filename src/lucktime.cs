/*
 * The timed hint discount (India test, "discounttype4_6" 1, until NewCelue.DiscountStoptime). The
 * object is active only while the discount runs, and then the hint costs hintc of its price
 * (NewCelue.GethintPrice). openPanl starts it once ("discounthinttime4_4" keeps the start) at a level
 * start; the badge counts down the minutes left and hides when they are over.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class lucktime : MonoBehaviour
{
    public static lucktime single;
    public float hintc = 0.5f;
    public int minute = 30;
    public Text timetext;
    DateTime stoptime;

    void Awake()
    {
        single = this;
        gameObject.SetActive(isrun());
    }

    bool isrun()
    {
        if (!PlayerPrefs.HasKey(ShareClass.DISCOUNTHINTTIME)) {
            return false;
        }
        stoptime = Convert.ToDateTime(PlayerPrefs.GetString(ShareClass.DISCOUNTHINTTIME)).AddMinutes(minute);
        return DateTime.Now < stoptime;
    }

    // Starts the discount once, for the test group, before NewCelue.DiscountStoptime: true when it starts now.
    public static bool begin()
    {
        if (PlayerPrefs.GetInt(ShareClass.DISCOUNTTYPE4_6) != 1 || PlayerPrefs.HasKey(ShareClass.DISCOUNTHINTTIME) || DateTime.Now >= NewCelue.single.DiscountStoptime()) {
            return false;
        }
        PlayerPrefs.SetString(ShareClass.DISCOUNTHINTTIME, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        return true;
    }

    public void openPanl()
    {
        if (!begin()) {
            return;
        }
        isrun();
        gameObject.SetActive(true);
        transform.localScale = Vector3.zero;
        transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
        Mulhint.single.replaceText(0);
    }

    void Update()
    {
        TimeSpan ts = stoptime - DateTime.Now;
        if (ts.TotalSeconds <= 0) {
            gameObject.SetActive(false);
            Mulhint.single.replaceText(0);
            return;
        }
        timetext.text = string.Format("{0:00}:{1:00}", (int)ts.TotalMinutes, ts.Seconds);
    }
}
