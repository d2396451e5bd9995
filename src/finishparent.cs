/*
 * Level-complete popup. Start clears the EWKEY preference, sucaction picks the title, label and
 * leaf count, and successator plays the reward rows, the success effects, the Next fade-in and a
 * tree-growth animation when suye reports a change. Next and back act only once that button is
 * fully visible. Closing then opens choujiang when both levelCflag and pageFflag are set, or else
 * clears the board and may offer Special.
 */
using cross;
using cross.model;
using cross.utils;

using System.Collections;

using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Language;
using UnityEngine.Analytics;

using Beebyte.Obfuscator;

#pragma warning disable 0108
public class finishparent : tanchuang
{
    /// <summary>
    /// levelCflag shows the leaf row; together with pageFflag it selects the chapter-reward title
    /// and choujiang on close.
    /// </summary>
    public static bool levelCflag = false;
    public static bool pageFflag = false;
    public Image Treeimage;
    public Text BonusText;
    public Text BonusNumtext;
    public Text suyenumText;
    public Transform suyeaddP;
    public Transform BonusaddP;
    public RectTransform levelCpanl;
    public RectTransform BonusP;
    public ParticleSystem successPar;
    public GameObject successlizi;
    public GameObject successlizi1;
    public CanvasGroup nextbtn;
    public Text nextT;
    /// <summary>
    /// Starts true so the first sucaction sets the normal title, and the chapter title sets it
    /// again so the next panel resets to normal.
    /// </summary>
    protected bool pagechange = true;
    int suyadd = 0;
    static int[] Packb = { 10, 12, 19, 29, 44, 42, 49, 45, 42, 47, 45, 41,
        59, 54, 62, 65, 60, 57, 59, 54, 62, 65, 60, 63,
        85, 87, 95, 92, 89, 87, 96, 89, 90, 85, 87, 95, 92, 89, 87, 89, 90, 96, 85, 87, 95, 92, 89, 87, 96, 89,
        121, 133, 155, 142, 130, 132, 170, 144, 143, 156, 162
    
    };
    /// <summary>
    /// Y[0] and Y[1] are the heights of the first and second reward rows; Y[1] is read whenever
    /// levelCflag is set.
    /// </summary>
    public int[] Y;
    public GameObject Againobj;
    public Image titlebj;
    public Sprite[] titlebjSpr;
    public Image title;
    public GameObject luckyw;
    void Start()
    {
        if (PlayerPrefs.HasKey(ShareClass.EWKEY))
        {
            PlayerPrefs.DeleteKey(ShareClass.EWKEY);
        }
        sucaction();
        StartCoroutine(successator());
    }
    public static void Open()
    {
        CreatPrefabsForName("finishpanl", 0);
    }
    public virtual void sucaction()
    {
        // On the provider's last level pageFflag is cleared, so no chapter reward follows it.
        if (ShareClass.guan == LevelManager.GetLevelProvider().GetTotalLevelCount() - 1)
        {
            pageFflag = false;
        }
        initNum();
        Treeimage.sprite = suye.Growsprite();
        ShareClass.zhepanl.GetComponent<Image>().color = new Color(0f,0f,0f,100f/255);

        if (pagechange)
        {
            string tname = string.Format("game-finishtitle0-{0}",ShareClass.languageNow);
            title.sprite = MySprite.GetLanguesprite(tname);
            nextT.text = LanguageService.Instance.GetStringByKey("Next");
			titlebj.sprite=titlebjSpr[0];
            pagechange = false;
        }
        if (levelCflag&&pageFflag)
        {
            string tname =string.Format("game-finishtitle1-{0}",ShareClass.languageNow);
            title.sprite = MySprite.GetLanguesprite(tname);
            nextT.text = LanguageService.Instance.GetStringByKey("Chapter Reward");
			titlebj.sprite=titlebjSpr[1];
            pagechange = true;
        }
    }
    public void luckopen()
    {
        // alpha reaches 1 only when the fade started in successator ends, so taps during the
        // sequence are dropped.
        if (nextbtn.alpha != 1) return;
        successlizi.SetActive(false);
        successlizi1.SetActive(false);
        LuckyWheel.Open();
    }
    public void next()
    {
        if (nextbtn.alpha != 1) return;
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundPlay);
        AD.ad.pauseType = 0;
        // guan never passes the latest unlocked level; once it reaches the total level count,
        // Start2 loads and the panel is not closed.
        if (ShareClass.guan < LevelManager.GetLatestLevel())
        {
            ++ShareClass.guan;
        }
        if (ShareClass.guan >= LevelManager.GetLevelProvider().GetTotalLevelCount()) { PreLoading.instance.loadScene("Start2"); return; }
        successlizi1.SetActive(false);
        successlizi.SetActive(false);
        backAction(transform, 0);
    }
    [Skip]
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        if (levelCflag && pageFflag) { choujiang.Open(); }
        else
        {
            GameScene.single.sucClear();
            if (Daily.dailytype >= 1 && (!ishaveNowPopup()) && (!rate.willrate) && chelue.dayanz() == 0)
                if (LevelManager.GetLatestLevel() > 3)
                    Special.single.isSpecial();
        }
        // Cleared on every close, so each chapter reward must be flagged again.
        pageFflag = false;
    }
    void initNum()
    {
        // Leaves per level index: below 10 gives 1, below 195 gives 2, below 955 gives 3, and any
        // higher index gives 5; guan 200 yields 3.
        int a = ShareClass.guan;
        if (a < 10) { suyadd = 1; }
        else if (a < 35) { suyadd = 2; }
        else if (a < 195) { suyadd = 2; }
        else if (a < 435) { suyadd = 3; }
        else if (a < 955) { suyadd = 3; }
        else { suyadd = 5; }
    }
    public void nextshowad()
    {
        AD.ad.guangao();
    }
    public IEnumerator successator()
    {
        int jnum = 0;
        float mtime = 0.8f;
        // The bonus row takes Y[0] unless the leaf row used it, in which case it moves to Y[1].
        int y = Y[0];
        yield return null;
        if (levelCflag)
        {
            levelCpanl.gameObject.SetActive(true);
            suyenumText.text = "+" + suyadd.ToString();
            levelCpanl.anchoredPosition = new Vector2(0, y);
            y = Y[1];
            jindu.single.add(suyadd);
            suyeM.single.addsuye(suyadd, suyeaddP, mtime);
            // mtime is the delay before Next appears, starting at 0.8 and growing by 0.5 plus 0.1
            // per leaf, so 2 leaves give 1.5.
            mtime += 0.5f + suyadd * 0.1f;
            Againobj.SetActive(false);
        }
        else
        {
            Againobj.SetActive(true);
        }
        if (Epanl.Ewnum > 0)
        {
            BonusP.gameObject.SetActive(true);
            BonusP.anchoredPosition = new Vector2(0, y);
            Language.LanguageService.Instance.GetStringByKey("BonusWords");
            if (Epanl.Ewnum == 1)
            {
                BonusText.text = "1 " + LanguageService.Instance.GetStringByKey("BonusWord");
            }
            else
            {
                string endtext = LanguageService.Instance.GetStringByKey("BonusWords");
                BonusText.text = string.Format("{0} {1}", Epanl.Ewnum, endtext);
            }
            int bonusCoins = Etextps.total;
            BonusNumtext.text = "+" + bonusCoins.ToString();
            scjinbi.single.addcoin(bonusCoins, BonusaddP, mtime);
            ShareClass.AddBonusCnt(bonusCoins);
            jnum = bonusCoins;
            if (jnum > 10)
                jnum = 10;
        }
        float time = mtime;
        mtime = time + jnum * 0.1f + 0.5f;
        yield return new WaitForSeconds(0.3f);
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundWordWin);
        successPar.Play();
        // Waits mtime as it stood before the bonus, after a 0.3-second pause; nextshowad runs 0.2
        // seconds later, when the fade ends.
        yield return new WaitForSeconds(time);
        DOTween.To(() => nextbtn.alpha, x => nextbtn.alpha = x, 1, 0.2f);
        Invoke("nextshowad", 0.2f);
        bool growc = suye.Growchange();
        if (growc)
        {
            successlizi.SetActive(true);
            successlizi1.SetActive(false);
            // The tree fades out over 2 s, swaps its sprite and fades in, then scales to 1.1, 0.9
            // and back to 1 in 0.3 s steps before the particles switch and jindu.single.added
            // runs.
            Treeimage.DOFade(0, 2);
            yield return new WaitForSeconds(2);
            Treeimage.sprite = suye.Growsprite();
            Treeimage.DOFade(1, 0.3f);
            yield return new WaitForSeconds(0.3f);
            Treeimage.transform.DOScaleY(1.1f, 0.3f);
            yield return new WaitForSeconds(0.3f);
            Treeimage.transform.DOScaleY(0.9f, 0.3f);
            yield return new WaitForSeconds(0.3f);
            Treeimage.transform.DOScaleY(1f, 0.3f);
            yield return new WaitForSeconds(0.3f);
            successlizi.SetActive(false);
            successlizi1.SetActive(true);
            jindu.single.added();
        }
        if (levelCflag && pageFflag)
        {
            // Subclasses return extra seconds from Pagefinish; the base waits 0.
            yield return new WaitForSeconds(Pagefinish());
        }
    }
    protected virtual  float Pagefinish()
    {
        return 0;
    }
    void OnEnable()
    {
        nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        // Base back handling always runs, but the level advances only when Next is fully shown.
        if (nextbtn.alpha == 1)
            next();
    }
}
