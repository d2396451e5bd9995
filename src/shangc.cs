/*
 * Lays out the shop popup depending on whether the special sale is still running. While sale
 * seconds remain, it shows the sale block, a taller panel, the sale button sprite and a title for
 * the current language, and it restarts the badge countdown. Otherwise timerunend switches to the
 * plain layout. The countdown itself comes from the inherited timerun and timeSecond.
 */
using UnityEngine;
using UnityEngine.UI;

public class shangc : shangcParent
{
    public Image imgbtn6, imnew;
    public Sprite[] spr;
    public GameObject limit;

    void Awake()
    {
        // Once "buytypebig" exists, the imnew image takes the place of imgbtn6 for all later
        // sprite changes.
        if (PlayerPrefs.HasKey("buytypebig"))
            imgbtn6 = imnew;
        init();
        rect = transform.GetComponent<RectTransform>();
    }

    /// <summary>
    /// The plain layout is 960×1410 and centred; the sale layout is 170 taller and shifted up 55.
    /// </summary>
    protected override void timerunend() {
        special.gameObject.SetActive(false);
        fiveWobj.SetActive(true);
        imgbtn6.sprite = spr[0];
        bestobj.gameObject.SetActive(false);
        rect.sizeDelta = new Vector2(960, 1410);
        rect.anchoredPosition = Vector2.zero;
    }
    void OnEnable()
    {
        ADisActive();
        nowPopup = this;
        time = shangcParent.timeSecond();
        if (time > 0)
        {
            special.gameObject.SetActive(true);
            // Keeps the shared badge in step with the shop's own countdown.
            Special.single.isSpecial();
            StartCoroutine(timerun());
            bestobj.gameObject.SetActive(true);
            fiveWobj.SetActive(false);
            imgbtn6.sprite = spr[1];
            rect.sizeDelta = new Vector2(960, 1580);
            rect.anchoredPosition = new Vector2(0, 55);
			string name = string.Format("shop-special-{0}", ShareClass.languageNow);
			titleima.sprite = MySprite.GetLanguesprite (name);
            if (ShareClass.languageNow == Language.LanguageType.English)
            {
                // The limit marker shows only for English.
                limit.SetActive(true);
            }
            else
            {
                limit.SetActive(false);
            }
        }
        else
        {
            timerunend();
        }
}

}
