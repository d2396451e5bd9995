/*
 * Watches for a stuck player. The static cuowunum holds the wrong traces counted by
 * GameScene.panduan, and timenum counts down idle seconds. shake, left to subclasses, runs at 5
 * errors or when the countdown reaches zero. The overlay event pauses the ying sequence and
 * restarts it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HintshakeP : MonoBehaviour
{
	public static int cuowunum=0;

	protected static int timenum=12;

	public Image yim;

	public Text hinttext;

	protected Sequence ying;

	void Update ()
	{
		if (Input.GetMouseButtonUp (0)) {
			timenum = 12;
		}
		if (cuowunum==5) {
			shake ();
		}
	}

	void Awake ()
	{
		ShareClass.zhepanlEvent += new ActiveSet (zhenpset);
	}

	void zhenpset (bool flag)
	{
		if (ying != null) {
			if (flag) {
				ying.Pause ();
			} else {
				ying.Restart (true, -1);
			}
		}
	}

	protected virtual void shake ()
	{
	}

	/// <summary>
	/// Reschedules itself every second before the checks, so it keeps ticking while the overlay is
	/// shown but does not count down then.
	/// </summary>
	protected void timeMove ()
	{
		Invoke("timeMove",1);
		if (ShareClass.zhepanl.activeSelf) {
			return;
		}
		timenum--;
		if (timenum==0) {
			shake ();
		}
	}

	public static void clear ()
	{
		timenum = 12;
		cuowunum = 0;
	}


	void OnDestroy ()
	{
		ShareClass.zhepanlEvent -= new ActiveSet (zhenpset);
	}
}
