/*
 * Draws a line from a start point to the hand shou: setPoint places it at zero width, and xiuzhen
 * stretches and turns it to reach shou.
 */
using UnityEngine;

public class Hxuxian : MonoBehaviour {
	public RectTransform shou;
	RectTransform rect;
	Vector2 start;

	void Awake(){
		rect = GetComponent<RectTransform> ();
	}

	public void setPoint(Vector2 p){
		gameObject.SetActive (true);
		start = p;
		rect.anchoredPosition = p;
		rect.sizeDelta = new Vector2 (0, rect.sizeDelta.y);
	}

	public void xiuzhen(){
		Vector2 dirsize = shou.anchoredPosition - start;
		// From (0,0) to shou at (30,40): width 50, angle about 53 degrees.
		float ang = Mathf.Atan2 (dirsize.y, dirsize.x) * 180 / Mathf.PI;
		float len = Mathf.Sqrt (dirsize.y * dirsize.y + dirsize.x * dirsize.x);
		rect.sizeDelta = new Vector2 (len, rect.sizeDelta.y);
		rect.rotation = Quaternion.Euler (0, 0, ang);
	}
}
