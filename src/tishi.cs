/*
 * The toast of the level screen. setText(n) shows the string "tishi"+n (0: not a word of this
 * level, 2: word already found), holds it a moment and hides it again through oncomplete, which the
 * first key of a new swipe also calls.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Language;

public class tishi : MonoBehaviour
{
    public static tishi single;
    public GameObject tishiobj;
    public Text text;
    Sequence se;

    void Awake()
    {
        single = this;
        tishiobj.SetActive(false);
    }

    public void setText(int n)
    {
        text.text = LanguageService.Instance.GetStringByKey("tishi" + n, string.Empty);
        if (se != null) {
            se.Kill();
        }
        tishiobj.SetActive(true);
        tishiobj.transform.localScale = Vector3.zero;
        se = DOTween.Sequence();
        se.Append(tishiobj.transform.DOScale(1, 0.2f));
        se.AppendInterval(1.2f);
        se.OnComplete(oncomplete);
    }

    public void oncomplete()
    {
        if (se != null) {
            se.Kill();
            se = null;
        }
        tishiobj.SetActive(false);
    }
}
