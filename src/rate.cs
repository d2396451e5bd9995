/*
 * Runs the star-rating popup. The static isRate decides whether to show it and creates the "Rate"
 * prefab, and Start fills the text using the type index that isRate chose. Tapping star k fills
 * the first k stars and enables the Rate button. Five stars go to the store, fewer only mark the
 * player as rated, and Suggestion closes the popup and then, in callback, captures the screen and
 * opens a feedback e-mail.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class rate : tanchuang
{
    public Text contenttext;
    bool waitingEmail;
    /// <summary>
    /// Static so that isRate can pass the chosen type index to the instance created afterwards.
    /// </summary>
    static int n;
    public static bool willrate;
    public GameObject[] stars;
    public Sprite kongStar;
    public Sprite shiStar;
    public GameObject rateObj;
    /// <summary>
    /// Number of filled stars, from 1 to 5, set by the last star tapped.
    /// </summary>
    int starcnt;

    //五个星星点击，更改星星颜色并使 Rate 按钮可点击
    public void onStarClick1()
    {
        // Example: for the first star only index 0 gets the filled sprite and indices 1 to 4 get
        // the empty one; the other four handlers differ only in this bound.
        for (int a = 0; a < 5; a++)
        {
            if (a <= 0)
            {
                stars[a].GetComponent<Image>().sprite = shiStar;
            }
            else
            {
                stars[a].GetComponent<Image>().sprite = kongStar;
            }
        }
        rateObj.GetComponent<Button>().interactable = true;
        starcnt = 1;
    }
    public void onStarClick2()
    {
        for (int a = 0; a < 5; a++)
        {
            if (a <= 1)
            {
                stars[a].GetComponent<Image>().sprite = shiStar;
            }
            else
            {
                stars[a].GetComponent<Image>().sprite = kongStar;
            }
        }
        rateObj.GetComponent<Button>().interactable = true;
        starcnt = 2;
    }
    public void onStarClick3()
    {
        for (int a = 0; a < 5; a++)
        {
            if (a <= 2)
            {
                stars[a].GetComponent<Image>().sprite = shiStar;
            }
            else
            {
                stars[a].GetComponent<Image>().sprite = kongStar;
            }
        }
        rateObj.GetComponent<Button>().interactable = true;
        starcnt = 3;
    }
    public void onStarClick4()
    {
        for (int a = 0; a < 5; a++)
        {
            if (a <= 3)
            {
                stars[a].GetComponent<Image>().sprite = shiStar;
            }
            else
            {
                stars[a].GetComponent<Image>().sprite = kongStar;
            }
        }
        rateObj.GetComponent<Button>().interactable = true;
        starcnt = 4;
    }
    public void onStarClick5()
    {
        for (int a = 0; a < 5; a++)
        {
            if (a <= 4)
            {
                stars[a].GetComponent<Image>().sprite = shiStar;
            }
            else
            {
                stars[a].GetComponent<Image>().sprite = kongStar;
            }
        }
        rateObj.GetComponent<Button>().interactable = true;
        starcnt = 5;
    }

    public static bool isRate()
    {
        // getRtype returns 0 when no prompt is due, so n becomes -1 and nothing is shown.
        n = NewCelue.single.getRtype() - 1;
        if (n > -1)
        {
            // Stores the current level under a key for the current language, before the popup is
            // created.
            PlayerPrefs.SetInt(ShareClass.RateLArr[ShareClass.languageNow], ShareClass.guan);
            rateAction();
            willrate = true;
            return true;
        }
        return false;
    }

    void Start()
    {
        // Uses the static n from the isRate call that created this popup.
        contenttext.text = NewCelue.single.getRcontent(n); 
        willrate = false;
    }

    private static void rateAction()
    {
        tanchuang.CreatPrefabsForName("Rate", 0f, true);
    }

    public void ratebtn()
    {
        // Ratings below five never reach the store; they only set "rted" and close.
        if (starcnt != 5)
        {
            PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
            PlayerPrefs.SetInt("rted", 1);
            guanbtn();
            return;
        }
        //跳转应用商店
        ShareClass.rate();
        guanbtn();
    }

    public void Suggestion()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        waitingEmail = true;
        backAction(transform, 0f);
    }

    public void guanbtn()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backAction(transform, 0f);
    }

    /// <summary>
    /// The e-mail step waits until the popup has closed. The overlay is scaled to zero so it is
    /// left out of the screenshot, then restored and hidden when the capture coroutine calls back.
    /// </summary>
    protected override void callback()
    {
        if (waitingEmail)
        {
            ShareClass.zhepanl.transform.localScale = Vector3.zero;
            waitingEmail = false;
            Action le = delegate
            {
                ShareClass.zhepanl.transform.localScale = Vector3.one;
                ShareClass.zhepanlset(false);
            };
            StartCoroutine(SettingP.ScreenCaptureAndSendEmail(le));
        }
        else
            ShareClass.zhepanlset(false);
    }

    void OnEnable()
    {
        // Registers this popup as the current one, so the back key reaches tyback.
        nowPopup = this;
    }

    // 重写该方法，实现返回键响应
    public override void tyback()
    {
        base.tyback();
        guanbtn();
    }
}
