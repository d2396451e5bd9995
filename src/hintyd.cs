/*
 * Runs the hint guide. yd stores the type in a static field and creates the prefab, and Start
 * reads it to choose the single hint button (type 0) or the multi-hint button. Start moves the
 * letter panel and that button under this popup, remembering their parents, hides the button's
 * Text child and puts freeobj on it. guanbi moves all of them back and hides the overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class hintyd : tanchuang {
    private Transform Vparent;
    private Transform Hparent;
    private Transform ValuePanl;
    private Transform Hint;
    private GameObject Ht;
    private DG.Tweening.Sequence Saction;
    public Transform shou;//手  
    public Transform freeobj;//free
    private static int type;
    public GameObject[] contentobj;
    public Text Multext;
    void Start() {
        ValuePanl = valueKeyarry.single.valuePanl;
        Vparent = ValuePanl.parent;
        ValuePanl.SetParent(transform);

        if (type == 0) {
            Hint = Mulhint.single.hintTran;
            // Marks the single-hint guide as shown.
            PlayerPrefs.SetInt("hintyd", 1);
        } else {
            ValuePanl.SetAsFirstSibling();
            Hint = Mulhint.single.mulhintTran;
            contentobj[0].SetActive(false);
            contentobj[1].SetActive(true);
            // Multi-hint mode shows the second content object, formatted with Mulhint's selected
            // key.
            Multext.text = string.Format(Language.LanguageService.Instance.GetStringByKey("MulhintydContent", string.Empty), Mulhint.single.seletkey);
        }
        Hparent = Hint.parent;
        Hint.SetParent(transform);
        Hint.SetAsLastSibling();
        Ht = Hint.Find("Text").gameObject;
        Ht.SetActive(false);
        freeobj.SetParent(Hint);
        freeobj.localPosition = Vector2.zero;
        shoudong();
    }
    public static void yd(int _type) {
        type = _type;
        CreatPrefabsForName("hintyd", 0, false);
    }
    public void shoudong() {
        Saction = DG.Tweening.DOTween.Sequence();
        shou.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        // Pulses the hand between 1.05 and 0.95 every half second, restarting forever.
        Saction.Append(shou.DOScale(0.95f, 0.5f));
        Saction.Append(shou.DOScale(1.05f, 0.5f));
        Saction.SetLoops(-1, DG.Tweening.LoopType.Restart);
    }
    public void guanbi() {
        ValuePanl.SetParent(Vparent);
        Ht.SetActive(true);
        Hint.SetParent(Hparent);
        ShareClass.zhepanlset(false);
        freeobj.SetParent(transform);
    }
    private void OnEnable() {
        nowPopup = this;
    }
    public override void tyback() {
        base.tyback();
        guanbi();
    }
}
