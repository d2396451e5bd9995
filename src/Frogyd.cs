/*
 * Frog guide (prefab "Frogyd"): shown once ("4_3frogyd"), closed by the back key or its button.
 */
using UnityEngine;

public class Frogyd : tanchuang
{
    public static void Open()
    {
        CreatPrefabsForName("Frogyd", 0, false);
    }

    void Start()
    {
        PlayerPrefs.SetInt("4_3frogyd", 1);
    }

    public void guanbi()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        ShareClass.zhepanlset(false);
    }

    void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guanbi();
    }
}
