/*
 * On enable, builds an endless ten-second fade cycle. imarr[0] fades in, then imarr[1] to 0.75,
 * and both fade out in reverse; the same follows with imarr[2] at full opacity, with half-second
 * pauses between phases. imarr needs three images, and disabling kills the sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class maxsudongh : MonoBehaviour
{
    public  Image[] imarr;
    private Sequence mySequence;
    void OnEnable()
    {
        mySequence = DOTween.Sequence();
        mySequence.Append(imarr[0].DOFade(1, 1));
        mySequence.Append(imarr[1].DOFade(0.75f, 1));
        mySequence.AppendInterval(0.5f);
        mySequence.Append(imarr[1].DOFade(0, 1));
        mySequence.Append(imarr[0].DOFade(0, 1));
        mySequence.AppendInterval(0.5f);
        mySequence.Append(imarr[0].DOFade(1, 1));
        mySequence.Append(imarr[2].DOFade(1, 1));
        mySequence.AppendInterval(0.5f);
        mySequence.Append(imarr[2].DOFade(0, 1));
        mySequence.Append(imarr[0].DOFade(0, 1));
        mySequence.AppendInterval(0.5f);
        mySequence.SetLoops(-1);
    }
    void OnDisable()
    {
        mySequence.Kill();
    }
}
