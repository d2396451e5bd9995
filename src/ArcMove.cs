/*
 * Effect of the letter-count purchase (GameScene.buykprb): flies from where it is made along an arc
 * to end (a key's count label) in half a second, then goes away.
 */
using UnityEngine;
using System.Collections;

public class ArcMove : MonoBehaviour
{
    public Vector3 end;

    void Start()
    {
        StartCoroutine(move());
    }

    IEnumerator move()
    {
        Vector3 p = transform.position;
        Vector3 p1 = (p + end) / 2 + new Vector3(-(end.y - p.y), end.x - p.x, 0) * 0.5f;
        float t = 0;
        while (t < 0.5f) {
            t += Time.deltaTime;
            float time = t > 0.5f ? 1 : t / 0.5f;
            Vector3 pos1 = Vector3.Lerp(p, p1, time);
            Vector3 pos2 = Vector3.Lerp(p1, end, time);
            transform.position = Vector3.Lerp(pos1, pos2, time);
            yield return null;
        }
        Destroy(gameObject);
    }
}
