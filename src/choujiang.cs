/*
 * Runs a three-digit slot spin that reveals and awards the coin amount n. spin starts the reels
 * directly on the first round and calls AD.ad.jili on later rounds, and adafter continues from
 * there. choujtype counts rounds, and AfterSpan either closes the panel or offers one more round.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using static PlaySound;
using UnityEngine.UI;
using Language;

public class choujiang : tanchuang
{
    public RectTransform[] btn;
    public Text[] text;
    public GameObject spinobj;
    public GameObject guanbtn;
    public int n;
    int choujtype;
    public Text spinText;
    public Image shipim;
    public Sprite spspr;
    public Text shipText;
    public static choujiang cj;
    void Start()
    {
        cj = this;
        spinText.text = LanguageService.Instance.GetStringByKey("Spin");
        // Random.Range with ints excludes 101, so x is 0..100 and n falls between 25 and 35.
        if(NewCelue.IndiaTest)
        {
            int x=Random.Range(0,101);
            n = 25+x/10;
        }
        else
        n = NewCelue.single.GetPackageReward();
    }
    public static void Open()
    {
        CreatPrefabsForName("Choujiang", 0, true);
    }
    public void spin()
    {
        PlaySound.Psound.playsound(SoundEnum.SoundClick);
        if (choujtype > 0)
        {
            AD.ad.jili();
            ShareClass.videoposion = 0;
        }
        else
        {
            spinzhuan();
        }
    }
    public void adafter()
    {
        spinobj.SetActive(false);
        guanbtn.SetActive(false);
        // Below pack 4 the reward is added again without spinning, and choujtype 2 makes AfterSpan
        // close.
        if (ShareClass.Pack < 4)
        {
            scjinbi.single.addcoin(n, transform, 0);
            Invoke("AfterSpan", 1.5f);
            choujtype = 2;
        }
        else
        {
            spinzhuan();
        }
    }

    void spinzhuan()
    {
        // Splits n into its digits; for example, 135 gives 1, 3 and 5 for reels 0, 1 and 2.
        StartCoroutine(zhunandong(0, n / 100));
        int lastTwoDigits = n % 100;
        StartCoroutine(zhunandong(1, lastTwoDigits / 10));
        StartCoroutine(zhunandong(2, lastTwoDigits % 10));
        scjinbi.single.addcoin(n, transform, 4);
        spinobj.SetActive(false);
        Invoke("AfterSpan", 5.5f);
        dailyjibi.dong();
        guanbtn.SetActive(false);
        // After the first spin this is 1; after a second spin or adafter it is at least 2, so
        // AfterSpan closes.
        choujtype++;
    }

    void AfterSpan()
    {
        if (choujtype > 1 || !AD.ad.Hascash(true))
        {
            guan();
        }
        else
        {
            shipim.gameObject.SetActive(true);
            spinobj.SetActive(true);
            guanbtn.SetActive(true);
            spinText.text = LanguageService.Instance.GetStringByKey("Watch a video");
            if (ShareClass.Pack<4)
            {
                shipim.sprite = spspr;
                shipText.text = LanguageService.Instance.GetStringByKey("x2 Bonus");
            }
            else
            {
            // Rerolls n to 25..35 for the extra spin.
            shipText.text = LanguageService.Instance.GetStringByKey("+1 Spin");            
            int x=Random.Range(0,101);
            n = 25+x/10;
        }
        }
    }
    IEnumerator zhunandong(int n, int num)
    {
        int step = 0;
        // Reel columns sit at x -240, 0 and 240; stepCount is 20, 25 or 30, so the reels stop one
        // after another.
        int x = 240 * (n - 1);
        int z = randif(0);
        text[n + 3].text = z.ToString();
        int stepCount = 20 + 5 * n;
        float stepTime = 0.1f;
        while (true)
        {
            // Each step slides the front tile down 240 while the back tile moves into view, then
            // resets both and rolls new digits.
            btn[n].DOLocalMoveY(-240, stepTime).SetEase(Ease.Linear);
            btn[n + 3].DOLocalMoveY(0, stepTime).SetEase(Ease.Linear);
            yield return new WaitForSeconds(stepTime);

            step++;
            if (step == stepCount)
            {
                break;
            }
            else
            {
                btn[n].anchoredPosition = new Vector2(x, 0);
                btn[n + 3].anchoredPosition = new Vector2(x, 240);
                text[n].text = z.ToString();
                // The last five steps slow down by 0.05 s each.
                if (step > stepCount - 6) stepTime += 0.05f;
                // The target digit is loaded one step early so that the final slide lands on it.
                if (step == stepCount - 1)
                {
                    z = num;
                }
                else z = randif(z);
                text[n + 3].text = z.ToString();
            }
        }
    }
    /// <summary>
    /// Returns a random digit 0..9 that differs from n, so consecutive tiles never repeat.
    /// </summary>
    int randif(int n)
    {
        while (true)
        {
            int digit = Random.Range(0, 10);
            if (digit != n) return digit;
        }
    }

    void OnEnable()
    {
        nowPopup = this;
    }
    public void guan()
    {
        cj = null;
        backAction(transform, 0);
    }
    protected override void callback()
    {
        dailyjibi.jinbi.Clear();
        ShareClass.zhepanlset(false);
        GameScene.single.sucClear();
    }
    public void guanb()
    {
        PlaySound.Psound.playsound(SoundEnum.SoundClick);
        guan();
    }
    public override void tyback()
    {
        // The back key works only while the close button is showing.
        if (guanbtn.activeSelf)
        {
            base.tyback();
            guanb();
        }
    }
}
