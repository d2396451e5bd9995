/*
 * Lucky-wheel popup: Start shows the cost from NewCelue and enables spinning only with enough
 * coins. spin takes the coins, lets NewCelue.LuckSelect pick sector n, grants its prize at once
 * through jiangli while the wheel turns for 3 seconds, and closes the popup 4.6 seconds later. The
 * back key closes it only while the close button shows, that is before a spin.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using cross.analytice;

public class LuckyWheel : tanchuang {
	public Transform wheeltran;
	public Button spinbtn;
	public GameObject guanbtn;
	public Text costText;
	int cost;

	public static void Open(){
		CreatPrefabsForName ("LuckyWheel", 0, true);
	}

	public static void PerLevelSpinReport(){
		AnalyticeManager.FlurryLog (true, "LuckyWheel_PerLevel", "level", (ShareClass.guan + 1).ToString ());
	}

	void Start(){
		cost = NewCelue.single.luckwheelCost;
		costText.text = cost.ToString ();
		spinbtn.interactable = scjinbi.single.coin >= cost;
	}

	public void spin(){
		if (scjinbi.single.coin < cost)
			return;
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		spinbtn.interactable = false;
		guanbtn.SetActive (false);
		scjinbi.single.addcoin (-cost);
		int n = NewCelue.single.LuckSelect ();
		// Sectors are 72 degrees apart; the extra 1800 degrees give five full turns. For n = 2 and
		// an offset of 10: 10 + 144 + 1800 = 1954, stopping at 154 degrees.
		int angle = Random.Range (-25, 25) + 72 * n + 1080 + 360 + 360;
		wheeltran.DORotate (new Vector3 (0, 0, angle), 3f, RotateMode.FastBeyond360).SetEase (Ease.InOutQuad);
		jiangli (n);
		backAction (transform, 4.6f);
	}

	void jiangli(int n){
		switch (n) {
		case 0:
			PlayerPrefs.SetInt (ShareClass.LUCKDEFINE, PlayerPrefs.GetInt (ShareClass.LUCKDEFINE) + 1);
			break;
		case 1:
			scjinbi.single.addcoin (30, wheeltran, 3f);
			break;
		case 2:
			scjinbi.single.addcoin (100, wheeltran, 3f);
			break;
		case 3:
			PlayerPrefs.SetInt (ShareClass.LUCKHINT, PlayerPrefs.GetInt (ShareClass.LUCKHINT) + 1);
			break;
		default:
			PlayerPrefs.SetInt (ShareClass.LUCKLETTERHINT, PlayerPrefs.GetInt (ShareClass.LUCKLETTERHINT) + 1);
			break;
		}
	}

	public void guan(){
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		backAction (transform, 0);
	}

	protected override void callback(){
		gameObject.SetActive (false);
	}

	void OnEnable(){
		nowPopup = this;
	}

	public override void tyback(){
		if (guanbtn.activeSelf) {
			base.tyback ();
			guan ();
		}
	}
}
