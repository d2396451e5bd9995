/*
 * One popup prefab shows one of three offers, chosen by the static type: a rating offer (0), a
 * remove-ads offer (2) or a coin offer with a countdown (3). The static entry points isRate and
 * isAds set type through chuangj before the prefab is created. Start then reads type to pick the
 * text and which btn entry to show. Closing goes through backAction, whose callback hides the
 * overlay and, after a remove-ads press, updates ShareClass.Radtype.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using cross.model;
using cross.analytice;
using UnityEngine.UI;
using Language;
public class Freepanl : tanchuang
{
    public Text title, content;
	public GameObject[] btn;
	public Dictionary<int,GameObject> btnobj;
    public static int numberGame = 0;
    public Image Freebtn;
    public Text Freet;
    public Button jiliobj;
    private int backtype=0;
    private static int type = 0;
    public static void isRate()
    {
        // Below level 5000 only the coin offer is considered; from level 5000 on, the rating
        // prompt is tried first.
        if (LevelManager.GetLatestLevel() < 5000)
        {
            Isshowjili();
        }
        else
        {
            bool tadayjiangl = false;
            // The rating prompt is offered at most five times in total, with scted counting from 1
            // to 5. It is never offered again once rted is set.
            if (!PlayerPrefs.HasKey("rted") && !NewCelue.single.RateA)
            {
                if (PlayerPrefs.HasKey("scted"))
                {
                    int shownCount = PlayerPrefs.GetInt("scted");
                    if (shownCount < 5) {
                        shownCount++;
                        PlayerPrefs.SetInt("scted", shownCount);
                        tadayjiangl = true;
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("scted", 1);
                    tadayjiangl = true;
                }
            }
            if (tadayjiangl)
            {
                chuangj(0);
            }
            else
            {
                Isshowjili();
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        title.text = LanguageService.Instance.GetStringByKey("Free Coins", string.Empty);
        // The content key uses type before the decrement below. For example, type 3 reads
        // FreeContent3 but shows btn[2].
        string contentstr = LanguageService.Instance.GetStringByKey("FreeContent"+ type.ToString(), string.Empty);
        if (type == 2)
        {
            title.text = LanguageService.Instance.GetStringByKey("FreeTitle2", string.Empty);
        }
        // type 0 maps to btn[0], 2 to btn[1] and 3 to btn[2]. The decrement changes the static
        // field itself.
        if (type > 0)
        {
            type--;
        }
        btn[type].SetActive (true);
        if (type == 2)
        {
            contentstr = string.Format(contentstr, chelue.freecoin);
        }
        content.text = contentstr;
        if (type == 2)
        {
            startFreeActor();
        }
    }
    private static void chuangj(int i) {
        type = i;
        CreatPrefabsForName("FreePanl");
    }
    public static bool isAds()
    {
        if (!NewCelue.single.isRemoveAds())
            return false;
        ShareClass.zhepanlset(true);
        chuangj(2);
        // Counts how many times the remove-ads offer has been shown.
        PlayerPrefs.SetInt(ShareClass.REMOVEADSPOPTIMES, PlayerPrefs.GetInt(ShareClass.REMOVEADSPOPTIMES) + 1);
        return true;
    }
    public void buyads()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backtype = 1;
        backAction(transform);
        // Radtype is 1 while the close animation runs and becomes 3 in callback once it finishes.
        ShareClass.Radtype = 1;
    }
    public void backbtn()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backtype = 0;
        back();
    }
    private void back()
    {
        backAction(transform);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        if (backtype == 1)
        {
            ShareClass.Radtype = 3;
            shangcParent.shangcbtn(false);
        }
    }
    /// <summary>
    /// Opens the coin offer only when Adbtn.AboutJili allows it; otherwise nothing is shown.
    /// </summary>
    private static void Isshowjili() {
        if (!AD.ad.Hascash(false))
        { }
        if (Adbtn.AboutJili())
            chuangj(3);
    }
    private void startFreeActor() {
        StartCoroutine(FreeActor());
    }
    public void jilibtn() {
        PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
        ShareClass.zhepanlset (false);
        AD.ad.jili ();
        ShareClass.videoposion = 1;
    }
    public void ratebtn(){
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		// The 200-coin reward is granted on the press itself, and coins_given keeps a running
		// total of such grants.
		PlayerPrefs.SetInt ("rted", 1);
		ShareClass.rate ();
		scjinbi.single.addcoin (200);
		int cn = PlayerPrefs.GetInt ("coins_given");
		PlayerPrefs.SetInt ("coins_given",cn+200);
		backbtn ();
    }
    IEnumerator FreeActor()
    {
        string baseContent = content.text;
        string contentstr = baseContent; 
        // While a cooldown remains, the button is disabled, dimmed only for theme 0, and the
        // jilitishi text is appended. The timer is formatted into the {0} slot of contentstr on
        // each tick.
        if (Adbtn.jilitime != 0)
        {
            jiliobj.interactable = false;
            if (ShareClass.Theme == 0)
            {
                Freebtn.color = new Color(0xc8 / 255f, 0xc8 / 255f, 0xc8 / 255f, 0x64 / 255f);
            }
            contentstr = (baseContent + " " + LanguageService.Instance.GetStringByKey("jilitishi", string.Empty));
        }
		int m, n = Adbtn.jilitime,s;
		// Counts down one second per step from Adbtn.jilitime; for example, 75 shows 01:15 and
		// then 01:14. A value of 0 skips straight to the ready state.
		while (n>0)
        {
            m = n / 60;
            s = n % 60;
            Freet.text = string.Format("{0:00}:{1:00}", m, s);
            content.text = string.Format(contentstr, Freet.text);
            n--;
            yield return new WaitForSeconds(1f);
        }
        content.text = baseContent;
        Freet.text = LanguageService.Instance.GetStringByKey("Get It", string.Empty);
        jiliobj.interactable = true;
        Freebtn.color = new Color(1f, 1f, 1f, 1f);
        if (ShareClass.Theme == 0)
        {
            Freet.color = new Color(0x1a / 255f, 0x65 / 255f, 0x91 / 255f, 1f);
        }
    }
    public override void tyback()
    {
        base.tyback();
        backbtn();
    }
    private void OnEnable()
    {
        tanchuang.nowPopup = this;
    }
}
