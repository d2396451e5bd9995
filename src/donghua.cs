/*
 * Plays a looping idle animation chosen by Type: 0 spins, 1 fades the Image's alpha back and
 * forth, 2 gently stretches the Y scale. The tween is built on first enable, restarted on later
 * enables and paused on disable. suDongh plays a separate one-off squash.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class donghua : MonoBehaviour
{
    private Tweener tween;

    public int Type;

    public float zerotype = 1f;

    private void OnEnable()
    {
        if (tween == null)
        {
            if (Type == 0)
            {
                // One turn of 360 * zerotype degrees every 10 s; a negative zerotype reverses it.
                tween = base.transform.DORotate(new Vector3(0f, 0f, 360f * zerotype), 10f, RotateMode.FastBeyond360).SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);
            }

            if (Type == 1)
            {
                tween = base.transform.GetComponent<Image>().DOFade(0f, 1f).SetLoops(-1, LoopType.Yoyo)
                    .SetEase(Ease.Linear);
            }

            if (Type == 2)
            {
                // Starts at 0.99 so the yoyo swings between 0.99 and 1.01.
                base.transform.localScale = new Vector3(1f, 0.99f, 0f);
                tween = base.transform.DOScaleY(1.01f, 1.6f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            }
        }
        else
        {
            // Restart(true) also replays any delay.
            tween.Restart(true);
        }
    }

    private void OnDisable()
    {
        tween.Pause();
    }

    public void Pause()
    {
        tween.Pause();
    }

    public void Restart()
    {
        tween.Restart(true);
    }

    public void suDongh()
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(base.transform.DOScaleY(1.05f, 0.1f).SetEase(Ease.Linear));
        sequence.Append(base.transform.DOScaleY(0.95f, 0.1f).SetEase(Ease.Linear));
        sequence.Append(base.transform.DOScaleY(1f, 0.1f).SetEase(Ease.Linear));
    }
}
