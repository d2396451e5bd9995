/*
 * Drives the calendar of scene "DailySence". Awake registers the scene's zhepanl in ShareClass.
 * Start reads the calendar (DailySave) and shows the month: its name, the days with their stars
 * (CalendarPanl) and the month's star bonus (DailyReward). movebtn steps to the month before (-1)
 * or after (1); DailySave.MoveMonth jumps straight to a month with an uncollected bonus, and
 * coinset marks the arrow that leads to one. play hides the calendar and starts today's puzzle in
 * the scene's themed game screen (DailyGame) on the level the date picks. The level screen's saved
 * progress (FINISHWORD), bonus words (EWKEY), star level (SPELEVEL) and skip-offer count are put
 * aside in PlayerPrefs while today's puzzle plays; giveback puts them back when the calendar starts
 * again, or at the next start of the game (Splash) when it was ended during the puzzle.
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

    void Awake()
    {
        ShareClass.zhepanl = zhepanl;
    }

    void Start()
    {
        giveback();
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
        bool hasFurther = DailySave.MoveMonth(n);
        if (n < 0)
        {
            leftbtn.SetActive(hasFurther);
            rightbtn.SetActive(true);
        }
        else
        {
            rightbtn.SetActive(hasFurther);
            leftbtn.SetActive(true);
        }
        monthinit();
    }

    public void play()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundPlay);
        if (!PlayerPrefs.HasKey("dailykept"))
        {
            string[] k = keys();
            for (int i = 0; i < k.Length; i++)
            {
                copy(k[i], "daily" + k[i], i > 1);
            }
            PlayerPrefs.SetInt("dailykept", 1);
            PlayerPrefs.DeleteKey(ShareClass.FINISHWORD);
            PlayerPrefs.DeleteKey(ShareClass.EWKEY);
        }
        ShareClass.guan = DateTime.Now.DayOfYear % LevelManager.GetLevelProvider().GetTotalLevelCount();
        gameobj.SetActive(true);
        gameObject.SetActive(false);
    }

    // The level screen's keys that today's puzzle writes too: two strings, then two ints.
    static string[] keys()
    {
        return new string[] { ShareClass.FINISHWORD, ShareClass.EWKEY, ShareClass.SPELEVEL, "skiplevelnum4_4" };
    }

    public static void giveback()
    {
        if (!PlayerPrefs.HasKey("dailykept"))
        {
            return;
        }
        string[] k = keys();
        for (int i = 0; i < k.Length; i++)
        {
            copy("daily" + k[i], k[i], i > 1);
            PlayerPrefs.DeleteKey("daily" + k[i]);
        }
        PlayerPrefs.DeleteKey("dailykept");
    }

    static void copy(string from, string to, bool isint)
    {
        if (!PlayerPrefs.HasKey(from))
        {
            PlayerPrefs.DeleteKey(to);
        }
        else if (isint)
        {
            PlayerPrefs.SetInt(to, PlayerPrefs.GetInt(from));
        }
        else
        {
            PlayerPrefs.SetString(to, PlayerPrefs.GetString(from));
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
