/*
 * Pause popup for the daily mode. It shows and toggles the sound setting stored under "Sound", and
 * offers quit, rate and help. When closed through helpbtn, the close callback opens the dailyHp
 * help popup once backAction finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyPause : tanchuang
{
    public Image soundIm;
    public Sprite[] soundspr;
    int type;
    private int backtype;
    void Start()
    {
        // The stored value is used directly as an index into soundspr, so it is expected to be 0
        // or 1.
        type= PlayerPrefs.GetInt("Sound");
        soundIm.sprite = soundspr[type];
    }
    public static void openbtn() {
        CreatPrefabsForName("DailyPause",0f,true);
    }
    public void quit()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        PreLoading.instance.loadScene("DailySence");
    }
    public void rate()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        ShareClass.rate();
    }
    public void sound()
    {
        // Flips between 0 and 1, updates the icon and saves the new value right away.
        if (type == 1)
        {
            type = 0;
        }
        else { type = 1; }
        soundIm.sprite = soundspr[type];
        PlayerPrefs.SetInt("Sound",type);
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
    }
    public void helpbtn() {
        // Records that help was asked for, so callback knows to open the help popup after this one
        // closes.
        backtype = 1;
        guan();
    }
    public void guan()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backAction(transform);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        // backtype stays 0 for an ordinary close, so only helpbtn leads on to dailyHp.
        if (backtype == 1)
        {
            dailyHp.Open();
        }
    }
    void OnEnable()
    {
        nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
