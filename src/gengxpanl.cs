/*
 * Shows a notice popup whose mode lives in the static flag. gxts sets flag to 2 when NewCelue
 * reports more reminders than the stored count, then opens the panel; otherwise it may open Daily.
 * Start fills the texts from localised keys when flag is 1 and from NewCelue's update content
 * otherwise, hiding the close button when the remind count is 100. callback sets flag to -1, so
 * later gxts calls skip the panel.
 */
using Language;
using UnityEngine;
using UnityEngine.UI;

public class gengxpanl : tanchuang {
    public Text title;
    public Text content;
    public Text button;
    public GameObject guanbtn;
    static int flag = 0;//0表示棋什么都不做,1表示做原来的事,2表示更新提示;
    void Start() {
        if (flag == 1) {
            title.text = LanguageService.Instance.GetStringByKey("What's NEW", string.Empty);
            content.text = LanguageService.Instance.GetStringByKey("WoatContent", string.Empty);
            button.text = LanguageService.Instance.GetStringByKey("Got it", string.Empty);
        } else {
            int times = NewCelue.single.getRemindTimes();
            // Expects title, body and button text at indices 0, 1 and 2.
            string[] contentstr = NewCelue.single.getUpdateContent();
            title.text = contentstr[0];
            content.text = contentstr[1];
            button.text = contentstr[2];
            if (times == 100) {
                guanbtn.SetActive(false);
            }
        }
    }
    public static void gxts() {
        if (flag == 0) {
            int times = NewCelue.single.getRemindTimes();
            int pretimes = PlayerPrefs.GetInt("remindversion4_0");
            if (times > 0 && pretimes < times) {
                flag = 2;
            }
        }
        if (flag > 0)
            CreatPrefabsForName("gengxPanl", 0, true);
        else {
            if (giftPanl.giftday() == false && Daily.dailytype >= 1)
                Daily.Open();
        }
    }

    public void getorUpdate() {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        if (flag == 2) {
            ShareClass.rate();
        }
        // With the close button hidden, the panel stays open after this tap, though flag 2 still
        // calls ShareClass.rate first.
        if (guanbtn.activeSelf)
            callback();
    }
    public void guan() {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        if (guanbtn.activeSelf) {
            backAction(transform, 0);
        }
    }
    protected override void callback() {
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
        if (giftPanl.giftday() == false && Daily.dailytype >= 1)
            Daily.Open();
        flag = -1;
    }
    private void OnEnable() {
        nowPopup = this;
    }
    public override void tyback() {
        base.tyback();
        guan();
    }
}
