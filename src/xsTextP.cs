/*
 * Pooled letter tiles for a word answer. get takes a tile from beiy or instantiates one. now holds
 * the tiles currently in play. Eword flies them to Ewposition and plays three star bursts, while
 * zhenque flies them to given positions. Each move coroutine hides its tile and returns it to beiy
 * after 0.3 s. cuowu shakes rect on a wrong answer, then hides it and clears str.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class xsTextP : MonoBehaviour
{
    public Transform prefab;
    public Transform xingpfab;
    public Sprite xingspr;
    public RectTransform rect;
    public string str;
    public Transform Ewposition;
    protected Vector3 lp;
    public bool istheme;

    public List<Transform> now = new List<Transform>();
    public List<Transform> beiy = new List<Transform>();
    public List<Image> xingby = new List<Image>();
    void Start()
    {
        lp = rect.localPosition;
    }
    public virtual void moveRedy()
    {

    }
    public void Eword()
    {
        moveRedy();
        // now is cleared right after the loops; this works because StartCoroutine runs move up to
        // its first yield, so each coroutine has already read now[n].
        for (int i = 0; i < now.Count; i++)
        {
            now[i].SetParent(Ewposition);
            StartCoroutine(move(Ewposition.position, 0.5f, i));
        }
        for (int i = 0; i < 3; i++)
        {
            // Star images come from xingby when it has entries and are otherwise created under
            // Ewposition with xingspr.
            Image ing = getxing();
            StartCoroutine(xing(i, ing));
        }
        now.Clear();
    }

    public virtual void zhenque(List<Vector3> position, float vSize) {
        moveRedy();
        // The target scale is vSize/100; for example, 80 gives 0.8. position needs at least
        // now.Count entries.
        float size = vSize / 100;
        for (int i = 0; i < now.Count; i++)
        {
            StartCoroutine(move(position[i], size, i));
        }
        now.Clear();
    }

    public virtual void gengxingtext()
    {

    }
    public virtual void Texttest(string Tstr)
    {

    }
    public Transform get()
    {
        Transform t;
        // The pool is used front first; a reused tile is reactivated, while a new one starts at
        // local zero.
        if (beiy.Count > 0)
        {
            t = beiy[0];
            t.gameObject.SetActive(true);
            beiy.RemoveAt(0);
        }
        else
        {
            t = Instantiate(prefab);
            t.localPosition = Vector3.zero;
        }
        // Theme mode parents tiles under rect; otherwise they go under this object.
        if (istheme)
        {
            t.SetParent(rect);
        }
        else
        {
            t.SetParent(transform);
        }
        t.localScale = Vector2.one;
        return t;
    }
    Image getxing()
    {
        Image t;
        if (xingby.Count > 0)
        {
            t = xingby[0];
            t.gameObject.SetActive(true);
            xingby.RemoveAt(0);
        }
        else
        {
            Transform tran = Instantiate(xingpfab);
            tran.SetParent(Ewposition);
            tran.localScale = Vector2.one;
            tran.localPosition = Vector2.zero;
            t = tran.GetComponent<Image>();
            t.sprite = xingspr;
        }
        return t;
    }
    IEnumerator move(Vector3 position, float scal, int n)
    {
        Transform tran = now[n];
        // Tiles start 0.05 s apart by index; for example, tile 3 starts 0.15 s after tile 0.
        if (n == 0)
            yield return null;
        else yield return new WaitForSeconds(0.05f * n);
        tran.DOMove(position, 0.3f);
        tran.DOScale(scal, 0.3f);
        yield return new WaitForSeconds(0.3f);
        // The tile is hidden and pooled once its 0.3 s move and scale tween is over.
        tran.gameObject.SetActive(false);
        beiy.Add(tran);
    }
    IEnumerator xing(int n, Image xing)
    {
        // The stars burst at 0.3, 0.5 and 0.7 s.
        float time = 0.3f + 0.2f * n;
        yield return new WaitForSeconds(time);
        xing.transform.DOScale(2, 0.6f);
        xing.DOFade(0.2f, 0.6f);
        yield return new WaitForSeconds(0.6f);
        // Scale and colour are restored before hiding, so the image starts fresh when it is shown
        // again.
        xing.transform.localScale = Vector2.one;
        xing.color = Color.white;
        xing.gameObject.SetActive(false);
    }
    public void cuowu()
    {
        Sequence q = DOTween.Sequence();
        q.Append(rect.DOLocalMoveX(-10, 0.1f));
        q.Append(rect.DOLocalMoveX(10, 0.1f));
        // The shake goes -10 then 10, twice with yoyo. Afterwards rect returns to (0, -6) and is
        // hidden, and the typed string is cleared.
        q.SetLoops(2, LoopType.Yoyo).OnComplete(() =>
        {
            rect.anchoredPosition = new Vector2(0, -6);
            rect.gameObject.SetActive(false);
            str = null;
        });
    }
}
