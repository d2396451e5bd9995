/*
 * One button of the level list: set shows the label n and frames it by how num compares with the
 * latest level; ToGame opens scene Game on level num.
 */
using UnityEngine;
using UnityEngine.UI;

public class Guanlevel : MonoBehaviour {
	public Text levelT;
	public Image kuang;
	public Sprite[] kspr;
	int guannum;

	public void set(int num, int n){
		guannum = num;
		levelT.text = n.ToString ();
		int latest = cross.model.LevelManager.GetLatestLevel ();
		Button button = GetComponent<Button> ();
		if (num == latest) {
			kuang.sprite = kspr [0];
			button.interactable = true;
		} else if (num < latest) {
			kuang.sprite = kspr [1];
			button.interactable = true;
		} else {
			// Later levels keep their frame sprite but grey out and can't be pressed.
			levelT.color = new Color (0.5f, 0.5f, 0.5f, 1);
			button.interactable = false;
		}
	}

	public void ToGame(){
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		ShareClass.guan = guannum;
		PreLoading.instance.loadScene ("Game");
	}
}
