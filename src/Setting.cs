/*
 * Settings panel with the same PlayerPrefs "Sound" toggle as Pause. It also shows a flag sprite
 * for the current language and refreshes it whenever ShareClass.changeEvent is raised.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : setsecendP {
	public GameObject soundobj;

	public Image langueIm;
	// Use this for initialization
	void Start () {
		type = PlayerPrefs.GetInt ("Sound");
		if (type == 0) {
			soundobj.SetActive(false);
		}else{
			soundobj.SetActive(true);
		}
		// The handler runs once right away so the flag is correct before any change event arrives.
		ShareClass.changeEvent += new DelSendMsg(ShareClass_changeEvent);
		ShareClass_changeEvent ();
	}

	void ShareClass_changeEvent ()
	{
		// languageNow must be a valid index into Contryspr.
		langueIm.sprite = Contryspr [ShareClass.languageNow];
	}

	public void sound(){
		if (type == 1) {
			type = 0;
			soundobj.SetActive(false);
		}else{
			type =1;
			soundobj.SetActive(true);
		}
		PlayerPrefs.SetInt ("Sound", type);
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
	}

	void OnDestroy(){
		// Removing a new delegate still unsubscribes, because delegates compare equal by target
		// and method.
		ShareClass.changeEvent -= new DelSendMsg(ShareClass_changeEvent);
	}
}
