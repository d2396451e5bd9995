/*
 * Counter of suye's num that animates additions: addsuye raises num at once, then after the delay
 * flies n copies of ye from the source, 0.1 s apart, each adding one to the shown text on landing.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class suyeM : suye {
	public static suyeM single;
	public Transform ye;
	int shownum;

	void Start(){
		single = this;
	}

	public void addsuye(int n, Transform from, float delay){
		shownum = num;
		num += n;
		StartCoroutine (fei (n, from, delay));
	}

	IEnumerator fei(int n, Transform from, float delay){
		yield return new WaitForSeconds (delay);
		for (int i = 0; i < n; i++) {
			Transform t = Instantiate (ye, transform.parent);
			t.position = from.position;
			t.localScale = Vector3.one;
			t.gameObject.SetActive (true);
			t.DOMove (transform.position, 0.5f).OnComplete (() => {
				shownum++;
				suyenum.text = shownum.ToString ();
				Destroy (t.gameObject);
			});
			yield return new WaitForSeconds (0.1f);
		}
	}
}
