/*
 * Reskins the game screen's buttons, background and hint images between theme sprite sets. type
 * starts at 1, so changeTheme(1) returns at once until another theme has been applied. Start
 * switches to theme 2 when ShareClass.Theme is 2 and publishes this instance as single.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Language;
using static PlaySound;
using CanvasArea;
using GridGenerator;
using Tiles;
using UnityEngine.SceneManagement;
using Activity;

public class Theme_change : MonoBehaviour {
    public Button shufflebtn;
    public Button epbtn;
    public Button hintBtn;
    public Button mulhintbtn;
    public Button buyKeybtn;
    public Text multext;
    public Image hintdeng;
    public Image hintyin;
    public Image bj;

    public static Theme_change single;
    SpriteScriptableObject sso;
    // Start is called before the first frame update
    int type = 1;
    void Start() {
        single = this;
        if (ShareClass.Theme == 2) {
            this.changeTheme(2);
        }
    }

    public void changeTheme(int _type) {
        if (type == _type) {
            return;
        }
        this.type = _type;
        // Each change reloads the sprite asset from Resources and calls Init before any lookup by
        // name.
        sso = Resources.Load<SpriteScriptableObject>("Sprite/theme");
        sso.Init();
        bj.sprite = sso.nameSpriteDir[string.Format("theme-bj-0{0}" , type)];
        hintdeng.sprite = sso.nameSpriteDir[string.Format("theme-deng-0{0}" , type)];
        hintyin.sprite = sso.nameSpriteDir[string.Format("theme-dengyin-0{0}" , type)];
        changebtn(shufflebtn,"shuff");
        changebtn(hintBtn,"hint");
        changebtn(epbtn,"Bonus");
        changebtn(mulhintbtn,"mulhint");
        changebtn(buyKeybtn,"buykey");
        // Theme 1 gives the multiplier text an orange tint, and any other theme a green one.
        if(type == 1) {
            multext.color = new Color(0.73333335f, 0.45490196f, 0, 1f);
        } else {
            multext.color = new Color(0.30980393f, 0.6392157f, 0, 1f);
        }
    }

    void changebtn(Button btn,string str) {
        // Example: type 2 with "shuff" looks up "theme-shuff1-02" for the normal state and
        // "theme-shuff2-02" for the pressed state.
        Sprite s1 = sso.nameSpriteDir[string.Format("theme-{0}1-0{1}",str , type)];
        Sprite s2 = sso.nameSpriteDir[string.Format("theme-{0}2-0{1}",str , type)];
        btn.GetComponent<Image>().sprite = s1;

        SpriteState ss;
        ss = default(SpriteState);
        ss.highlightedSprite = s1;
        ss.pressedSprite = s2;
        ss.disabledSprite = s1;
        btn.spriteState = ss;
    }
}
