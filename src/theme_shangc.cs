/*
 * Shop popup that switches between a special-offer layout and a plain one, then animates its
 * visible entries into a stack. OnEnable registers the popup as tanchuang.nowPopup and reads the
 * offer time from shangcParent.timeSecond. With time left it shows the special section, starts
 * timerun and uses the taller 1550 panel; otherwise timerunend shows the 1420 layout. zankaction
 * then drops the entries from above into place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CanvasArea;
using Language;
using DG.Tweening;
using AdsManager;
using Activity;

public class theme_shangc : shangcParent {
    public mianbsz mianb;
    List<RectTransform> tranArr = new List<RectTransform>();
    // Start is called before the first frame update
    private void Awake() {
        this.init();
        rect = transform.GetComponent<RectTransform>();
    }
    protected override void timerunend() {
        this.special.gameObject.SetActive(false);
        this.rect.sizeDelta = new Vector2(940, 1420);
        fiveWobj.SetActive(true);
        bestobj.gameObject.SetActive(false);
        mianb.sc();
    }
    void OnEnable() {
        ADisActive();
        tanchuang.nowPopup = this;
        time = shangcParent.timeSecond();
        if (time > 0) {
            this.special.gameObject.SetActive(true);
            Special.single.isSpecial();
            StartCoroutine(timerun());
            this.rect.sizeDelta = new Vector2(940, 1550);
            fiveWobj.SetActive(false);
            bestobj.gameObject.SetActive(true);
            string str = string.Format("shop-special-{0}" , ShareClass.languageNow);
            titleima.sprite = MySprite.GetLanguesprite(str);
            mianb.sc();
        } else {
            timerunend();
        }
        StartCoroutine(zankaction());
    }

    IEnumerator zankaction() {
        this.tranArr.Clear();
        for (int i = 0; i < 8; i++) {
            // Only the parents of the first eight adobj entries that are active take part; at
            // least one must be active, since the last is indexed below.
            Transform tf = adobj[i].transform.parent;
            if (tf.gameObject.activeSelf) {
                this.tranArr.Add(tf as RectTransform);
                tf.gameObject.SetActive(false);
            }
        }

        int length = tranArr.Count;
        this.tranArr[length - 1].gameObject.SetActive(true);
        // Example: four entries all start at y = (4-1)*170+70 = 580, stacked on the last one.
        int startY = (length - 1) * 170 + 70;
        for (int i = 0; i < length; i++) {
            this.tranArr[i].anchoredPosition = new Vector2(0, startY);
        }

        yield return new WaitForSeconds(0.2f);
        length -= 1;
        for (int i = 0; i < length; i++) {
            // Each entry moves down 190 per step and then back up 20, a net 170 per step; with
            // four entries they end at 70, 240, 410 and 580.
            tranArr[i].DOBlendableLocalMoveBy(new Vector3(0,-190 * (length - i),0),0.2f);
            tranArr[i].DOBlendableLocalMoveBy(new Vector3(0,20 * (length -i),0), 0.1f).SetDelay(0.2f);
        }

        yield return new WaitForSeconds(0.03f);
        // These entries are shown only once the drop has begun, so they appear already moving away
        // from the top entry.
        for (int i = 0; i < length; i++) {
            tranArr[i].gameObject.SetActive(true);
        }
    }
}
