/*
 * One page of the pack list. setNum works out which pack indices belong to this page, sets up a
 * pagelevel for each, hides unused slots, and sizes and positions itself from how many slots are
 * left.
 */
using UnityEngine;
using UnityEngine.UI;

public class pangePanl : MonoBehaviour {
	public Text titleT;

	public pagelevel[] pagel;

	public Image[] szx;

	public Sprite[] szxSp;

	public void setNum(int num){
		titleT.text = ReadChapter.pagename [num];

		int su = 0;
		int up = 0;
		int curY = 20;
		int psize = 4;
		
		if (num==0) {
			pagel[2].gameObject.SetActive(false);
			pagel[3].gameObject.SetActive(false);
			psize = 2;
		}
		if (num > 0) {
			// Page 2 starts at pack 6 with curY = 1740, because page 0 holds only packs 0 and 1.
			su = (num-1)*4+2;
			curY = 690+(num-1)*1050;

		}
		up = su;
		int asize = psize;
		for (int i=0; i<psize; i++) {
			// Slots past the last pack are hidden. Each hidden slot takes 190 off the height.
			if (su>=ShareClass.Packnum) {
				pagel[i].gameObject.SetActive (false);
				asize--;
			}else
			{
				pagel[i].init(su);
			}
			su++;
		}
		

		// After the loop, su is one past this page's last pack. Pages whose packs all come before
		// the current pack are therefore opaque.
		if (su <= ShareClass.Pack) {
			gameObject.GetComponent<CanvasGroup>().alpha = 1;
		}



		// On the page holding the current pack, the first three szx images take the szxSp sprites.
		if (ShareClass.Pack >= up && ShareClass.Pack < su) {
			gameObject.GetComponent<CanvasGroup>().alpha = 1;
			for (int j = 0; j < 3; j++) {
				szx[j].sprite = szxSp[j];
			}
		}
		RectTransform rec = gameObject.GetComponent<RectTransform>();
		// Example: Packnum = 8 on page 2 shows packs 6 and 7, so asize = 2 and the height is 630.
		rec.sizeDelta = new Vector2(940,250+asize*190);
		GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-curY);
	}

}
