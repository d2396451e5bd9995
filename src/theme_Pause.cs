/*
 * Pause panel whose sound toggle flips the saved "Sound" preference between 0 and 1 and shows
 * soundspr at that index, and whose quit loads the "Start2" scene through PreLoading.
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;

public class theme_Pause : PauseParent {
    public Image soundIm;
    public Sprite[] soundspr;
    public mianbsz mianb;
    // Start is called before the first frame update
    void Start() {
        // A missing key reads as 0, and the value indexes soundspr, so it needs entries for 0 and
        // 1.
        type = PlayerPrefs.GetInt("Sound");
        soundIm.sprite = soundspr[type];

        mianb.sc();
    }

    public void quit() {
        Psound.playsound(SoundEnum.SoundClick);
        PreLoading.instance.loadScene("Start2");
    }

    public void sound() {
        if (type == 1) {
            type = 0;
        } else {
            type = 1;
        }
        soundIm.sprite = soundspr[type];
        PlayerPrefs.SetInt("Sound", type);
        Psound.playsound(SoundEnum.SoundClick);
    }
}
