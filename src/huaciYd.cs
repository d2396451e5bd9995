/*
 * Guides the first swipe. init picks a three-letter level word and the three keys that spell it.
 * Start lifts those keys above the overlay, draws two lines between them and loops a hand moving
 * along the path. syd stays true while the guide is open, and guan returns the keys to the key
 * panel, clears their huacflag and hides the guide.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class huaciYd : tanchuang {
    public RectTransform xian1;//线1
    public RectTransform xian2;//线2
    public int length;
    private KeyParent start, middle, finish;
    private Transform valuePanl;
    private Transform keypanl;
    public Text t;
    public RectTransform shou;
    private DG.Tweening.Sequence sAction;
    private ValueParent[] value;
    public static bool syd = false;
    void Start() {
        transform.localPosition = new Vector3(0f, -452f, 0f);
        init();
        valuePanl = valueKeyarry.single.valuePanl;
        keypanl = valueKeyarry.single.keyPanl;
        PlayerPrefs.SetInt("huaciyd", 1);
        syd = true;
        start.huacflag = true;
        middle.huacflag = true;
        finish.huacflag = true;
        start.transform.SetParent(transform);
        middle.transform.SetParent(transform);
        finish.transform.SetParent(transform);
        // Each SetAsFirstSibling puts its key before the previous one, ending in the order finish,
        // middle, start ahead of the other children.
        start.transform.SetAsFirstSibling();
        middle.transform.SetAsFirstSibling();
        finish.transform.SetAsFirstSibling();
        xianwz(start.GetComponent<RectTransform>(), middle.GetComponent<RectTransform>(), xian1);
        xianwz(middle.GetComponent<RectTransform>(), finish.GetComponent<RectTransform>(), xian2);
        sAction = DG.Tweening.DOTween.Sequence();
        shou.localPosition = start.transform.localPosition;
        // The hand moves for 1.5 s to each key, then fades over 0.5 s, and the sequence restarts
        // forever.
        sAction.Append(shou.DOLocalMove(middle.transform.localPosition, 1.5f));
        sAction.Append(shou.DOLocalMove(finish.transform.localPosition, 1.5f));
        Image shouim = shou.GetComponent<Image>();
        sAction.Append(shouim.DOFade(0, 0.5f));
        sAction.SetLoops(-1, DG.Tweening.LoopType.Restart).OnComplete(() => { shouim.color = Color.white; });

    }
    private void init() {
        string word = GameScene.single.LevelWord[0];
        // Falls back to the first three-letter word in LevelWord. The letters are then read as
        // v[0] to v[2].
        if (word.Length != 3) {
            for (int i = 1; i < GameScene.single.LevelWord.Length; i++) {
                if (GameScene.single.LevelWord[i].Length == 3) {
                    word = GameScene.single.LevelWord[i];
                    break;
                }
            }
        }
        char[] v = word.ToCharArray();
        List<KeyParent> kl = GameScene.single.getkeylist;
        start = kl.Find((KeyParent s) => { return s.tvalue == v[0].ToString(); });
        // Each later match excludes keys already chosen, so a repeated letter maps to a different
        // key.
        middle = kl.Find((KeyParent s) => { return s.tvalue == v[1].ToString() && s != start; });
        finish = kl.Find((KeyParent s) => { return s.tvalue == v[2].ToString() && s != start && s != middle; });
        string humstr = Language.LanguageService.Instance.GetStringByKey("HelpYd", string.Empty);
        t.text = string.Format(humstr, v[0], v[1], v[2], word);
        value = GameScene.single.Wordv[0];
    }
    public static void Open() {
        CreatPrefabsForName("huaciYd", 0, false);
    }
    private void xianwz(RectTransform start, RectTransform finish, RectTransform xian) {
        // Places the line at start, stretches it to the distance between the centres and turns it
        // to their angle, with its width taken from length. For example, from (0,0) to (100,100)
        // it gets a length of about 141.4 and 45 degrees.
        Vector2 fenter = finish.anchoredPosition;
        Vector2 stenter = start.anchoredPosition;
        xian.anchoredPosition = stenter;
        Vector2 dirsize = fenter - stenter;
        float ang = Mathf.Atan2(dirsize.y, dirsize.x) * 180 / Mathf.PI;
        float len = Mathf.Sqrt(dirsize.y * dirsize.y + dirsize.x * dirsize.x);
        xian.sizeDelta = new Vector2(len, length);//统一
        xian.rotation = Quaternion.Euler(0, 0, ang);
    }
    public void guan() {
        syd = false;
        start.transform.SetParent(keypanl);
        middle.transform.SetParent(keypanl);
        finish.transform.SetParent(keypanl);
        start.huacflag = false;
        middle.huacflag = false;
        finish.huacflag = false;
        start = null;
        finish = null;
        sAction.Kill();
        // Moves the first two cells of the first word back under valuePanl.
        for (int i = 0; i < 2; i++) {
            value[i].transform.SetParent(valuePanl);
        }
        value = null;
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
    }
    private void OnEnable() {
        nowPopup = this;
    }
    public override void tyback() {
        base.tyback();
        guan();
    }
}
