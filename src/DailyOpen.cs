/*
 * Popup that offers the daily challenge. The close button plays a click and runs backAction, and
 * the go button loads the "DailySence" scene. The close callback turns the shade off. OnEnable
 * registers the popup as nowPopup, and tyback routes the back action through the same close path.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DailyOpen : tanchuang {
    public void guanbtn() {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backAction(transform);
    }
    public void Gobtn()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        PreLoading.instance.loadScene("DailySence");
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }
    void OnEnable() {
        nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        guanbtn();
    }
    public static void Open() {
        CreatPrefabsForName("dailyOpen",0f, true);
    }
}
