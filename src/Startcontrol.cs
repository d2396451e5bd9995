/*
 * Controls the start scene. Awake publishes this scene's shared state. Start subscribes to the
 * language, overlay and discount events, checks the discount, and begins loading "Game" in the
 * background with activation held back. play() then releases that loaded scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class Startcontrol : MonoBehaviour {
	public Image su;

	public Image suying;
	public GameObject zhepanl;

	public GameObject suMax;

	public GameObject lizi;
	public GameObject dailybtnobj;

	private AsyncOperation async;

	void Awake(){
		ShareClass.zhepanl = zhepanl;
		ShareClass.scen = "Start";
		ShareClass.guan = -1;
	}

	IEnumerator Preload(){
	 	async = SceneManager.LoadSceneAsync("Game");
		async.allowSceneActivation = false;
		while (async.progress < 0.9f) yield return null;
		// These scenes are queued only after "Game" has finished loading.
		PreLoading.instance.ScenePreAdd ("Setting");
		PreLoading.instance.ScenePreAdd ("quit");
	}
	// Use this for initialization
	void Start () {
		Discount.backevent+= new DelSendMsg(Discount_backevent);

		ShareClass.changeEvent+= new DelSendMsg(ShareClass_changeEvent);

		ShareClass.zhepanlEvent+=new ActiveSet(zhenpset);

		ShareClass_changeEvent ();

		Discount.Isopen ();
	
		StartCoroutine (Preload());
	}
	void zhenpset(bool flag){
		// The particle object is hidden while the overlay flag is true.
		lizi.SetActive (!flag);
	}
	void Discount_backevent ()
	{
		gengxpanl.gxts();
	}
	
	void ShareClass_changeEvent ()
	{
		Sprite spr = suye.Growsprite ();
		su.sprite = spr;
		suying.sprite = spr;
		// The suMax marker is shown only when the grow count is exactly 19.
		if (suye.GetGrownum == 19) {
			suMax.SetActive(true);

		}else
		{
			suMax.SetActive(false);

		}
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(tanchuang.ishaveNowPopup()){
				tanchuang.nowPopup.tyback();
			}else{
				quitPanl.open();
			}
		}
	}
	public void play(){

		PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
		ReadChapter.read();
		PreLoading.instance.SceneClear();
		// async is set only after Preload has run from Start, so play must not be called before
		// Start.
		async.allowSceneActivation = true;

	}
	public void setbtn(){
		SettingP.Opentn ("Setting");
	
	}
	void OnApplicationPause(bool pauseStatus) {
		if (!pauseStatus) {
			// The discount check runs again each time the app resumes, not when it is paused.
			Discount.Isopen();
			
		}
	}

	void OnDestroy(){
		ShareClass.changeEvent -= new DelSendMsg(ShareClass_changeEvent);
		ShareClass.zhepanlEvent-=new ActiveSet(zhenpset);
		Discount.backevent -= new DelSendMsg(Discount_backevent);
	}
}
