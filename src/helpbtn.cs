/*
 * Toggles a button between highlighted (spr[1], tweened to 1.1 scale) and normal (spr[0], scale 1)
 * looks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class helpbtn : MonoBehaviour {
	public Image bj;
	public Sprite[] spr;

	public void set(){
		bj.sprite = spr [1];
		transform.DOScale (1.1f, 0.1f);
	}

	public void clear(){
		bj.sprite = spr [0];
		transform.localScale = Vector3.one;
	}
}
