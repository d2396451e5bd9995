/*
 * Snaps a panel's height to 750 plus 200-unit big rows and 70-unit small rows. sc() loads prefabs
 * and builds the background once, rebuilds matching rows through chuangj, and then applies the
 * snapped height to itself and the background.
 */
using System.Collections.Generic;
using UnityEngine;
public class mianbsz : MonoBehaviour {
    private Transform bigtran;
    private Transform smalltran;
    private Transform mianb;
    private RectTransform ban;
    private List<GameObject> garr = new List<GameObject>();
    private RectTransform self;

    public void sc() {
        // ban marks the first run, so prefabs load and the background is built only once.
        if(ban==null) {
              bigtran=Resources.Load<Transform>("Prefabs\\big");
            smalltran=Resources.Load<Transform>("Prefabs\\small");
            mianb=Resources.Load<Transform>("Prefabs\\mianb");
            ban=yuzhi(mianb,transform,0) as RectTransform;
        }
        self=transform as RectTransform;
        Vector2 v = self.sizeDelta;
        int py = (int)v.y;
        // Only heights of 785 or more get rows; anything below becomes 750.
        if(py>=750 && py>=785) {
            int dh = py-750;
            // For py 1000, dh 250 gives 1 big row with 50 left over; 50 is above 35, so it rounds
            // up to 1 small row, for a final height of 1020.
            int bignum = dh/200;
            dh %= 200;
            int siae = dh%70;
            bool roundUp = siae<=35?false:true;
            siae = dh/70;
            if(roundUp) {
                siae++;
            }
            chuangj(bignum,siae);
            py = 750+200*bignum+70*siae;
        } else {
            py=750;
            chuangj(0,0);
        }
        self.sizeDelta=new Vector2(v.x,py);
        ban.sizeDelta = new Vector2(v.x,py);
    }

    void chuangj(int big,int small) {
        int n;
        // Old rows are destroyed first so that repeated calls do not stack rows.
        for(n=0;n<garr.Count;n++) {
            DestroyImmediate(garr[n]);
        }
        garr.Clear();
        // Rows stack downward from -430: big rows are spaced 200 apart, followed by small rows
        // spaced 70 apart.
        int y = -430;
        for(int n1=0;n1<big;n1++) {
            Transform t = yuzhi(bigtran,ban,y);
            y-=200;
            garr.Add(t.gameObject);
        }
        for(int n1=0;n1<small;n1++) {
            Transform t = yuzhi(smalltran,ban,y);
            y-=70;
            garr.Add(t.gameObject);
        }
    }

    private Transform yuzhi(Transform tranM,Transform parent,int y) {
        Transform t = Instantiate(tranM);
        t.SetParent(parent);
        // Goes first in sibling order, so it renders beneath siblings already present.
        t.SetAsFirstSibling();
        t.localPosition=Vector3.zero;
        t.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,y);
        t.localScale = Vector2.one;
        return t;
    }
}
