/*
 * Theme variant of the hint button. Start runs timeMove, starts an endless fade of yim between 0.8
 * and 0.3 alpha at 1.5 s per step, and shows the current hint price. shake swings the deng lamp by
 * ±10 degrees, resets its rotation afterwards, and then calls clear.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class theme_hintshake : HintshakeP
{
    public Transform deng;

    void Start()
    {
        
        timeMove();
        shan();
        hinttext.text = NewCelue.single.GethintPrice().ToString();
    }

    void shan() {
        ying= DOTween.Sequence();
        ying.Append(yim.DOFade(0.8f, 1.5f));
        ying.Append(yim.DOFade(0.3f, 1.5f));
        ying.SetLoops(-1);
        // Pausing the fade leaves yim at the dim 0.3 alpha.
        ying.OnPause(() => {
            yim.color = new Color(1f, 1f, 1f, 0.3f);
        });
    }
    protected override void shake() {
        yim.color = Color.white;
        Sequence q =  DOTween.Sequence();
        q.Append (deng.DORotate(new Vector3(0,0,-10), 0.15f));
        q.Append(deng.DORotate(new Vector3(0, 0, 10), 0.15f));
        // Two yoyo loops play the swing forward and then back; at the end the lamp is set exactly
        // upright.
        q.SetLoops(2, LoopType.Yoyo).OnComplete(() =>
        {
            deng.rotation = Quaternion.Euler(0, 0, 0);
        });
        clear();
    }
}
