/*
 * One part block, A to D, of the level list. init titles it with the localized "Part" plus a
 * letter, positions it by part and sizes it to 270 plus 150 per level. It then creates one
 * theme_gL row per level, starting at start, and hides xian on the last row.
 */
using UnityEngine;
using UnityEngine.UI;
using LanguageService = Language.LanguageService;

public class theme_gPage : MonoBehaviour
{
    public RectTransform rect;
    public Transform gl;
    public Text title;

    public void init(int start,int num ,int Part)
    {
        if (Part == 0)
        {
            title.text = LanguageService.Instance.GetStringByKey("Part", string.Empty) + " A";
            rect.anchoredPosition = new Vector2(0,0);
        }
        else if (Part == 1)
        {
            title.text = LanguageService.Instance.GetStringByKey("Part", string.Empty) + " B";
            // Part B's offset comes from its own num: 6 levels put it at -(300+900) = -1200, and
            // num 8 is fixed at -1350.
            if (num == 8)
                rect.anchoredPosition = new Vector2(0, -1350);
            else
            {
                rect.anchoredPosition = new Vector2(0, -(300 + 150 * num));
            }

        }
        else if (Part == 2)
        {
            title.text = LanguageService.Instance.GetStringByKey("Part", string.Empty) + " C";
            // Parts C and D sit at fixed offsets 1800 apart, which fits parts of 10 rows, each
            // 270+1500 = 1770 tall.
            rect.anchoredPosition = new Vector2(0, -3600);
        }
        else
        {
            title.text = LanguageService.Instance.GetStringByKey("Part", string.Empty) + " D";
            rect.anchoredPosition = new Vector2(0, -5400);
        }


        // Five rows give a height of 270+750 = 1020, the same as theme_Guan uses for a 5-level
        // pack.
        rect.sizeDelta = new Vector2(1080, 270 + 150 * num);
        for (int i = 0; i < num; i++)
        {
            Transform g = Instantiate(gl);
            g.SetParent(transform);
            // SetParent keeps the world transform, so the row's scale is reset to one.
            g.localScale = Vector2.one;
            theme_gL gR = g.GetComponent<theme_gL>();
            gR.init(start + i);
            RectTransform rectg = g.GetComponent<RectTransform>();
            // Rows start 300 below the block's top and are spaced 150 apart: the third row sits at
            // -600.
            rectg.anchoredPosition = new Vector2(0, -300 - i * 150);
            if (i == num-1)
            {
                gR.xian.SetActive(false);
            }


        }


    }

}
