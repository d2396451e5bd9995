/*
 * Three-page help popup whose pages sit along rect at local x 0, -800 and -1600. Update turns a
 * mouse press and release into a swipe direction. Arrow buttons call Buttonadd. Both paths go
 * through indexchange, which clamps the page index, tweens rect to that page, and once the tween
 * completes updates the dot sprites and arrow buttons.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class helpParent : tanchuang {
    public RectTransform shou;
    public GameObject[] btn;
    public Image[] dian;
    public Sprite[] im;
    public RectTransform rect;
    public GameObject Bezierxian;
    public ScrollRect Srect;
    float sposx;
    float jposx;
    /// <summary>
    /// Set by Buttonadd so that the next mouse release is not also read as a swipe.
    /// </summary>
    bool f;
    int type;
    void Update()
    {
        // A new press stops any running slide and records where the drag starts.
        if (Input.GetMouseButtonDown(0)) {
            rect.DOKill();
            sposx = Input.mousePosition.x;
        }
        if (Input.GetMouseButtonUp(0)) {
            if (f)
            {
                f = false;
                return;
            }
            jposx = Input.mousePosition.x;
            // A release with no horizontal movement re-snaps to the current page.
            if (jposx == sposx)
            {
                indexchange(0);
                return;
            }
            // Dragging rightward (end x greater than start x) goes back one page; dragging
            // leftward goes forward.
            if (sposx < jposx) {
                indexchange(-1);
            } else {
                indexchange(1);
            }
        }
    }

    public void Buttonadd(int n)
    {
        indexchange(n);
        f = true;
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
    }
    void indexchange(int n) {
        type += n;
        // Out-of-range steps are pulled back to the end page and return at once, with no slide and
        // no dot update.
        if (type > 2)
        {
            type = 2;
            return;
        }
        if (type < 0) {
            type = 0;
            return;
        }
        // Dots are reset only for a real page step; after the move, only the new page's dot is set
        // to im[1].
        if (n != 0)
        {
            for (int i = 0; i < 3; i++)
            {
                dian[i].sprite = im[0];
            }
        }
        float x;
        float time;
        if (type == 0)
        {
            btn[1].SetActive(false);
            x = 0;
            // Slide time is 0.3 s per 800 units still to travel. For example, from x -400 back to
            // page 0: -0.3*-400/800 = 0.15 s.
            time = -0.3f * rect.anchoredPosition.x / 800;
        } else if (type == 1) {
            x = -800;
            float a;
            // Distance to -800 is its absolute value, taken from either side of page 1.
            if(rect.anchoredPosition.x<-800)
            a = -800-rect.anchoredPosition.x;
            else a = 800+rect.anchoredPosition.x;
            time = 0.3f* a / 800;
            if (Bezierxian != null) {
                Bezierxian.SetActive(false);
            }
        } else
        { 
            btn[0].SetActive(false);
            x = -1600;
            time = 0.3f * (rect.anchoredPosition.x+1600) / 800;
        }
        // The target is a local x while the distances above are read from anchoredPosition.
        rect.DOLocalMoveX(x, time).OnComplete(() =>
        {
            SetActiveBtnAfterMove(type);
            dian[type].sprite=im[1];
            if (Bezierxian != null && type == 0)
            {
                Bezierxian.SetActive(true);
            }
        });
    }
    void SetActiveBtnAfterMove(int i) {
        // Page 0 shows only btn[0], page 2 shows only btn[1], and the middle page shows both.
        if (type == 0)
        {
            btn[0].SetActive(true);
        }
        else if (type == 2)
        {
            btn[1].SetActive(true);
        }
        else {
            btn[0].SetActive(true);
            btn[1].SetActive(true);
        }
    }
    public static void Helpbtn() {
        CreatPrefabsForName("Help",0f, true);
    }
    public void skip()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        backAction(transform);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }
    void OnEnable()
    {
        nowPopup = this;
        // Scrolling stays off for 0.3 s after the popup appears, then srectenable turns it back
        // on.
        Srect.enabled = false;
        Invoke("srectenable", 0.3f);
    }
    void srectenable() {
        Srect.enabled = true;
    }
    public override void tyback()
    {
        base.tyback();
        skip();
    }
}
