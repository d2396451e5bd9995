/*
 * Shows a scrollbar only while it moves. Start hides it, and after 0.4 s the watcher destroys it
 * if its size is 1. The watcher then checks every 0.3 s and fades it out when the value changed by
 * less than 0.01 since the last check; onValueChange stops that fade and shows it again.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class myScrollbar : MonoBehaviour
{
	private Scrollbar scrbar;

	private CanvasGroup Grop;

	private float old;

	private float now;

	private Tween t;

	private void Start()
	{
		scrbar = base.transform.GetComponent<Scrollbar>();
		Grop = base.transform.GetComponent<CanvasGroup>();
		Grop.alpha = 0f;
		StartCoroutine(jianshi());
	}

	public void onValueChange()
	{
		t.Kill();
		Grop.alpha = 1f;
		now = scrbar.value;
	}

	private IEnumerator jianshi()
	{
		yield return new WaitForSeconds(0.4f);
		if (scrbar.size == 1f)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		while (true)
		{
			yield return new WaitForSeconds(0.3f);
			if (Mathf.Abs(now - old) < 0.01f)
			{
				// While idle this starts a fresh fade on every check; the newest tween is the one
				// onValueChange kills.
				t = DOTween.To(() => Grop.alpha, delegate(float x)
				{
					Grop.alpha = x;
				}, 0f, 0.3f);
			}
			else
			{
				old = now;
			}
		}
	}
}
