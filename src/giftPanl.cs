/*
 * Shows a one-time coin gift. giftday decides whether to open the panel, and Start sets the text
 * and a looping pulse on the gift button. giftbtn pays the coins, shows the amount and closes
 * after 1.5 seconds. The static startcoin, set by giftday, chooses both the text and the first-run
 * coin amount.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class giftPanl : tanchuang {
    public Button giftiamge;
    public Text gifttext;
    public Text content;
    private DG.Tweening.Sequence ying;
    private Vector3 vec = new Vector3(1.1f, 1.1f, 1);
    private Vector3 vec1 = new Vector3(1, 1, 1);
    private static bool startcoin = false;
    void Start() {
        string conten;
        if (startcoin) {
            conten = Language.LanguageService.Instance.GetStringByKey("Giftcontent1", string.Empty);
        } else {
            conten = Language.LanguageService.Instance.GetStringByKey("Giftcontent", string.Empty);
        }
        content.text = conten;
        ShareClass.zhepanlset(true);
        gameObject.SetActive(true);
        appearAction(transform, 0);
        ying = DG.Tweening.DOTween.Sequence();
        // Pulses the button between scale 1.1 and 1 every half second, looping without end until
        // Kill.
        ying.Append(giftiamge.transform.DOScale(vec, 0.5f));
        ying.Append(giftiamge.transform.DOScale(vec1, 0.5f));
        ying.SetLoops(-1);
    }
    public static bool giftday() {
        startcoin = false;
        // code 2 means no stored date, so today's date is stored and startcoin is set. code 1
        // needs a stored date not after today, more than one user day and a latest level above 1.
        int code = 0;
        if (PlayerPrefs.HasKey("giftday")) {
            string pretime = PlayerPrefs.GetString("giftday");
            System.DateTime time = System.Convert.ToDateTime(pretime);
            int day = cross.model.CommonDataManager.GetUserDays();
            int levmax = cross.model.LevelManager.GetLatestLevel();
            if (time.Date <= System.DateTime.Now.Date && day > 1 && levmax > 1) {
                code = 1;
            }
        } else {
            PlayerPrefs.SetString("giftday", System.DateTime.Now.ToShortDateString());
            code = 2;
            startcoin = true;
        }
        // The panel opens only while the word.firstopen key is missing, and opening sets that key,
        // so it shows at most once until the key is removed.
        bool show = code > 0 && PlayerPrefs.HasKey("word.firstopen") == false;
        if (show) {
            if (code == 1)
                Daily.dailytype = 0;
            CreatPrefabsForName("GiftPanl", 0, true);
            PlayerPrefs.SetString("word.firstopen", "done");
        }
        return show;
    }
    public void giftbtn() {
        ying.Kill();
        giftiamge.interactable = false;
        // Pays 200 coins by default and NewCelue's initial coins on the first-run gift. When
        // NewCelue.IndiaTest is set, 500 overrides both.
        int jian = 200;//送的金币
        if (startcoin) {
            jian = NewCelue.single.GetInitCoins();
        }
        int in_india = PlayerPrefs.GetInt("indiatest4_7");
        if (NewCelue.IndiaTest) {
            jian = 500;
        }
        scjinbi.single.addcoin(jian, giftiamge.transform, 0, false, false);
        string strjin = Language.LanguageService.Instance.GetStringByKey("giftcoin", string.Empty);
        this.gifttext.text = string.Format(strjin, jian);
        this.gifttext.gameObject.SetActive(true);
        Invoke("guan", 1.5f);
    }
    private void guan() {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        ying.Kill();
        backAction(transform, 0);
    }
    protected override void callback() {
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
    }
    private void OnEnable() {
        nowPopup = this;
    }
    public override void tyback() {
        base.tyback();
        guan();
    }
}
