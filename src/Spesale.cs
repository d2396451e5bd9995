/*
 * Shows a timed special offer, with prices, coin count and bonus taken from chelue and title
 * sprites chosen by language. open builds the popup from its prefab. OnEnable starts a one-second
 * countdown that shrinks and hides the popup when shangcParent.timeSecond runs out. buy starts an
 * in-app purchase and closes, and callback runs when the popup is hidden.
 */
using Language;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;
using UnityEngine;
using static PlaySound;

public class Spesale : tanchuang {

	public Text timeText;
	public Text nowM, oldM,coin;
	public Image adobj,title;
	public Text youhui;
	public bool oldf = false;
	public static bool speflag = false;
	public Text tishi;
	public GameObject lizi;
	
	void Start()
	{
		nowM.text = "$ "+chelue.nowM.ToString();
		oldM.text = "$ "+chelue.oldM.ToString();
		coin.text = chelue.speCoinNum.ToString();
		youhui.text = "+" + chelue.Extr;
		init ();
	}
	void init()
	{
		string str = null;
		// oldf chooses between the two localized title sprites.
		if (oldf) {
			str = string.Format ( "tejiatitle-{0}",ShareClass.languageNow);
			title.sprite = MySprite.GetLanguesprite (str);
		} else {
			str = string.Format ("special-title-{0}", ShareClass.languageNow);
			title.sprite = MySprite.GetLanguesprite (str);
		}
		str = string.Format ("ADS-{0}-1",ShareClass.languageNow);
		adobj.sprite = MySprite.GetLanguesprite (str);
	}
	public void buy()
	{
		speflag = true;
		Psound.playsound (SoundEnum.SoundClick);
		// Product IDs are passed zero-based, so buyid 1 buys product 0.
		UnityInAppsIntegration.THIS.BuyProductID (chelue.buyid - 1);
		backAction ();
		lizi.SetActive (false);
        PlayerPrefs.SetInt("wtobuy", 1);
    }
    protected override void callback() {
		gameObject.SetActive (false);
		ShareClass.zhepanlset (false);
		lizi.SetActive (true);
	}
	public void guan(){
		Psound.playsound (SoundEnum.SoundClick);
		backAction ();
		lizi.SetActive (false);
    }
    public static void open(bool flag =false)
	{
		// Multi-touch input is ignored.
		if (Input.touchCount > 1) {
			return;
		}
		// A flag of true marks an opening from a tap and plays the click. Otherwise the offer only
		// opens while at least one second is left on the timer.
		if (flag) {
			Psound.playsound (SoundEnum.SoundClick);
		} else
        {
			if (shangcParent.timeSecond() < 1)
				return;
		}
		CreatPrefabsForName ("Spesale");
	}
	void OnEnable(){
		nowPopup = this;
		StartCoroutine (timerun ());
		// A nonzero hsales hides the ad image and picks message special1, a TodayspecialId of 18
		// picks special2, and all other cases use special0.
		if (PlayerPrefs.GetInt ("hsales") != 0) {
			adobj.gameObject.SetActive (false);
			tishi.text = LanguageService.Instance.GetStringByKey("special1", string.Empty);
		} else if (PlayerPrefs.GetInt ("TodayspecialId") == 18) {
			tishi.text = LanguageService.Instance.GetStringByKey("special2", string.Empty);
		} else {
			tishi.text = LanguageService.Instance.GetStringByKey("special0", string.Empty);
		}
	}
	IEnumerator timerun()
	{
		int time = shangcParent.timeSecond ();
		while (time > 0) {
			int m = time / 60;
			int s = time % 60;
			// A count of 125 shows as "02:05".
			timeText.text = string.Format("{0:00}:{1:00}",m,s);
			time--;
			yield return new WaitForSeconds (1);
		}
		transform.DOScale (0.0f, 0.3f).OnComplete(() => {
			gameObject.SetActive(false);
			ShareClass.zhepanlset(false);
		});
	}
	public override void tyback(){
		base.tyback ();
		guan ();
	}
}
