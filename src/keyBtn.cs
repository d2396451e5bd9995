/*
 * Letter key. Its state index chooses the key sprite, and the buy sprite too for buy keys. States
 * other than 0 pulse the yinimage highlight. Every state change refreshes the shared line and the
 * game's text display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

using UnityEngine.UI;
public class keyBtn : KeyParent {
	public Sprite[] sp;
	public Sprite[] buysp;
	public Image keyimage;
	public Text text;

	/// <summary>
	/// The line is static and shared by every key, so it must be assigned before any gaibianzt or
	/// clear call.
	/// </summary>
	public static lines line;

	private Image buyim;

	Color c0 = new Color(100f/255,100/255f,100/255f);
	Color c1 = new Color(7/255f,58/255f,101/255f);



	void Awake(){
		// The Image is taken from the parent of NumInGameT.
		buyim = NumInGameT.transform.parent.GetComponent<Image> ();
	}

	public override string tvalue {
		get {
			return text.text;
		}
		set {text.text=value;}
	}


	public override void keySetForbuy (bool flag)
	{
		if (flag) {
			// When flag is true the key and its text turn grey and dark blue. When it is false
			// both return to white.
			keyimage.color = c0;
			text.color = c1;
		}
		else{
			keyimage.color = Color.white;
			text.color = Color.white;

		}
	}
	

	public override void gaibianzt (int type)
	{
		keyimage.sprite = sp[type];
		if (buykey) {
			buyim.sprite = buysp[type];
		}
		if (type == 0) {
			yinimage.gameObject.SetActive (false);
			// Stopping by name works because the coroutine is also started by name.
			StopCoroutine ("yinactor");
			yinimage.DOKill (false);
		}else{

			yinimage.gameObject.SetActive (true);
			// The highlight starts transparent so yinactor fades it in from zero.
			yinimage.color = new Color (1, 1, 1, 0);

			StartCoroutine ("yinactor");
		}
		line.change ();
		GameScene.single.xText.gengxingtext ();
	}

	IEnumerator yinactor(){

		// The highlight fades in over 0.4 s and then back out over 0.4 s.
		yinimage.DOFade (1, 0.4f);
		yield return new WaitForSeconds(0.4f);

		yinimage.DOFade (0, 0.4f);
	}

	public override void clear ()
	{
		// Each reset refreshes the line and text once per key, and the list is emptied only
		// afterwards.
		foreach (keyBtn key in keys) {
			key.gaibianzt(0);
		}
		keys.Clear ();
		line.clear ();
	}

}
