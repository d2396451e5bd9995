/*
 * The swipe line of the classic level: a line through the chosen keys (KeyParent.keys) whose free end
 * follows the finger while it is held. keyBtn calls change after a key is added or removed and clear
 * when the swipe ends; Awake makes this the line keyBtn uses.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class lines : MonoBehaviour
{
    LineRenderer lineRenderer;
    public Camera cam = null;
    public RectTransform targetRect = null;

    void Awake()
    {
        keyBtn.line = this;
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.positionCount = 0;
    }

    void Update()
    {
        int n = KeyParent.keys.Count;
        if (n == 0 || !Input.GetMouseButton(0) || Input.touchCount > 1) {
            return;
        }
        Vector2 lp = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(targetRect, Input.mousePosition, cam, out lp);
        lineRenderer.positionCount = n + 1;
        lineRenderer.SetPosition(n, new Vector3(lp.x, lp.y, -10));
    }

    public void change()
    {
        int n = KeyParent.keys.Count;
        lineRenderer.positionCount = n;
        for (int i = 0; i < n; i++) {
            Vector3 m = KeyParent.keys[i].transform.localPosition;
            m.z = -10;
            lineRenderer.SetPosition(i, m);
        }
    }

    public void clear()
    {
        lineRenderer.positionCount = 0;
    }
}
