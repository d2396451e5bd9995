/*
 * Settings popup that turns each button press into a deferred action. A handler plays the click
 * sound, stores a choice in backtype and starts closing the panel with backAction. The callback
 * override then branches on backtype to open help, the save panel, themes, language, a support
 * email or the privacy page. Opentn is the static entry that spawns a panel by prefab name, and
 * OnEnable records the live panel so a later Opentn can finish its tweens first.
 */
using DG.Tweening;

using cross;
using cross.model;
using cross.utils;

using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using Language;
public class SettingP : tanchuang
{
    protected int type = 0;
    public Sprite[] Contryspr;
    private int backtype = 0;
    /// <summary>
    /// Transform of the most recently enabled settings panel. OnEnable sets it and every instance
    /// shares it, so Opentn can complete its tweens.
    /// </summary>
    private static Transform tran = null;
    /// <summary>
    /// While true, tyback returns at once, so the back key leaves the panel open.
    /// </summary>
    protected bool AskFYdf = false;
    private static System.Action kl;
    public static void Opentn(string str)
    {
        // A touch with two or more fingers is ignored, so a multi-finger tap spawns no panel.
        if (Input.touchCount > 1) return;
        // DOComplete jumps any running tween on the previous panel to its end state before the new
        // prefab is created.
        if (tran != null)
            tran.DOComplete();
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        CreatPrefabsForName(str);
    }
    protected virtual void init()
    {

    }
    public void guan()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        // Zero matches no branch in callback, so closing this way only hides the overlay.
        backtype = 0;
        backAction(transform, 0);
    }
    protected override void callback()
    {
        // Case 5 shrinks the overlay to zero scale so it stays out of the frame captured for the
        // email, and the finish action restores and hides it after the share call. Case 6 opens
        // the privacy page, and every other value just hides the overlay.
        if (backtype == 5)
        { ShareClass.zhepanl.transform.localScale = Vector3.zero; StartCoroutine(ScreenCaptureAndSendEmail(() => { ShareClass.zhepanl.transform.localScale = Vector3.one; ShareClass.zhepanlset(false); })); }
        else if (backtype == 6)
        { Application.OpenURL("https://privacy.example/crossword"); ShareClass.zhepanlset(false); }
        else ShareClass.zhepanlset(false);

        if (backtype == 1)
        {
            helpParent.Helpbtn();
            // Only types 1 and 2 report an event; other values open help without reporting.
            switch (type)
            {
                case 1:FB.report("help_menu_1"); break;
                case 2:FB.report("help_menu_2"); break;
            }
            return;
        }
        if (backtype == 2)
        {
            // a becomes 1 when the device language is Spanish or Portuguese and stays 0 otherwise;
            // it is the only argument FbSavepanl.open receives.
            int a = 0;
            if (Application.systemLanguage == SystemLanguage.Spanish ||
                Application.systemLanguage == SystemLanguage.Portuguese)
            {
                ++a;
            }
            FbSavepanl.open(a);
            return;
        }
        if (backtype == 3)
        {
            ThemesQiehuan.open();
            return;
        }
        if (backtype == 4)
        {
            Changelange.openbtn();
            return;
        }
    }
    public void Themebtn()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backAction(transform, 0);
        backtype = 3;
    }
    public void languebtn()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backAction(transform, 0);
        backtype = 4;
    }
    public void rate()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        ShareClass.rate();
    }
    public void Help()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backtype = 1;
        backAction(transform, 0);
    }
    public void FBbtn()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backtype = 2;
        backAction(transform, 0);
    }
    public void Connect()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backAction(transform, 0);
        backtype = 5;
    }
    public void Privacy()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backAction(transform, 0);
        backtype = 6;
    }
    public static IEnumerator ScreenCaptureAndSendEmail(System.Action finishAction)
    {
        // Waiting for the end of the frame lets the current frame finish rendering before details
        // are gathered and the share call is made.
        yield return new WaitForEndOfFrame();
        int level = cross.model.LevelManager.GetLatestLevel();
        string screen = Screen.width + "X" + Screen.height;
        string systemVerison = SystemInfo.operatingSystem;
        string model = SystemInfo.deviceModel;
        string version = Application.version;
        string emailContent = string.Empty;
        // Ten blank lines come first, leaving room for the user to type above the diagnostic
        // block.
        for (int i = 0; i < 10; ++i)
        {
            emailContent += System.Environment.NewLine;
        }
        // English is used for languageNow 0 and for any value outside 1 to 18.
        string language = "English";
        if (ShareClass.languageNow == 1)
        {
            language = "Germany";
        }
        else if (ShareClass.languageNow == 2)
        {
            language = "Spanish";
        }
        else if (ShareClass.languageNow == 3)
        {
            language = "French";
        }
        else if (ShareClass.languageNow == 4)
        {
            language = "Italy";
        }
        else if (ShareClass.languageNow == 5)
        {
            language = "Portuguese";
        }
        else if (ShareClass.languageNow == 6)
        {
            language = "CS";
        }
        else if (ShareClass.languageNow == 7)
        {
            language = "DA";
        }
        else if (ShareClass.languageNow == 8)
        {
            language = "FI";
        }
        else if (ShareClass.languageNow == 9)
        {
            language = "HU";
        }
        else if (ShareClass.languageNow == 10)
        {
            language = "ID";
        }
        else if (ShareClass.languageNow == 11)
        {
            language = "MS";
        }
        else if (ShareClass.languageNow == 12)
        {
            language = "NL";
        }
        else if (ShareClass.languageNow == 13)
        {
            language = "NO";
        }
        else if (ShareClass.languageNow == 14)
        {
            language = "PL";
        }
        else if (ShareClass.languageNow == 15)
        {
            language = "RU";
        }
        else if (ShareClass.languageNow == 16)
        {
            language = "SV";
        }
        else if (ShareClass.languageNow == 17)
        {
            language = "TR";
        }
        else if (ShareClass.languageNow == 18)
        {
            language = "AZ";
        }
        // The stored level counts from zero, so the body shows level + 1; a stored 4 reads
        // Level:5.
        emailContent += string.Format("Please don't delete the important info below!{0}" +
                                      "UserId:{1}{0}" +
                                      "OS:{2}{0}" +
                                      "Model:{3}{0}" +
                                      "Screen:{4}{0}" +
                                      "Level Language:{5}{0}" +
                                      "Level:{6}{0}" +
                                      "Ver:{7}{0}" +
                                      "Code:{8}{0}" +
                                      "IAP:{9}",
                                      System.Environment.NewLine, ShareClass.GetDeviceId(), systemVerison,
                                      model, screen, language, level + 1, version, AndroidUtils.GetISOCountryCode(), CommonDataManager.GetPurchasedCount());
        AndroidUtils.ShareImageByEmail(string.Empty, new string[]
        { "support@crossword-help.example" }, "Support (Crossword)", emailContent);
        // finishAction may be null; callback passes one that undoes its overlay change.
        if (finishAction != null)
        {
            finishAction();
        }
    }
    private void OnEnable()
    {
        nowPopup = this;
        tran = transform;
        init();
    }
    public override void tyback()
    {
        // Otherwise the base back handling runs, then guan closes the panel with backtype 0.
        if (AskFYdf) return;
        base.tyback();
        guan();
    }
    private static void km()
    {
        // Restores overlay scale and visibility, the same steps as the finish action in callback's
        // case 5.
        ShareClass.zhepanl.transform.localScale = Vector3.one;
        ShareClass.zhepanlset(false);
    }
}
