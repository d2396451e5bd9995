/*
 * Runs a three-reel daily slot that shows a coin reward as three digits, credits the coins and
 * then closes itself. spin splits the value into digits and starts one zhunandong coroutine per
 * reel. Each reel swaps between a pair of cells, btn[n] and btn[n+3], that slide down together.
 * The popup closes on a 5.5 second timer, and tyback is ignored while the close button is hidden.
 */
using Language;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;
using UnityEngine;
using static PlaySound;

public class SlotDay : tanchuang {

	public RectTransform[] btn;
	public Text[] text;
	public Button spinbtn;
	public GameObject guanbtn;

	
	public void spin()
	{
		Psound.playsound(SoundEnum.SoundClick);
		int spinCoin = NewCelue.single.getSpinCoin ();
		// The reward is split into hundreds, tens and units, so 357 gives reels showing 3, 5 and
		// 7.
		StartCoroutine (zhunandong (0, spinCoin / 100));
		int lastTwoDigits = spinCoin % 100;
		StartCoroutine (zhunandong (1, lastTwoDigits / 10));
		StartCoroutine (zhunandong (2, lastTwoDigits % 10));
		scjinbi.single.addcoin (spinCoin,transform, 4.0f);
		spinbtn.interactable = false;
		// All reels have stopped before this fires: reel 2 takes 25 steps of 0.1s plus 0.15 to
		// 0.35s for the last five, 3.75s in all.
		Invoke ("guanbi", 5.5f);
		dailyjibi.dong();
		guanbtn.SetActive(false);
	}
	private void guanbi()
	{
		backAction ();
	}
	protected override void callback() {
		ShareClass.zhepanlset (false);
		gameObject.SetActive (false);
		dailyjibi.jinbi.Clear ();
		Spesale.open ();
	}
	public void guan() {
		Psound.playsound (SoundEnum.SoundClick);
		guanbi();
	}
	IEnumerator zhunandong(int n,int num)
	{
		int i = 0;
		// Column x is -240, 0 or 240 for reels 0, 1 and 2.
		int x = 240 * (n -1);
		int z = randif (0);
		text [n + 3].text = z.ToString ();
		// Reels take 20, 25 and 30 steps, so they stop left to right.
		int d = 20 + 5 * n;
		float t = 0.1f;
		while (true) {
			btn [n].DOLocalMoveY (-240, t).SetEase(Ease.Linear);
			btn [n + 3].DOLocalMoveY (0, t).SetEase(Ease.Linear);
			yield return new WaitForSeconds (t);
			i++;
			if( i == d)
			{
				break;
			}
			// Snaps both cells back so the loop can repeat, and copies the digit that just
			// scrolled in onto the upper cell.
			btn [n].anchoredPosition = new Vector2 (x, 0);
			btn [n + 3].anchoredPosition = new Vector2 (x, 240);
			text [n].text = z.ToString ();
			// Each of the last five steps is 0.05s slower than the one before it.
			if (i > d - 6) {
				t += 0.05f;
			}
			// Only the last incoming cell gets the target digit, and it stays in view after the
			// final move.
			if (i == d - 1) {
				z = num;
			} else {
				z = randif (z);
			}
			text [n + 3].text = z.ToString ();
		}
	}
	/// <summary>
	/// Draws a random digit from 0 to 9 that differs from n, so neighbouring faces never repeat.
	/// </summary>
	private int randif(int n)
	{
		while (true) {
			int digit = Random.Range (0, 10);
			if (digit != n) {
				return digit;
			}
		}
	}
	void OnEnable(){
		nowPopup = this;
	}
	public override void tyback ()
	{
		if (guanbtn.activeSelf) {
			base.tyback ();
			guan ();
		}
	}
}
