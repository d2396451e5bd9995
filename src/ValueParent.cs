/*
 * Base for one grid cell. It keeps the cell's letter and type, the words it belongs to, a star
 * overlay marking a special cell, and the scaling of its frame, overlay and particles. Subclasses
 * supply setValue and kuanforyd, which setValueAndRewardSpecialCoin wraps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
public class ValueParent : buttonevent {
    protected string value = string.Empty;
    protected RectTransform rect;
    public GameObject xingpanl;
    public Image xingying;
    public int Vtype; // 0空 1只读, 2字母，3星星
    public ParticleSystem liziobj;
    protected float vsize;
    public bool istheme=false;
    public CanvasGroup cang;
    public Image kuang;
    protected float fade=1;
    private bool isSpecialItem = false;
    protected bool starAlreadyReward = false;
    System.Collections.Generic.List<int> belongWord=new System.Collections.Generic.List<int>();
    /// <summary>
    /// Run before a cell is reused, since it clears the word list, the special mark and the reward
    /// flag.
    /// </summary>
    public virtual void Init()
    {
        belongWord.Clear();
        isSpecialItem = false;
        starAlreadyReward = false;
    }
    public void setSize(float size)
    {
        // vsize must be nonzero here; with vsize 120 and size 90, the overlay and particles scale
        // by 0.75.
        float scalenum = size / vsize;
        xingpanl.transform.localScale=new Vector3(scalenum,scalenum,1);
        if(istheme){
            // Theme cells enlarge the rect instead of scaling the frame; a size of 172 becomes
            // about 193.2.
            size=size*190/172*1.0166667f;
        }
        else{
            // The frame is scaled against 120 units, so size 60 gives 0.5.
            float kuangSize=size/120;
            kuang.transform.localScale=new Vector3(kuangSize,kuangSize,1);
        }
        liziobj.transform.localScale=new Vector3(scalenum,scalenum,scalenum);
        rect.sizeDelta=new Vector2(size,size);
        kuanforyd(0);
    }
    public void AddBelongWord(int n)
    {
        if (!belongWord.Contains(n)) {
            belongWord.Add(n);
        }
    }
    public int RandomGetBelongWord()
    {
        // Returns 0 for a cell in no word; otherwise picks evenly, since the int Random.Range
        // excludes its upper bound.
        if (belongWord.Count == 0) return 0;
        return belongWord[Random.Range(0, belongWord.Count)];
    }
    public virtual void kuanforyd(int n)
    {
    }
    public void setPosition(Vector2 vec)
    {
        rect.anchoredPosition=vec;
    }
    public virtual void setValue(string str,int type)
    {
    }
    public virtual void setValueAndRewardSpecialCoin(string str,int type)
    {
        // An unchanged type returns before both the reward and setValue.
        if (Vtype == type)
        {
            return;
        }
        // Pays only for type above 0 on a special item that has not paid yet. starAlreadyReward
        // blocks any second payment.
        if (type > 0 && IsSpecialItem()&& !starAlreadyReward)
        {
            scjinbi.single.addcoin(1, transform, 0.2f, false,true);
            starAlreadyReward = true;
        }
        setValue(str, type);
    }
    public void setxing()
    {
        xingpanl.SetActive(true);
        isSpecialItem = true;
    }
    void OnEnable()
    {
        StartCoroutine(xingAtc());
    }
    IEnumerator xingAtc()
    {
        // Pulses the star until value is non-empty, with one second to fade out and one second to
        // return to fade. The check runs once per two-second cycle, and OnEnable restarts it on
        // each enable.
        while (value == string.Empty)
        {
            xingying.DOFade(0,1);
            yield return new WaitForSeconds(1);
            xingying.DOFade(fade,1);
            yield return new WaitForSeconds(1);
        }
    }
    public void lizi()
    {
        liziobj.Play();
    }
    public bool IsSpecialItem()
    {
        return isSpecialItem;
    }
}
