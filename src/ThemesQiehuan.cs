/*
 * A theme picker popup. slect moves the highlight frame between themes in kuang. On closing, guan
 * or Theme_guan saves a changed choice to ShareClass.Theme and the "Themetype" preference, then
 * reloads a scene or restyles the current one. tyback uses isTheme to choose which of the two
 * runs.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using static PlaySound;

public class ThemesQiehuan : tanchuang {
	int type;
	public GameObject[] kuang;
	public bool isTheme = false;
	void Start()
	{
		type = ShareClass.Theme;
		// The frame index is the theme number, so kuang needs an entry for every theme.
		kuang [type].SetActive (true);
		for (int i = 0; i < zhti.Length; i++) {
			string str = string.Format ("zhutiqiehuan-{0}-{1}", i,ShareClass.languageNow);
			zhti [i].sprite = MySprite.GetLanguesprite (str);
		}
	}
	public Image[] zhti;
	public static void open()
	{
		CreatPrefabsForName ("ThemeQiehuan");
	}
	public void slect(int _type)
	{
		Psound.playsound (SoundEnum.SoundClick);
		if (type != _type) {
			kuang [type].SetActive (false);
			kuang [_type].SetActive (true);
			type = _type;
		}
	}
	public void guan()
	{
		Psound.playsound (SoundEnum.SoundClick);
		// Outside the themed scene, theme 0 just closes, and any other choice loads Game2.
		if (type != 0) {
			PreLoading.instance.loadScene("Game2");
			ShareClass.Theme = type;
			PlayerPrefs.SetInt ("Themetype", type);
		} else {
			backAction();
		}
	}
	protected override void callback() {
		ShareClass.zhepanlset (false);
	}
	public void Theme_guan()
	{
		Psound.playsound (SoundEnum.SoundClick);
		if (type != ShareClass.Theme) {
			ShareClass.Theme = type;
			PlayerPrefs.SetInt ("Themetype", type);
			// Theme 0 reloads the Game scene, while other themes restyle in place and clear the
			// overlay.
			if (type == 0) {
				PreLoading.instance.loadScene ("Game");
			} else {
                Theme_change.single.changeTheme(type);
                ShareClass.zhepanlset(false);
            }
		} else {
			backAction();
		}
	}
	void OnEnable(){
		nowPopup = this;
	}
	public override void tyback ()
	{
		base.tyback ();
		if (isTheme) {
			Theme_guan ();
		} else {
			guan ();
		}
	}
}
