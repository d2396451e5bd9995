/*
 * Pause panel. It keeps the inherited sound flag in sync with PlayerPrefs "Sound" and can return
 * to the "Guan" scene.
 */
using UnityEngine;

public class Pause : PauseParent {
	public GameObject soundobj;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so sound starts shown as off until it is saved as 1.
		type = PlayerPrefs.GetInt ("Sound");
		if (type == 0) {
			soundobj.SetActive(false);
		}else{
			soundobj.SetActive(true);
		}
	}

	public void quit()
	{
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		PreLoading.instance.loadScene ("Guan");
	}

	public void sound(){
		// Any value other than 1 is treated as off and turns on.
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

}
