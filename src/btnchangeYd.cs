/*
 * Runs a guide popup that lifts every object tagged Gamebutton into the panl container and darkens
 * the shared overlay. It remembers each button's parent by index in btnarr and Parentarr. guanbi
 * puts each button back under its recorded parent, re-enables the panl CanvasGroup, hides the
 * overlay and restores its colour, and tyback closes the same way.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class btnchangeYd : tanchuang {
    public Transform panl;//头部隐藏的地方
    private CanvasGroup grop;
    private List<Transform> Parentarr = new List<Transform>();
    private List<Transform> btnarr = new List<Transform>();
    /// <summary>
    /// Always reports false.
    /// </summary>
    public static bool IsYd() {
        return false;
    }
    private void Start() {
        grop = panl.GetComponent<CanvasGroup>();
        PlayerPrefs.SetInt("gamebtnchangein4_8", 1);
        GameObject[] arrobj = GameObject.FindGameObjectsWithTag("Gamebutton");
        Transform bobj;
        foreach (var item in arrobj) {
            bobj = item.transform;
            btnarr.Add(bobj);
            Parentarr.Add(bobj.parent);
            bobj.SetParent(panl);
        }

        ShareClass.zhepanl.GetComponent<Image>().color = new Color(0, 0, 0, 0.6f);
    }
    public void guanbi() {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        int leng = Parentarr.Count;
        grop.interactable = true;
        for (int i = 0; i < leng; i++) {
            btnarr[i].SetParent(Parentarr[i]);
        }
        ShareClass.zhepanlset(false);
        ShareClass.zhepanl.GetComponent<Image>().color = new Color(0, 0, 0, 0.4117647f);
    }
    private void OnEnable() {
        nowPopup = this;
    }
    public override void tyback() {
        base.tyback();
        guanbi();
    }
}
