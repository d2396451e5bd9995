/*
 * Completion panel of the themed mode. sucaction hides zhang when pagechange is set and shows
 * zhuan only when suye.lznum is above 2. It then runs the base success action, shows luckyw only
 * when the lucky wheel is active, and sets the panel height to 1460 with the wheel and 1360
 * without it. Pagefinish shows the localized pack-finish stamp.
 */
using cross.model;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class theme_finishpanl :finishparent
{
    public Transform zhang;
    public GameObject zhuan;

    public override void sucaction()
    {
        if (pagechange)
        {
            zhang.gameObject.SetActive(false);
        }
        if (suye.lznum > 2)
        {
            zhuan.SetActive(true);
        }
        else
        {
            zhuan.SetActive(false);
        }
        base.sucaction();

        bool isopen = NewCelue.single.LuckWheelActive();

        luckyw.SetActive(isopen);
        RectTransform rect = GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(980,isopen ? 1460 : 1360);
    }

    protected override float Pagefinish()
    {
        string sp = string.Format("game-pagefinish-{0}", ShareClass.languageNow);
        zhang.GetComponent<Image>().sprite = MySprite.GetLanguesprite(sp);
        zhang.gameObject.SetActive(true);
        // From() animates from 1.5 down to the current scale with an OutBack ease. The returned
        // 0.4 matches the tween's length, so the caller can wait for it.
        zhang.DOScale(1.5f, 0.4f).From().SetEase(Ease.OutBack);
        return 0.4f;
    }



}
