/*
 * Each coin adds itself to the static jinbi list on Awake and starts hidden at scale zero. dong
 * makes every coin grow, fall 600 units and shrink, with starts staggered 0.15 s apart by list
 * index, so the third coin waits 0.3 s.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class dailyjibi : MonoBehaviour {
	public static List<dailyjibi> jinbi = new List<dailyjibi>();
	Vector3 pos;

	void Awake(){
		jinbi.Add (this);
		pos = transform.localPosition;
		transform.localScale = Vector3.zero;
	}

	public static void dong(){
		for (int i = 0; i < jinbi.Count; i++) {
			jinbi [i].diao (i * 0.15f);
		}
	}

	void diao(float delay){
		transform.localPosition = pos;
		Sequence sq = DOTween.Sequence ();
		sq.Append (transform.DOScale (1, 0.2f));
		sq.Append (transform.DOLocalMoveY (pos.y - 600, 1f));
		sq.Append (transform.DOScale (0, 0.2f));
		sq.OnComplete (() => {
			transform.localPosition = pos;
		});
		sq.SetDelay (delay);
	}
}
