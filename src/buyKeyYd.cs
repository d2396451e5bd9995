/*
 * Guide to the letter-count button (prefab "buyKeyYd"). startYd opens it once, on the first level
 * from 16 on ("buykeyyd4_6" keeps that level), and sets flag; the guide lifts the button over the
 * dark panel with a pointing hand. While flag is set the button goes through btnbuy, which closes
 * the guide and buys as the button does.
 */
using UnityEngine;
using DG.Tweening;

public class buyKeyYd : tanchuang
{
    public static bool flag = false;
    public static buyKeyYd single;
    public Transform shou;
    Transform keybtn;
    Transform kparent;
    Sequence Saction;

    void Awake()
    {
        single = this;
    }

    public static void startYd()
    {
        flag = false;
        if (ShareClass.guan < 16 || PlayerPrefs.HasKey("buykeyyd4_6")) {
            return;
        }
        PlayerPrefs.SetInt("buykeyyd4_6", ShareClass.guan);
        flag = true;
        CreatPrefabsForName("buyKeyYd", 0, false);
    }

    void Start()
    {
        keybtn = GameScene.single.buykeyobj.transform;
        kparent = keybtn.parent;
        keybtn.SetParent(transform);
        keybtn.SetAsFirstSibling();
        shou.position = keybtn.position;
        Saction = DOTween.Sequence();
        Saction.Append(shou.DOScale(0.95f, 0.5f));
        Saction.Append(shou.DOScale(1.05f, 0.5f));
        Saction.SetLoops(-1, LoopType.Restart);
    }

    public void btnbuy()
    {
        guanbi();
        GameScene.single.buykeybtn();
    }

    public void guanbi()
    {
        flag = false;
        Saction.Kill();
        keybtn.SetParent(kparent);
        ShareClass.zhepanlset(false);
    }

    void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guanbi();
    }
}
