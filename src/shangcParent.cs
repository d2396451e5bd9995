/*
 * Base for shop popups. init fills the special-offer texts from chelue, picks which "best" image
 * to use from the "buytypebig" key, and sets localized sprites. timerun counts the time field down
 * once a second into timeText. buyAction and spebuy start an in-app purchase and close the popup.
 * shangcbtn opens the popup and counts openings in "Tosc". timeSecond works out how many seconds
 * the special offer has left, keeping its windows in PlayerPrefs timestamps.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using cross.model;

public class shangcParent : tanchuang {
    public Image special;
    protected int time;
    public Text timeText;
    protected RectTransform rect;
    protected Image bestobj;
    public GameObject fiveWobj;
    public Image fivebest;
    public Image[] adobj;
    public Image[] mIm;
    public Image mostIm;
    public Text spOcoin;
    public Text spNcoin;
    public Text spMoney;
    public Text[] extrarr;
    public Image titleima;
    public GameObject[] objForbig;

    int[] coin = { 250, 750, 1375, 3000, 6500, 18750, 75000 };
    string[] extrstring = { "10% ","20% ","30% ","50% ","100%","200% " };
    protected void init() {
        spMoney.text = "$ " + chelue.nowM.ToString();
        spNcoin.text = chelue.speCoinNum.ToString();
        // For example, nowM 3 shows 3*250+250 = 1000.
        spOcoin.text = ((int)chelue.nowM * 250+250).ToString();
        // Which of the two image slots holds the best tag depends only on whether the key exists;
        // its value is not read.
        if (PlayerPrefs.HasKey("buytypebig")) {
            bestobj = mIm[1];
            objForbig[1].SetActive(true);
            objForbig[0].SetActive(false);
        } else {
            bestobj = mIm[0];
            objForbig[0].SetActive(true);
            objForbig[1].SetActive(false);
        }
        // Runs after bestobj is chosen because initforlangue assigns its sprite.
        initforlangue();
        transform.localPosition = new Vector3(0, 55, 0);
    }
    void initforlangue() {
        string extra = Language.LanguageService.Instance.GetStringByKey("Extra", string.Empty);
        // Each extrarr entry takes the percentage at the same index in extrstring, so there can be
        // at most six of them.
        for (int i = 0; i < extrarr.Length; i++)
        {
            extrarr[i].text = extrstring[i] + extra;
        }
        string name = string.Format("ADS-{0}-0", ShareClass.languageNow);
        Sprite spr=MySprite.GetLanguesprite(name);
        for (int i = 0; i < adobj.Length; i++)
        {
            adobj[i].sprite = spr;
        }
        name = string.Format("shop-most-{0}", ShareClass.languageNow);
        mostIm.sprite = MySprite.GetLanguesprite(name);
        name = string.Format("shop-best-{0}", ShareClass.languageNow);
        bestobj.sprite = MySprite.GetLanguesprite(name);
        fivebest.sprite = MySprite.GetLanguesprite(name);
    }

    protected void ADisActive()
    {
        // Any nonzero "hsales" hides every ad badge; zero shows them all.
        if (PlayerPrefs.GetInt("hsales") != 0)
        {
            for (int i = 0; i < adobj.Length; i++)
            {
                adobj[i].gameObject.SetActive(false);
            }
        }
        else {
            for (int i = 0; i < adobj.Length; i++)
            {
                adobj[i].gameObject.SetActive(true);
            }
        }
    }

    protected IEnumerator timerun() {
        while (time > 0)
        {
            // Shows minutes and seconds; for example, 125 becomes "02:05". The value is shown
            // before it is decremented, so 00:00 is never displayed; at 0 the loop ends and
            // timerunend runs as a hook for subclasses.
            int m = time / 60;
            int s = time % 60;
            timeText.text = string.Format("{0:00}:{1:00}",m,s);
            time--;
            yield return new WaitForSeconds(1);
        }
        timerunend();
    }
    protected virtual void timerunend() {

    }

    public static void shangcbtn(bool isTimeOut)
    {
        // Radtype 3 becomes 2; any other value becomes 0.
        if (ShareClass.Radtype==3) {
            ShareClass.Radtype = 2;
        } else {
            ShareClass.Radtype = 0;
        }
        // In the timeout case, a multi-touch aborts before the sound and before the popup opens,
        // after Radtype has already been changed.
        if (isTimeOut) {
            if (Input.touchCount > 1)
            {
                return;
            }
            PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        }
        
        // Counts how many times the shop has been opened.
        int n = PlayerPrefs.GetInt("Tosc")+1;
        PlayerPrefs.SetInt("Tosc", n);
        tanchuang.CreatPrefabsForName("shangc",0f, true);
    }
    public void buyAction(int n) {
        Spesale.speflag = false;
        UnityInAppsIntegration.THIS.BuyProductID(n);
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        goumaiguan();
        PlayerPrefs.SetInt("wtobuy",1);
    }

    public void spebuy()
    {
        Spesale.speflag = false;
        // buyid is treated as 1-based here, while buyAction passes n straight through.
        UnityInAppsIntegration.THIS.BuyProductID(chelue.buyid-1);
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        goumaiguan();
        PlayerPrefs.SetInt("wtobuy", 1);
    }

    public void goumaiguan()
    {
        // backtype 0 makes callback skip the rating prompt; only back sets it to 1.
        backtype = 0;
        backAction(transform);
    }

    protected override void callback()
    {
        // Deactivates itself, turns the shade off, and then shows the rate prompt if the popup was
        // dismissed through back.
        gameObject.SetActive(false);
        ShareClass.zhepanlset(false);
        if (backtype == 1) {
            Freepanl.isRate();
        }
    }
    /// <summary>
    /// Returns the seconds left on the special offer, or 0. "sctime" marks the start of a 3600 s
    /// window. A negative elapsed time returns 0. Inside the hour it returns the rest; for example,
    /// 1000 s elapsed gives 2600. After the hour, a new window starts only once the stored
    /// "speDate" day has arrived.
    /// </summary>
    public static int timeSecond() {
        int specialtime = 0;
        if (PlayerPrefs.HasKey("sctime")) {
            string starttime = PlayerPrefs.GetString("sctime");
            DateTime sttime = Convert.ToDateTime(starttime);
            TimeSpan ts = DateTime.Now - sttime;
            if (ts.TotalSeconds < 0)
            {
                return 0;
            }
            if (ts.TotalSeconds > 3600)
            {
                string daystr=PlayerPrefs.GetString("speDate");
                DateTime dayTime = Convert.ToDateTime(daystr);
                if (dayTime.Date <= DateTime.Now.Date)
                {
                    specialtime = 3600;
                }
                else { specialtime = 0; }
            }
            else { specialtime = 3600 - (int)ts.TotalSeconds;
                
            }
        } else {
            // With no window ever stored, the first window is held back while dayanz is 0 and the
            // latest level is below 4.
            if (chelue.dayanz() == 0 && LevelManager.GetLatestLevel() < 4)
                return 0;
            specialtime = 3600;
        }
        // A full 3600 means a new window. The next allowed day is 1 day ahead, or after 7 or more
        // dayanz days it is 2 days ahead if "hsales" is set and 4 if not. The start time is stored
        // now.
        if (specialtime == 3600) {
            int days = chelue.dayanz();
            int howday = 1;
            if (days >= 7) {
                if (PlayerPrefs.GetInt("hsales") != 0)
                {
                    howday = 2;
                }
                else {
                    howday = 4;
                }
            }
            string spedatestr=( DateTime.Now.AddDays(howday)).ToShortDateString();
            PlayerPrefs.SetString("speDate", spedatestr);
            string tail=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            PlayerPrefs.SetString("sctime", tail);
        }
        // A second offer, timed by "spetime", is tried only when the hourly window is not running
        // and it did not start today.
        if (specialtime==0) {
            string starttime = PlayerPrefs.GetString("sctime");
            DateTime sttime = Convert.ToDateTime(starttime);
            if (sttime.Date == DateTime.Now.Date)
            {
                return specialtime = 0;
            }
            string Spretime = PlayerPrefs.GetString("spetime");
            // An empty string maps to DateTime.MinValue, so tt2 is negative and no time is left.
            DateTime s_time = Spretime == string.Empty ? DateTime.MinValue : Convert.ToDateTime(Spretime);
            TimeSpan tt2 = s_time - DateTime.Now;
            // An offer still running returns its remaining seconds.
            if (tt2.TotalSeconds > 0)
            {
                specialtime = (int)tt2.TotalSeconds;
            }
            else {
                DateTime ss_time = s_time.Date;
                // A new specialTime-length offer starts only while "Totalcoin" is below the
                // ToSpecialCoin threshold and the previous offer's end date is not today; its end
                // moment is saved.
                if (PlayerPrefs.GetInt("Totalcoin") < NewCelue.single.ToSpecialCoin)
                {
                    if (DateTime.Now.Date != ss_time)
                    {
                        specialtime = NewCelue.single.specialTime;
                        string end = DateTime.Now.AddSeconds(specialtime).ToString("yyyy-MM-dd HH:mm:ss");
                        PlayerPrefs.SetString("spetime", end);
                    }
                    else {
                        specialtime = 0;
                    }
                }
                else {
                    specialtime = 0;
                }
            }
        }
        return specialtime;
    }
    /// <summary>
    /// Shared between goumaiguan and back so that callback can tell how the popup was closed.
    /// </summary>
    int backtype;
    public void back()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backtype = 1;
        backAction(transform);
    }
    /// <summary>
    /// The back action behaves like the back button, so the rating check follows.
    /// </summary>
    public override void tyback() {
        base.tyback();
        back();
    }
}
