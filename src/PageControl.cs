/*
 * Builds the scrolling pack-selection page. Awake loads chapter data and publishes this scene's
 * shared state. Start sizes the content from ShareClass.Packnum, creates one pangePanl per page
 * and scrolls to the current pack. Page 0 holds two packs and every later page holds four.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageControl : MonoBehaviour {
	public GameObject zhepanl;

	public RectTransform rectS;

	public RectTransform cont;
	public GameObject speobj;

	public Transform page;
	void Awake(){
		ReadChapter.read();
		ReadChapter.packNow (-1);
		ShareClass.zhepanl = zhepanl;
		ShareClass.scen = "Page";

		MySprite.initScenSprite ("Slect");
	}
	// Use this for initialization
	void Start () {

		float srcH = rectS.rect.height;
		float currY = 20;
		scjinbi.single.gameObject.SetActive(false);
		// Example: Packnum = 11 gives pageNum = 9/4+1 = 3 and ys = 1. containH = 650+2100 = 2750.
		// Because ys > 0, pageNum becomes 4 and containH grows by 290+190 to 3230.
		int pageNum = (ShareClass.Packnum-2)/4+1;
		int ys = (ShareClass.Packnum-2)%4;
		int containH = 650+1050*(pageNum-1);
		if (ys > 0) {
			pageNum++;
			containH+=290+190*ys;
		}
		cont.sizeDelta = new Vector2(1080, containH);
		for (int i=0; i<pageNum; i++) {
			Transform go = Instantiate(page);
			go.SetParent(cont);
			go.localScale = Vector2.one;
			pangePanl apage = go.GetComponent<pangePanl>();
			apage.setNum(i);

		}
		if (ShareClass.Pack>1) {
			// Each full page adds 1050 of height. Pack = 7 gives 630+1050*(5/4) = 1680.
			currY = 630+1050*((ShareClass.Pack-2)/ 4);
		}
		// Clamping keeps the view from scrolling past the bottom of the content.
		if(currY > containH-srcH){
			currY = containH-srcH;
		}
		cont.anchoredPosition = new Vector2(0,currY);
	}
	void Update(){
		// scjinbi stays hidden until speobj has been deactivated.
		if (!speobj.activeSelf && !scjinbi.single.gameObject.activeSelf) {
			scjinbi.single.gameObject.SetActive(true);
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(tanchuang.ishaveNowPopup()){
				tanchuang.nowPopup.tyback();
			}else{
				PreLoading.instance.loadScene("Start");
			}

		}
	}
	public void back(){
		PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
		PreLoading.instance.loadScene("Start");
	}
}
