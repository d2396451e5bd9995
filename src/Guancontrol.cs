/*
 * Builds the screen for pack ShareClass.Pack. Awake loads chapter data and the yuan sprite set.
 * Start sets the title, instantiates one guan item per pack entry and scrolls cont toward the
 * latest one. Update re-shows scjinbi once speobj is hidden and handles Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class Guancontrol : MonoBehaviour {

	public Text title;
	public Transform guan;
	public RectTransform cont;
	public RectTransform rects;
	public GameObject zhepanl;
	public GameObject speobj;

	// Use this for initialization

	void Awake()
	{
		ReadChapter.read();

		ShareClass.scen = "Guan";
		
		ShareClass.zhepanl=zhepanl;

		MySprite.initScenSprite ("yuan");



	}

	void Start () 
	{

		scjinbi.single.gameObject.SetActive (false);

		
		int tmppark=ShareClass.Pack;//当前包索引
		
		
		//确定包名
		
		title.text=ReadChapter.packname[tmppark];
		
		

		// packValue gives the pack's first index and its item count; each item gets its overall
		// index start+i and its 1-based place i+1.
		int[] arr=ReadChapter.packValue(ShareClass.Pack);
		
		
		int start=arr[0];
		
		int Max=arr[1];
		
		
		for (int i=0;i<Max;i++) {
			
			
			Transform p=GameObject.Instantiate(guan);
			
			
			p.SetParent(cont);
			
			p.localScale=Vector3.one;
			
			Guanlevel g= p.GetComponent<Guanlevel>();
			
			g.set(start+i,i+1);
			
			
			
		}


		// Items count as 230 units tall, and y is the scrollable range. For example, 10 items in a
		// 1000-unit view give 1300, and a latest item 7 past start asks for 1610, which is clamped
		// to 1300.
		float offset = 230 * Max;

		
		float y = offset - rects.rect.height;

		if (y < 0) {

			return;
		}


		int n=cross.model.LevelManager.GetLatestLevel()-start;


		if (n >= Max) {
			
			return;
			
		}


		float contY= 230 * n;

		if (contY > y) {
			
			contY=y;
		}
		
		
		
		cont.anchoredPosition=new Vector2(0,contY);

		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!speobj.activeSelf)
		{
			if(!scjinbi.single.gameObject.activeSelf)
			{
				scjinbi.single.gameObject.SetActive(true);
			}

		}

		
		// Escape closes an open popup first; only when none is open does it load the Page scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			if(tanchuang.ishaveNowPopup())
			{
				tanchuang.nowPopup.tyback();
				
			}else{
				
				PreLoading.instance.loadScene("Page");
			}
			
			
			
			
		}

	}


	public void back()
	{
		
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);

		PreLoading.instance.loadScene("Page");
		
	}




}
