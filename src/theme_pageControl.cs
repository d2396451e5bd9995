/*
 * Builds the pack selection list. From ShareClass.Packnum it works out how many theme_pageP blocks
 * are needed: the first holds two packs and each later block holds up to four. It sizes cont to
 * match and scrolls to the block that holds ShareClass.Pack. Awake calls ReadChapter.packNow(-1)
 * and sets the static finish sprite that the theme_pL tiles read. Escape and back load Start2.
 */
using cross.model;
using Subway.Helper;
using UnityEngine;
using UnityEngine.UI;

public class theme_pageControl : MonoBehaviour
{
    public GameObject zhepanl;
    public RectTransform rectS;
    public RectTransform cont;
    public Transform page;
    public GameObject speobj;

    void Awake()
    {
        ReadChapter.read();
        ReadChapter.packNow(-1);
        ShareClass.zhepanl = zhepanl;
        ShareClass.scen = "Page2";
        string sp = string.Format("game-pagefinish-{0}", ShareClass.languageNow);
        theme_pL.finspr = MySprite.GetLanguesprite(sp);
    }

    void Start()
    {
        float screenH = rectS.rect.height;
        float ys = 0;
        scjinbi.single.gameObject.SetActive(false);
        // ns counts the packs after the first two, and hs counts the first block plus the full
        // blocks of four. A remainder l adds one block of 290+180*l. Packnum 12 gives ns 10, hs 3
        // and height 2670; then l is 2, so hs becomes 4 and the height 3320.
        int ns = ShareClass.Packnum - 2;
        int hs = ns / 4 + 1;
        float height = hs * 1010 - 360;
        int l = ns % 4;
        if (l > 0)
        {
            hs++;
            height += 290 + 180 * l;
        }

        cont.sizeDelta = new Vector2(1080, height);

        for (int i = 0; i < hs; i++)
        {
            Transform g = Instantiate(page);
            g.SetParent(cont);
            g.localScale = Vector2.one;
            theme_pageP gp = g.GetComponent<theme_pageP>();
            gp.setNum(i);
        }
        // Packs 0 and 1 are in the first block, so no scroll is needed for them. Pack p from 2 up
        // scrolls to its block: pack 7 gives 650+1010*1 = 1660.
        if (ShareClass.Pack > 1)
        {
            ys = 650 + 1010 * ((ShareClass.Pack - 2) / 4);
        }

        // Clamps the offset so the last block ends at the bottom of the viewport rather than
        // scrolling past it.
        if (ys > height - screenH)
        {
            ys = height - screenH;
        }
        cont.anchoredPosition = new Vector2(0, ys);
    }


    void Update()
    {
        if (!speobj.activeSelf && !scjinbi.single.gameObject.activeSelf)
        {
            scjinbi.single.gameObject.SetActive(true);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
                return;
            }
            back();
        }
    }

    public void back()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        PreLoading.instance.loadScene("Start2");
    }


    private void OnDestroy()
    {
        // Clears the static sprite read by the theme_pL tiles.
        theme_pL.finspr = null;  
    }

}
