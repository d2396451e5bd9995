using System;
using UnityEngine;

public class Discount : tanchuang {
	public static event DelSendMsg backevent;

	public static void Isopen(){
		if (PlayerPrefs.GetInt (ShareClass.DISCOUNTTYPE4_6) == 1 && !PlayerPrefs.HasKey (ShareClass.DISCOUNTHINTTIME)
			&& DateTime.Now < NewCelue.single.DiscountStoptime ()) {
			PlayerPrefs.SetString (ShareClass.DISCOUNTHINTTIME, DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
			CreatPrefabsForName ("Discount", 0, true);
		} else if (backevent != null) {
			backevent ();
		}
	}

	public void guan(){
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		backAction (transform, 0);
	}

	protected override void callback(){
		ShareClass.zhepanlset (false);
		if (backevent != null) {
			backevent ();
		}
	}

	void OnEnable(){
		nowPopup = this;
	}

	public override void tyback(){
		base.tyback ();
		guan ();
	}
}
