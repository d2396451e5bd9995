/*
 * Skip-level offer. init keeps the level's letter and word counts; isopen counts the wrong words of
 * the level ("skiplevelnum4_4", cleared when a level ends) and opens the offer (prefab "Skiplevel")
 * when the count reaches one of NewCelue.skipnum(letters, words) and NewCelue.SkipLevelActive
 * allows it. Taking it pays NewCelue.skipCoin and skips through GameScene.skiplevel; too few coins
 * open the shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class Skiplevel : tanchuang
{
    public Text cointext;
    static int letternum;
    static int wordnum;
    int backtype;

    public static void init(int letter, int word)
    {
        letternum = letter;
        wordnum = word;
    }

    public static void isopen()
    {
        int wrongWords = PlayerPrefs.GetInt("skiplevelnum4_4") + 1;
        PlayerPrefs.SetInt("skiplevelnum4_4", wrongWords);
        if (!NewCelue.single.SkipLevelActive(letternum)) {
            return;
        }
        if (NewCelue.single.skipnum(letternum, wordnum).Contains(wrongWords)) {
            CreatPrefabsForName("Skiplevel", 0, true);
        }
    }

    void Start()
    {
        cointext.text = NewCelue.single.skipCoin().ToString();
    }

    public void skipbtn()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        int cost = NewCelue.single.skipCoin();
        if (scjinbi.single.coin < cost) {
            guan(2);
            return;
        }
        scjinbi.single.addcoin(-cost);
        guan(1);
    }

    public void backbtn()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        guan(0);
    }

    void guan(int n)
    {
        backtype = n;
        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        if (backtype == 2) {
            shangcParent.shangcbtn(false);
        } else if (backtype == 1) {
            GameScene.single.skiplevel();
        }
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
