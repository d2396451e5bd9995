/*
 * Sets the canvas scaler's width-or-height match from the screen aspect ratio, then derives a
 * panel size and passes it to Generalfunction.
 */
using UnityEngine;

public class GameMatch : MonoBehaviour {

    public RectTransform valueP;
    public float vhight;
    public Vector2 vpanlSize;
    public static Vector2 canvasSize;

    void Awake(){
        float w = Screen.width;
        float h = Screen.height;
        float screenP = w / h;
        UnityEngine.UI.CanvasScaler cas = transform.GetComponent<UnityEngine.UI.CanvasScaler>();
        // A screen at most half as wide as tall, such as 1080x2340 with a ratio of about 0.46,
        // gets 0.25; any wider screen gets 1.
        cas.matchWidthOrHeight = screenP <= 0.5f ? 0.25f : 1;
        initVpanlSize();
    }
    private void initVpanlSize() {
        vpanlSize.x = canvasSize.x - vpanlSize.x;
        vpanlSize.y = valueP.rect.size.y - vpanlSize.y;
        Generalfunction.instance.setPanV(vpanlSize);
    }
	
}
