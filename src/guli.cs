/*
 * Praise of the level screen, on the GameScene object. guliAction pops one praise after a word is
 * written into the grid; the more words of the level are found, the higher the praise.
 * bonusguli pops the bonus praise after a bonus word.
 */
using UnityEngine;
using DG.Tweening;

public class guli : MonoBehaviour
{
    public GameObject[] guliobj;
    public GameObject bonusobj;

    public void guliAction()
    {
        int n = GameScene.single.WordFinish.Count - 1;
        if (n >= guliobj.Length) {
            n = guliobj.Length - 1;
        }
        show(guliobj[n]);
    }

    public void bonusguli()
    {
        show(bonusobj);
    }

    void show(GameObject obj)
    {
        Transform t = obj.transform;
        t.DOKill();
        obj.SetActive(true);
        t.localScale = Vector3.zero;
        Sequence se = DOTween.Sequence();
        se.Append(t.DOScale(1, 0.3f).SetEase(Ease.OutBack));
        se.AppendInterval(0.6f);
        se.Append(t.DOScale(0, 0.2f));
        se.OnComplete(() => {
            obj.SetActive(false);
        });
    }
}
