/*
 * Shows a countdown panel whose length is set by tishi through the static time before the prefab
 * is created. Once the countdown ends, OKbtn calls AD.ad.jili and sets videoposion to 2; before
 * that, it just closes the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Language;
using static PlaySound;

public class jilitishi : tanchuang
{
    public Text content;
    static int time;
    public Text btntext;
    public static void tishi(int n)
    {
        time = n;
        CreatPrefabsForName("jilitishi", 0, true);
    }
    void Start()
    {
        StartCoroutine(runtime());
    }
    IEnumerator runtime()
    {
        int m = 0;
        int s = 0;
        string str = null;
        // The button is assumed to be the parent of btntext and stays disabled until the countdown
        // ends.
        Button btn=btntext.transform.parent.GetComponent<Button>();
        btn.interactable=false;
        string contentstr=string.Format(LanguageService.Instance.GetStringByKey("FreeContent3"),chelue.freecoin);
        string contentRunstr=contentstr+" "+LanguageService.Instance.GetStringByKey("jilitishi");
        // Counts down once per second, formatted as mm:ss, so 125 shows "02:05"; the loop ends
        // with time at -1, which is what OKbtn checks.
        while (time >= 0)
        {
            m = time / 60;
            s = time % 60;
            str = string.Format("{0:00}:{1:00}", m, s);
            content.text = string.Format(contentRunstr,str);
            btntext.text = str;
            yield return new WaitForSeconds(1);
            --time;
        }
        btn.interactable=true;
        content.text = contentstr;
        btntext.text=LanguageService.Instance.GetStringByKey("Get It");
    }
    public void backbtn()
    {
        PlaySound.Psound.playsound(SoundEnum.SoundClick);
        backAction(transform, 0);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }
    public void OKbtn()
    {
        if (time< 0)
        {
            PlaySound.Psound.playsound(SoundEnum.SoundClick);
            AD.ad.jili();
            ShareClass.zhepanlset(false);
            ShareClass.videoposion = 2;
        }
        else backbtn();
    }
    void OnEnable()
    {
        nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        backbtn();
    }

}
