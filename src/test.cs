/*
 * Moves a UI object along a quadratic Bezier curve from its start, through the point with the same
 * x and y 0, to the parent origin. num sets the speed, and a trail renderer is turned on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class test : MonoBehaviour {

    Vector2 start;
    float time;
    Vector3 p;
    public float num;
    public TrailRenderer rend;

	void Start () {
        float H = transform.GetComponent<RectTransform>().sizeDelta.y; //获取物体的高度
        start = transform.localPosition;
        p = start;
        p.y = 0;
        stmove();
        rend.enabled = true;
	}
    //启动移动
    public void stmove() {
        time = 0;
        StartCoroutine(move());
    }
    //移动过程
    IEnumerator move() {
        // time is clamped to exactly 1 so that the loop can end.
        while(time != 1) {
            yield return null;
            time +=Time.deltaTime*num;
            if(time>1) {
                time = 1;
            }
            Vector3 pos1 = Vector3.Lerp(start, p, time);        //第一阶段：从当前位置到起点
            Vector3 pos2 = Vector3.Lerp(p, Vector2.zero, time);         //第二阶段：从起点到终点
            // Interpolating between the two interpolations with the same t gives the quadratic
            // Bezier point.
            Vector3 position = Vector3.Lerp(pos1, pos2, time);
            transform.localPosition = position;
            Debug.Log(transform.localPosition);
        }
    }
}
