/*
 * Simple "DailyHp" popup: its close button and the back action both animate it out, after which
 * callback hides the shared overlay.
 */
using UnityEngine;

public class dailyHp : tanchuang
{
	public void guanbtn()
	{
		PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
		backAction(base.transform);
	}

	protected override void callback()
	{
		ShareClass.zhepanlset(ison: false);
	}

	private void OnEnable()
	{
		nowPopup = this;
	}

	public override void tyback()
	{
		base.tyback();
		guanbtn();
	}

	public new static void Open()
	{
		CreatPrefabsForName("DailyHp");
	}
}
