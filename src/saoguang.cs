/*
 * Loops a sweep of guan: from Startposition to endposition over finishtime seconds, a snap back on
 * completion, then a wait of delay seconds. The old sequence is killed before rebuilding and on
 * disable, so repeated enables never stack loops.
 */
using UnityEngine;
using DG.Tweening;
public class saoguang : MonoBehaviour
{
    public Vector3 Startposition;
    public Vector3 endposition;
    public Transform guan;
    public float delay;
    public float finishtime;
    private Sequence myse;
    void OnEnable()
    {
        dongh();
    }

    private void dongh()
    {
        if (myse != null)
        {
            myse.Kill();
        }
        myse = DOTween.Sequence();
        guan.localPosition = Startposition;
        myse.Append(guan.DOLocalMove(endposition, finishtime).OnComplete(() => { guan.localPosition = Startposition; }));
        myse.AppendInterval(delay);
        myse.SetLoops(-1);
    }
    private void OnDisable()
    {
        myse.Kill();
    }

}
