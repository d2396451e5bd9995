/*
 * Builds the level list of the current pack. ReadChapter.packValue gives the pack's first level
 * index and its level count. One theme_gPage is created per part, A to D, inside content, and
 * content is sized to match. The list then scrolls so that the current level, ShareClass.guan, is
 * in view. Awake sets the static passspr that the theme_gL rows read, and OnDestroy clears it.
 * Escape and back return to Page2.
 */
using UnityEngine;
using UnityEngine.UI;

public class theme_Guan : MonoBehaviour
{ 
    public RectTransform Rect;
    public RectTransform content;
    public Transform gPage;
    public GameObject zhepanl;

    public GameObject speobj;
    public Text title;
 

    void Awake()
    {
        ReadChapter.read();
        ShareClass.scen = "Guan2";
        ShareClass.zhepanl = zhepanl;
        title.text = ReadChapter.packname[ShareClass.Pack];
        string sp = string.Format("game-guanFinish-{0}", ShareClass.languageNow);
        // passspr must be set before Start creates the rows, because theme_gL.init reads it.
        theme_gL.passspr = MySprite.GetLanguesprite(sp); 
    }

    void Start()
    {
        // scjinbi stays hidden until Update finds speobj inactive.
        scjinbi.single.gameObject.SetActive(false);
        // The rows compare their index with guan: lower rows show as passed and the equal row
        // shows as current.
        ShareClass.guan = cross.model.LevelManager.GetLatestLevel();

        int[] arry = ReadChapter.packValue(ShareClass.Pack);
        float height = 0;
        // With 5 levels there is one part of height 1020. With fewer than 30 there are two halves:
        // 12 levels give parts of 6 and 6 and a height of 12*150+570 = 2370. With 30 or 40 there
        // are parts of 10 each. Any other count from 30 up creates no parts and leaves height at
        // 0.
        if (arry[1] == 5)
        {
            chuangj(arry[0], 5, 0);           
            height = 1020;
        }
        else if (arry[1] < 30)
        {
            // Integer halving gives part A the smaller half: 7 levels give 3 and 4.
            int a = arry[1] / 2;
            chuangj(arry[0], a, 0);
            chuangj(arry[0] + a, arry[1] - a, 1);
            height = arry[1] * 150 + 570;
        }
        else if (arry[1] == 30)
        {
            chuangj(arry[0], 10, 0);
            chuangj(arry[0] + 10, 10, 1);
            chuangj(arry[0] + 20, 10, 2);
            height = 5370;
        }
        else if (arry[1] == 40)
        {
            chuangj(arry[0], 10, 0);
            chuangj(arry[0] + 10, 10, 1);
            chuangj(arry[0] + 20, 10, 2);
            chuangj(arry[0] + 30, 10, 3);
            height = 7170;
        }
        content.sizeDelta = new Vector2(1080, height);

        // Content that fits inside the viewport keeps its default position.
        if (height < Rect.rect.height)
        {
            return;
        }

        int n = ShareClass.guan -arry[0];
        // When guan lies past this pack, as it does for a finished pack, n is at least the count
        // and the list is not scrolled.
        if (n >= arry[1])
        {
            return;
        }

        // Each row adds 150 and each part header adds 300. Counts under 30 add one header once n
        // reaches the second half. Other counts add one per full block of 10: n = 25 gives
        // 25*150+210+2*300 = 4560.
        float y = (n * 150 + 210);
        if (n < arry[1] && arry[1]!=5)
        {
            if (arry[1] < 30)
            {
                int a = arry[1] / 2;
                if (n >= a)
                {
                    y += 300;
                }
            }
            else
            {
                int a = n / 10;
                y += a * 300;
            }
        }


        // Clamps the offset so the list never scrolls past its bottom edge.
        if (height - y <= Rect.rect.height)
        {
            y = height - Rect.rect.height;
        }
        content.anchoredPosition = new Vector2(0, y);
    }

    void chuangj(int start,int num,int part)
    {
        Transform g= Instantiate(gPage);
        g.SetParent(content);
        // SetParent keeps the world transform by default, so the scale is reset to one after
        // reparenting.
        g.localScale = Vector2.one;
        theme_gPage gp = g.GetComponent<theme_gPage>();
        gp.init(start, num, part);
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
        PreLoading.instance.loadScene("Page2");
    }


    private void OnDestroy()
    {
        // Clears the static sprite so later lists don't reuse it after this scene is gone.
        theme_gL.passspr = null;
    }


}
