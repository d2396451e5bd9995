/*
 * Settings panel with a sound toggle: the saved "Sound" value picks the soundspr image, and each
 * press flips the value between 0 and 1, saves it and plays a click. It subscribes to
 * ShareClass.changeEvent on Start, calls the handler once, and unsubscribes when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;

public class theme_Setting : setsecendP {
    public Image soundIm;
    public Sprite[] soundspr;
    // Start is called before the first frame update
    void Start() {
        type = PlayerPrefs.GetInt("Sound");
        soundIm.sprite = soundspr[type];
        ShareClass.changeEvent += ShareClass_changeEvent;
        ShareClass_changeEvent();
    }

    private void ShareClass_changeEvent() {
    }

    public void sound() {
        // Only 1 becomes 0; any other value, including a missing key read as 0, becomes 1.
        if (type == 1) {
            type = 0;
        } else {
            type = 1;
        }
        soundIm.sprite = soundspr[type];
        PlayerPrefs.SetInt("Sound", type);
        Psound.playsound(SoundEnum.SoundClick);
    }

    void OnDestroy() {
        ShareClass.changeEvent -= ShareClass_changeEvent;
    }
}
