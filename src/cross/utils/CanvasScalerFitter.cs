/*
 * Adjusts the Canvas Scaler's width/height match once at Awake, based on the screen's aspect
 * ratio.
 */
using UnityEngine;

namespace cross.utils
{
    [RequireComponent(typeof(UnityEngine.Canvas))]
    [RequireComponent(typeof(UnityEngine.UI.CanvasScaler))]
    public class CanvasScalerFitter : MonoBehaviour
    {
        private void Awake()
        {
            float wh = ((float)Screen.width) / Screen.height;
            // For example, 1080x2400 gives 0.45 ≤ 0.5, so the match is 0.25 and favours width;
            // 1080x1920 gives 0.5625, so the match is 1 and favours height.
            gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = wh <= 0.5f ? 0.25f : 1.0f;
        }
    }
}
