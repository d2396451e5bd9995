/*
 * Shows a quit confirmation: Yes exits the application and NO closes the panel. tran remembers the
 * last enabled panel so that open can finish its running tweens before creating a new one.
 */
using UnityEngine;
using static PlaySound;
using DG.Tweening;

public class quitPanl : tanchuang
{
    static Transform tran;
    public static void open()
    {
        if(tran!=null)
          tran.DOComplete();   
        CreatPrefabsForName("quit", 0, true);
    }
    public void Yes()
    {
        PlaySound.Psound.playsound(SoundEnum.SoundClick);
        Application.Quit();
    }
    public void NO()
    {
        PlaySound.Psound.playsound(SoundEnum.SoundClick);
        backAction(transform, 0);
    }
    protected override void callback()
    {
		gameObject.SetActive(false);
        ShareClass.zhepanlset(false);
    }
    void OnEnable()
    {
        nowPopup = this;
        tran = transform;
    }
    public override void tyback()
    {
        base.tyback();
        NO();
    }
}
