/*
 * Shakes a transform sideways: a 0.4-second sequence moves it 10 units left and right of its local
 * position, then restores it exactly.
 */
using UnityEngine;
using DG.Tweening;
public class DotweenAction {
    public static void shake(Transform tran){
        Vector3 original = tran.localPosition;
        
        Sequence seq = DOTween.Sequence();
        seq.Append(tran.DOLocalMoveX(original.x-10, 0.1f));
        seq.Append(tran.DOLocalMoveX(original.x+10, 0.1f));
        seq.SetLoops(2, LoopType.Yoyo);
        seq.OnComplete(delegate() {
            tran.localPosition = original;
        });
    }
}
