/*
 * Hint icon that spins twice and scales to size/120 over half a second while showing the sprite
 * named by Value: size 240 gives a scale of 2. Both statics must be set before the object starts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class themeHint : MonoBehaviour
{
    public static float size = 0;
    public static string Value = null;
    public Image im;
    void Start()
    {
        transform.DOScale(size / 120, 0.5f);
        transform.DOLocalRotate(new Vector3(0,0,-720),0.5f,RotateMode.FastBeyond360);
        im.sprite = MySprite.GetScenSprite(Value);
    }
}
