/*
 * Lucky-wheel popup. chuangj clones the prefab under the shared overlay, and open picks the
 * winning segment in advance. Spain then spins the wheel to land on that segment, awards its coins
 * and closes after the spin. A light ring turns in a coroutine until the spin starts, and
 * subclasses can replace the appear, artwork and spin hooks through the virtual methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class LuckDay : tanchuang {
    public Spesale spe;
    public Transform wheeltran;
    public Button spainbtn;
    public Transform deng;
    public GameObject guanbtn;
    public Transform[] jinbis;
    private Image zhepanl;
    public Image titleim;
    private int n;
    protected int sudu = 1;
    public void chuangj(Spesale sp) {
        ShareClass.zhepanlset (true);
        // The clone, not this instance, is configured and opened. worldPositionStays is true, so
        // local position and scale are reset right after.
        Transform tran=Instantiate(transform,ShareClass.zhepanl.transform, true);
		tran.localPosition = Vector2.zero;
		tran.localScale = Vector2.one;
		LuckDay tt=tran.GetComponent<LuckDay>();
        tt.spe = sp;
        tt.open();
    }
    private void open() {
        zhepanl = ShareClass.zhepanl.GetComponent<Image>();
        zhepanl.color = new Color(0,0,0,0.8f);
        int sj = UnityEngine.Random.Range(0, 1000);
        // The last digit of 0–999 picks n: 0 gives 0 (10%), 1–2 give 1 (20%), 3 gives 2 (10%), 4
        // gives 3 (10%), 5–7 give 4 (30%) and 8–9 give 5 (20%).
        sj %= 10;
        if (sj == 0)
        {
            n = 0;
        }
        else if (sj < 3)
        {
            n = 1;
        }
        else if (sj == 3)
        {
            n = 2;
        }
        else if (sj == 4)
        {
            n = 3;
        }
        else if (sj < 8)
        {
            n = 4;
        }
        else
        {
            n = 5;
        }
        zhuanpactive();
        initim();
    }
    protected virtual void initim() {
        SpriteScriptableObject spso1 = Resources.Load<SpriteScriptableObject>(string.Format("Sprite/{0}", ShareClass.languageNow));
        spso1.Init();
        titleim.sprite = spso1.nameSpriteDir[string.Format("daily-{0}-0", ShareClass.languageNow)];
        Image be = spainbtn.transform.Find("spinim").GetComponent<Image>();
        be.sprite = spso1.nameSpriteDir[string.Format("spin-{0}-2", ShareClass.languageNow)];
    }
    public void Spain(){
        spainbtn.interactable = false;
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        int[] dd = new int[] {150,30,90,120,50,75};
        // Five full turns (1800°), plus 60° per segment, plus a jitter of -25 to 24°. For example,
        // n=2 gives 1895 to 1944, and FastBeyond360 makes every turn visible.
        int angle = UnityEngine.Random.Range (-25,25)+60*n+1080+360+360;
        wheeltran.DORotate(new Vector3(0, 0, angle), 3f, RotateMode.FastBeyond360).SetEase(Ease.InOutQuad);
        // Coin amounts run parallel to the segments, so n=2 awards 90. The close starts at 4.6 s,
        // after the 3 s spin.
        scjinbi.single.addcoin(dd[n], jinbis[n], 3f);
        backAction(transform, 4.6f);
        Spainaction();
    }
    protected virtual void zhuanpactive() {
        appearAction(transform);
        StartCoroutine ("dengzhuan");
    }
    protected virtual void Spainaction() {
		StopCoroutine("dengzhuan");
	}
    IEnumerator dengzhuan() {
        yield return new WaitForSeconds (0.3f);
        int angle = 0;
        while (true)
        {
            angle = (angle + 60) % 360;
            deng.localEulerAngles = new Vector3(0, 0, angle);
            yield return new WaitForSeconds (0.5f/sudu);
        }
    }
    public void guanbi() {
        PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
        backAction(transform); 
    }
    protected override void callback() {
        base.callback();
        ShareClass.zhepanlset(false);
        zhepanl.color = new Color(0, 0, 0, 0.4f);
        Spesale.open(false);
    }
    public override void tyback()
    {
        if (guanbtn.activeSelf)
        {
            base.tyback();
            guanbi();
        }
    }
    private void OnEnable(){
        tanchuang.nowPopup = this;
    }
}
