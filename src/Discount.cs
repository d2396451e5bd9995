/*
 * Shows the discount popup when lucktime.begin() answers true; backevent fires either way, at once
 * when it doesn't open, or after the popup closes and hides the dark panel.
 */
using UnityEngine;

public class Discount : tanchuang {
	public static event DelSendMsg backevent;

	public static void Isopen(){
		if (lucktime.begin ()) {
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
