/*
 * Language picker popup. It highlights the saved language on open and lets the player move that
 * highlight. The choice is written to PlayerPrefs and ShareClass.languageNow only when the popup
 * is closed.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;
public class Changelange : tanchuang {
    public GameObject[] kuang;
    public Image[] langIm;
    public Sprite[] btnspr;
    public RectTransform Grid;
    public ScrollRect scrRect;
    private int type=0;
    // Use this for initialization
    void Start () {
        type = ShareClass.languageNow;
        // kuang and langIm are indexed by language number, so both need an entry for every value
        // languageNow can take.
        kuang [type].SetActive (true);
        langIm [type].sprite = btnspr [1];
        // For indices above 2 the grid starts scrolled 480 units up.
        if (type > 2)
        {
            Grid.anchoredPosition = new Vector2(0, 480);
        }
        // Scrolling stays off for 0.3 s, the length of the appear animation that
        // CreatPrefabsForName plays.
        Invoke("scrrectactive",0.3f);
    }
    public static void openbtn()
    {
        tanchuang.CreatPrefabsForName("changelangue");
    }
    public void scrrectactive() {
        scrRect.enabled = true;
    }
    public void slect(int _type) {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        if (type != _type) {
            kuang [type].SetActive (false);
            langIm [type].sprite = btnspr [0];
            kuang [_type].SetActive (true);
            langIm [_type].sprite = btnspr [1];
            type = _type;
        }
    }
    public void guan(){
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        if (type != ShareClass.languageNow) {
            PlayerPrefs.SetInt ("language", type);
            ShareClass.languageNow = type;
        }
        backAction(transform);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset (false);
    }
    private void OnEnable(){
        tanchuang.nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
