/*
 * Result panel. After the base success action it positions itself by levelCflag and grows its
 * height by 100 when the luck wheel is active.
 */
using UnityEngine;
using DG.Tweening;
public class finishpanl : finishparent {
	public RectTransform rect;

 public override void sucaction ()
	{
		base.sucaction ();
		if (levelCflag) {
			rect.anchoredPosition = new Vector2(0,-675);
		}
		else
		{
			rect.anchoredPosition = new Vector2(0,-600);

		}

        bool luckWheelOn = NewCelue.single.LuckWheelActive();

        luckyw.SetActive(luckWheelOn);

        GetComponent<RectTransform>().sizeDelta = new Vector2(915, luckWheelOn ? 1380 : 1280);
	}
	/// <summary>
	/// This override always reports 0.
	/// </summary>
	protected override float Pagefinish ()
	{
		return 0;
	}
}
