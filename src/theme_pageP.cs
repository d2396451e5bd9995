/*
 * One block of pack tiles. setNum titles it from pagename and fills up to four theme_pL tiles with
 * consecutive pack numbers. Block 0 uses only two tiles and hides the other two. Tiles past
 * Packnum are hidden, and the block moves down according to its index.
 */
using UnityEngine;
using UnityEngine.UI;

public class theme_pageP : MonoBehaviour
{
    public Text titleT;
    public theme_pL[] pagel;


    public void setNum(int num)
    {
        titleT.text = ReadChapter.pagename[num];

        int start = 0;
        int h = 0;
        int chag = 0;
        int bigp = 4;
        if (num == 0)
        {
            pagel[2].gameObject.SetActive(false);
            pagel[3].gameObject.SetActive(false);
            bigp = 2;
        }


        if (num > 0)
        {
            // Block num from 1 up starts at pack (num-1)*4+2 and sits at -(num-1)*1010-650. Block
            // 2 holds packs 6 to 9 at -1660, the offset theme_pageControl scrolls to.
            start = (num - 1) * 4 + 2;
            chag = (num - 1) * 1010 + 650;
        }

        h = start;
        
        for (int i = 0; i < bigp; i++)
        {
            // Tiles whose pack number reaches Packnum are hidden instead of initialized.
            if (start >= ShareClass.Packnum)
            {
                pagel[i].gameObject.SetActive(false);
            }
            else
            {
                pagel[i].init(start);
            }
            start++;
        }

        transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -chag);


    }
}
