/*
 * Shows a panel that pays chelue.freecoin once: getjilicoin disables the button, adds the coins
 * and closes after 1.5 s. Start shows the extra free-time line only when freetime is positive and
 * the stored count "jilibofangnum" is below freenumb.
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;
using Language;

public class jilijiangli : tanchuang
{
    public Text conten1;
    public Transform coin;
    public Text cointext;
    public Button btn;

    public static void Open()
    {
        CreatPrefabsForName("jianglipanl", 0, true);
    }
    void Start()
    {
        int freeminute = chelue.freetime;
        int adnumber = PlayerPrefs.GetInt("jilibofangnum");

        if (freeminute > 0 && adnumber < chelue.freenumb)
        {
            conten1.gameObject.SetActive(true);
            string time = null;
            // A value of exactly 60 uses the hour text; any other value is shown as minutes.
            if (freeminute == 60)
            {
                time = LanguageService.Instance.GetStringByKey("Freehour");
            }
            else
            {
                time = freeminute.ToString() + LanguageService.Instance.GetStringByKey("Freemins");
            }
            string str = LanguageService.Instance.GetStringByKey("Freelater");
            conten1.text = string.Format(str, time);
        }
        cointext.text = chelue.freecoin.ToString();
    }
    public void getjilicoin()
    {
        btn.interactable = false;
        scjinbi.single.addcoin(chelue.freecoin, coin,0f);
        Invoke("back", 1.5f);
    }
    public void backbtn()
    {
        PlaySound.Psound.playsound(SoundEnum.SoundClick);
        back();
    }
    void back()
    {
        backAction(transform, 0);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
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
