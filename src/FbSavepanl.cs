/*
 * Shows a save popup in one of four modes, chosen by the static type that open sets before the
 * prefab is created. -1 shows the sign-out view, 0 the save prompt, 1 the success message and any
 * other value the failure message. Each button records a backtype and closes the panel. callback
 * then hides the mask and, for backtype 2, calls ShareClass.fbbtnPosition.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;
using System;

public class FbSavepanl : tanchuang {

	public Text title;
	public Text savebtnText;	
	public Text SaveContent;	

	public GameObject saveobj;
	public GameObject sinOutobj;
	/// <summary>
	/// -1 is also accepted and is handled in popPanl as the sign-out view. popPanl reads the value
	/// once from Start, so open must set it before the prefab is created.
	/// </summary>
	private static int type;//0 游戏中点击数据储存 1 保存成功 2 保存错误
	public  int newPy;
	/// <summary>
	/// Records which button closed the panel and is read in callback: 0 for close, 1 for save, 2
	/// for quit. popPanl resets it to 0 on each opening.
	/// </summary>
	private int backtype;

	void Start()
	{
		popPanl ();
	}
	public static void open(int t)
	{
		type = t;
		CreatPrefabsForName ("FbSavepanl", 0f, true);	
	}
	private void popPanl()
	{
		backtype = 0;
		if (type == -1){ 
			this.sinOutobj.SetActive (true);
			this.saveobj.SetActive (false);
			string Title = LanguageService.Instance.GetStringByKey ("SaveOut", string.Empty);
			this.title.text = Title.ToUpper ();
		}
		else 
		{
			this.sinOutobj.SetActive (false);
			this.saveobj.SetActive (true);
			string Title = LanguageService.Instance.GetStringByKey ("Data Save", string.Empty);
			// English shows a fixed "Sign in" label, while other languages reuse the localized
			// title.
			string btnword = ShareClass.languageNow == LanguageType.English ? "Sign in" : Title;
			if (type == 0)
			{
				this.title.text = Title.ToUpper ();
				this.SaveContent.text = LanguageService.Instance.GetStringByKey ("SaveContent", string.Empty);
				this.savebtnText.text = btnword;
			} 
			else if(type == 1)
			{
				this.title.text = btnword.ToUpper();
				this.SaveContent.text = LanguageService.Instance.GetStringByKey ("SaveSuccess", string.Empty);
				this.savebtnText.text = LanguageService.Instance.GetStringByKey ("OK", string.Empty);
			}
			else 
			{
				this.title.text = LanguageService.Instance.GetStringByKey ("Fail", string.Empty).ToUpper ();
				this.SaveContent.text = LanguageService.Instance.GetStringByKey ("FailContent", string.Empty);
				this.savebtnText.text = LanguageService.Instance.GetStringByKey ("Connect", string.Empty);
			}	
		}
		ShareClass.zhepanlset(true);
		base.gameObject.SetActive (true);
		appearAction(base.transform,0f);
		// Success mode also calls fbbtnPosition as soon as the panel opens.
		if (type == 1)
		{
			ShareClass.fbbtnPosition ();
		}
	}
	public void Savebtn()
	{
		// In success mode the button only acknowledges the message, so backtype stays 0.
		if (type != 1) {
			backtype = 1;
		}
		guan ();
	}
	public void  quitFb()
	{
		backtype = 2;
		guan ();
	}
	public void  guanbtn()
	{
		backtype = 0;
		guan();
	}
	private void guan()
	{
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		backAction (base.transform, 0f);
	}
	protected override void callback ()
	{
		ShareClass.zhepanlset(false);
		base.gameObject.SetActive (false);
		if (backtype == 1)
		{
			
		}
		else if (backtype == 2)
		{	
			ShareClass.fbbtnPosition ();
		}
	}
	void OnEnable ()
	{
		tanchuang.nowPopup = this;
	}
	public override void tyback ()
	{
		base.tyback ();
		guan ();
	}


}
