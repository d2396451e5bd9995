/*
 * Runs the timed special-sale badge: a MonoBehaviour that counts the remaining sale seconds down
 * on screen, pulses its image with a looping DOTween scale, and hides itself when time runs out.
 * Start registers the singleton, reads the remaining time and subscribes to the shared overlay
 * event that pauses the pulse. On resume from background the countdown is rebuilt from the stored
 * clock, and the "Spesale" popup stays registered for preloading while the sale runs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using DG.Tweening;

public class Special:MonoBehaviour {
	public static Special single;
	public int time;
	public Text timeText;
	public Transform Imagetran;
	public GameObject lizi;
	bool timerunflag;
	Sequence sqe;
	Vector3 vec = new Vector3 (1.05f, 1.05f, 1f);
	Vector3 vec1 = new Vector3 (0.95f, 0.95f, 1f);

	// Use this for initialization
	void Start () {
		single = this;
		isSpecial ();
		// Unsubscribed in OnDestroy; the immediate call syncs with the overlay's current state.
		ShareClass.zhepanlEvent += zhenpset;
		zhenpset (ShareClass.zhepanl.activeSelf);
		Imagetran.localScale = vec1;
		sqe = DOTween.Sequence ();
		sqe.Append (Imagetran.DOScale (vec, 0.5f));
		sqe.Append (Imagetran.DOScale (vec1, 0.5f));
		// -1 loops forever, so one pulse lasts 1 second: 0.95 up to 1.05 and back.
		sqe.SetLoops (-1);
		sqe.OnPause (() => {
			Imagetran.localScale = vec1;
		});

	}

	/// <summary>
	/// While the overlay is up, the particles are hidden and the pulse is paused at its small
	/// scale; otherwise the pulse restarts from the beginning.
	/// </summary>
	void zhenpset(bool flag){
		lizi.SetActive (!flag);
		if (flag) {
			sqe.Pause ();
		} else {
			sqe.Restart (true, -1);
		}
	}

	public void isSpecial(){
		// Only the first call stores the sale start time; later calls keep it.
		if (!PlayerPrefs.HasKey ("spetime")) {
			string str = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//时间作为字符串
			PlayerPrefs.SetString ("spetime", str);
            PreLoading.instance.GlobalandTimeAdd("Spesale");
        }
		time = shangcParent.timeSecond ();
		if (time == 0) {
			gameObject.SetActive (false);
		}else if(!timerunflag) {
			gameObject.SetActive (true);
			StartCoroutine (timerun ());
            PreLoading.instance.GlobalandTimeAdd("Spesale");
        }
		ShareClass.adevent();
	}

	void OnApplicationPause(bool isPause){
		//门户切回来时调用
		if (!isPause) {
			// The coroutine only counts frames while running, so after a pause it is restarted
			// with time re-read from the clock.
			StopAllCoroutines ();
			timerunflag = false;
			isSpecial ();
		}
	}

	IEnumerator timerun () {
		timerunflag = true;
		while (time > 0) {
			// Example: time 125 shows "02:05".
			int m = time / 60;
			int s = time % 60;
			timeText.text = string.Format ("{0:00}:{1:00}", m, s);
			time--;
			yield return new WaitForSeconds (1f);
		}
		sqe.Pause();
		gameObject.SetActive (false);
		timerunflag = false;
		ShareClass.adevent ();
        PreLoading.instance.GlobalandTimeRemove("Spesale");
    }

	void OnDestroy(){
		ShareClass.zhepanlEvent -= zhenpset;
		sqe.Kill ();
	}

	public void btn(){
		Spesale.open(true);
	}
}
