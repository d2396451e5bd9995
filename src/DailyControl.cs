/*
 * Drives the calendar of scene "DailySence". Awake registers the scene's zhepanl in ShareClass.
 * Start reads the calendar (DailySave) and shows the month: its name, the days with their stars
 * (CalendarPanl) and the month's star bonus (DailyReward). movebtn steps to the month before (-1)
 * or after (1); DailySave.MoveMonth jumps straight to a month with an uncollected bonus, and
 * coinset marks the arrow that leads to one. play hides the calendar and starts today's puzzle in
 * the scene's themed game screen (DailyGame) on the level the date picks. The level screen's saved
 * progress (FINISHWORD) and bonus words (EWKEY) are put aside while today's puzzle plays and are
 * given back when the calendar starts again.
 */
using System;
using cross.model;
using UnityEngine;
using UnityEngine.UI;

public class DailyControl : MonoBehaviour
{
    public GameObject zhepanl;
    public Text monthText;
    public CalendarPanl calendar;
    public DailyReward reward;
    public GameObject leftbtn;
    public GameObject rightbtn;
    public GameObject leftcoin;
    public GameObject rightcoin;
    public GameObject gameobj;
    static string[] kept;

    void Awake()
    {
        ShareClass.zhepanl = zhepanl;
    }

    void Start()
    {
        if (kept != null)
        {
            giveback(ShareClass.FINISHWORD, kept[0]);
            giveback(ShareClass.EWKEY, kept[1]);
            kept = null;
        }
        DailySave.init();
        DailyReward.CoinGetfun = coinset;
        monthinit();
        leftbtn.SetActive(DailySave.GetCurrent != DailySave.Getfirst);
        rightbtn.SetActive(false);
    }

    void monthinit()
    {
        string mstr = DailySave.monthStr();
        monthText.text = mstr;
        calendar.init();
        reward.init(mstr);
        coinset();
    }

    void coinset()
    {
        int n = DailySave.getCoinmonth();
        leftcoin.SetActive(n < 0);
        rightcoin.SetActive(n > 0);
    }

    public void movebtn(int n)
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        // MoveMonth answers false on the first or the newest month: no arrow further that way.
        bool flag = DailySave.MoveMonth(n);
        if (n < 0)
        {
            leftbtn.SetActive(flag);
            rightbtn.SetActive(true);
        }
        else
        {
            rightbtn.SetActive(flag);
            leftbtn.SetActive(true);
        }
        monthinit();
    }

    public void play()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundPlay);
        if (kept == null)
        {
            kept = new string[] { PlayerPrefs.GetString(ShareClass.FINISHWORD, null), PlayerPrefs.GetString(ShareClass.EWKEY, null) };
            PlayerPrefs.DeleteKey(ShareClass.FINISHWORD);
            PlayerPrefs.DeleteKey(ShareClass.EWKEY);
        }
        ShareClass.guan = DateTime.Now.DayOfYear % LevelManager.GetLevelProvider().GetTotalLevelCount();
        gameobj.SetActive(true);
        gameObject.SetActive(false);
    }

    void giveback(string key, string value)
    {
        if (value == null)
        {
            PlayerPrefs.DeleteKey(key);
        }
        else
        {
            PlayerPrefs.SetString(key, value);
        }
    }

    public void back()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        PreLoading.instance.loadScene("Start2");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
                return;
            }
            back();
        }
    }
}
