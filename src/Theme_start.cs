/*
 * Drives the start screen. Awake registers this scene's zhepanl in ShareClass, sets guan to -1 and
 * loads the "theme_shou" sprites. Start subscribes to the language, Discount and zhepanl events
 * and starts loading "Game2" in the background with activation held back. play releases that held
 * load. languageChange reloads the localized sprites and then the progress readout taken from
 * suye. OnDestroy removes the same three handlers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Theme_start : MonoBehaviour
{
    public GameObject zhepanl;
    public Image su;
    public GameObject sumax;
    public Text sujdText;

    public Image treeimg;
    public Button playbtn;
    public GameObject lizi;
    AsyncOperation async;
    bool giftshux;
    void Awake()
    {
        ShareClass.zhepanl = zhepanl;
        // guan is set to -1 on this screen; the level list sets it to a real level later.
        ShareClass.guan = -1;
        ShareClass.scen = "Statr2";
        MySprite.initScenSprite("theme_shou"); 
    }

    void Start()
    {
        ShareClass.changeEvent += languageChange;
        Discount.backevent += Discount_backevent;
        ShareClass.zhepanlEvent += zhenpset;
        languageChange();
        Discount.Isopen();
        giftshux = true;
        StartCoroutine(Preload());
    }

    IEnumerator Preload()
    {
        async = SceneManager.LoadSceneAsync("Game2");
        // With activation off, Unity loads the scene only up to its ready point and does not
        // switch to it until play sets the flag to true.
        async.allowSceneActivation = false;
        // A held async load does not count as done until it is activated; it stops at 0.9, so the
        // two ScenePreAdd calls below run once Game2 is ready.
        while (async.progress < 0.9f) yield return null;
        PreLoading.instance.ScenePreAdd("Setting");
        PreLoading.instance.ScenePreAdd("quit");
    }

    void zhenpset(bool flag)
    {
        // lizi is hidden while zhepanl is shown (flag true) and shown again when it closes.
        lizi.SetActive(!flag);
    }


   

    void Discount_backevent()
    {
        gengxpanl.gxts();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus is false when the app resumes, so the Discount check runs again on every
        // return to the app.
        if (!pauseStatus)
        {
            Discount.Isopen();
        }
    }

    void SunumRefresh()
    {
        int zz = suye.lznum;
        int nowg = suye.lnum;
        // When GetGrownum equals 19, the text shows "MAX" with sumax. Otherwise it shows lnum over
        // lznum: lnum 3 and lznum 10 give "3/10".
        if (suye.GetGrownum == 19)
        {
            sujdText.text = "MAX";
            sumax.SetActive(true);
        }
        else
        {
            sujdText.text = string.Format("{0}/{1}", nowg, zz);
            sumax.SetActive(false);
        }
        su.sprite = suye.Growsprite();
    }






    void Update()
    {
        // Escape first closes the current popup through tyback. quitPanl opens only when no popup
        // is open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
                return;
            }
            quitPanl.open();
        }
    }

    public void play()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundPlay);
        // Runs before the held Game2 scene is activated.
        ReadChapter.read();
        PreLoading.instance.SceneClear();
        // Switches to Game2, which has been loading since Start.
        async.allowSceneActivation = true;
    }

    public void daily()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        PreLoading.instance.loadScene("DailySence");
    }

    public void languageChange()
    {
        // Sprite names carry the current language, so each language change swaps in that
        // language's art.
        string sprname = string.Format("shouye-huabu-{0}", ShareClass.languageNow);
        treeimg.sprite = MySprite.GetScenSprite(sprname);
        sprname = string.Format("shouye-play{0}-0", ShareClass.languageNow);
        SpriteState btnsp = new SpriteState();
        btnsp.highlightedSprite = MySprite.GetScenSprite(sprname);
        sprname = string.Format("shouye-play{0}-1", ShareClass.languageNow);
        btnsp.pressedSprite = MySprite.GetScenSprite(sprname);
        btnsp.disabledSprite = MySprite.GetScenSprite(sprname);
        playbtn.spriteState = btnsp;
        // Runs on every language change, so the progress text and the suye sprite are refreshed
        // with it.
        SunumRefresh();
    }

    private void OnDestroy()
    {
        // These events are static and outlive the scene, so without removal they would keep
        // calling into this destroyed object.
        ShareClass.changeEvent -= languageChange;
        ShareClass.zhepanlEvent -= zhenpset;
        Discount.backevent -= Discount_backevent;
    }

    public void setbtn()
    {
        SettingP.Opentn("Setting");
    }

}
