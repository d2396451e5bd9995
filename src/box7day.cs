/*
 * Shows a seven-day reward panel that reads a stored day counter, turns it into today's index
 * (counter % 7), lays out seven day tiles as claimed, current or upcoming, and lets the player
 * claim today's coins from arr once. Shared state ties the methods together: num is today's index,
 * now is the tile currently selected, and signtype is 0 before the claim and 1 after it. sign
 * awards the coins, advances the stored counter and, 2.8 s later, AfterSign reveals guanbtn and
 * selects the next day. daybtn moves the selection: DayIszhank resizes the old and new tiles,
 * zhishiPosition moves the indicator, and setCointext and the sign button text follow.
 */
using UnityEngine;
using System;
using DG.Tweening;
using static PlaySound;
using UnityEngine.UI;
using Language;

public class box7day : tanchuang
{
    public Sprite[] imspr;
    /// <summary>
    /// Coins per day index 0..6; for example, index 3 pays 60 and the seventh day pays 120.
    /// </summary>
    int[] arr=new int[]{30,40,50,60,70,90,120};
	private int days;
	private int coins;
	
	public Image zhiShiIm;
	public int zhishiy;
	public GameObject guanbtn;
	/// <summary>
	/// mysqu holds the latest tile bounce, and liwu holds the endless gift box pulse that
	/// Signenable pauses and restarts.
	/// </summary>
	private Sequence mysqu;
	private	Sequence liwu;
	/// <summary>
	/// num is today's index; now starts equal to it and then tracks the selected tile.
	/// </summary>
	private int num;
	private int now;
	/// <summary>
	/// 0 until today's reward is claimed, 1 afterwards; many sprite and text choices branch on it.
	/// </summary>
	private int signtype;
	public Image giftIm;
	public Image giftboxIm;
	public RectTransform coinstext;
	public Text Daytext;
	public Text giftTishi;
	public Button signbtn;
	public Text signtext;
	public GameObject beijiguang;
    
    /// <summary>
    /// AfterSign clears this so that its own call to daybtn skips the click sound and Buttonclick;
    /// daybtn then sets it back to true.
    /// </summary>
    private bool sflag=true;
	private string[] contentarr;
    private static bool firstflag;
	/// <summary>
	/// Fetched lazily in Signenable, and only when Theme is not 0.
	/// </summary>
	private Saoguangbtn saobtn;
    void Start()
    {
        init();
        firstflag = true;
    }
	protected void init() {
        giftpanldong(num, 0.3f);
        // daybtn uses element 0 as a format and element n+1 as its argument for a future day n, so
        // the localized string is expected to hold eight comma-separated parts.
        contentarr = LanguageService.Instance.GetStringByKey("DayBoxcontent1").Split(new char[] { ','});
        // GetInt returns 0 when the key is missing, and the % 7 on the next line keeps the index
        // within 0..6 even if the stored value is larger.
        days = PlayerPrefs.GetInt("serialday4_7");
        num = days % 7;
        now = num;
        coins = arr[num];
        if (ShareClass.Theme!=0)
        {
            // The width grows by 100 per claimed day plus 65, which matches the indicator's x in
            // zhishiPosition; for example, num 2 gives 265.
            transform.Find("line/line1").GetComponent<RectTransform>().sizeDelta = new Vector2(100 * num + 65, 10);
        }
        
        signtext.text=LanguageService.Instance.GetStringByKey("Open").ToUpper();

        zhishiPosition(num);
        // Days before today get a dimmed label, a 40-wide check mark, and hidden coin and glow;
        // today gets an enlarged 130 tile with its amount; later days show their amount with the
        // glow made clear.
        for (int i = 0; i < 7; i++)
        {
            string day = string.Format("day panl/day{0}", i + 1);
            if (i < num)
            {
                Text daytext= transform.Find(day + "/day").GetComponent<Text>();
                daytext.text = string.Format("{0}{1}", daystr(), i + 1);

                if (ShareClass.Theme==0)
                    daytext.color=new Color(1,1,1,0.5f);
                transform.Find(day + "/gou").GetComponent<RectTransform>().sizeDelta = new Vector2(40, 32);
                transform.Find(day + "/coin").gameObject.SetActive(false);
                transform.Find(day + "/guang").gameObject.SetActive(false);
                transform.Find(day).GetComponent<Image>().sprite = imspr[7];
            }
            else if (i == num)
            {
                Text daytext = transform.Find(day + "/day").GetComponent<Text>();
                // The enlarged tile puts a space between the label and the number, while the other
                // tiles do not; DayIszhank follows the same rule when it swaps sizes.
                daytext.text = string.Format("{0} {1}", daystr(), i + 1);
                daytext.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 36);
                Text cointext = transform.Find(day + "/coin").GetComponent<Text>();
				cointext.text = arr[i].ToString();
                cointext.fontSize = 30;
                Transform guang=transform.Find(day + "/guang");
                guang.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 120);
                Transform dayim = transform.Find(day);
                // The last day (index 6) keeps its own sprite rather than the shared current-day
                // one.
                if(i!=6)
                    dayim.GetComponent<Image>().sprite = imspr[10];
                dayim.GetComponent<RectTransform>().sizeDelta = new Vector2(130, 130);

            }
            else
            {
                Text daytext = transform.Find(day + "/day").GetComponent<Text>();
                daytext.text = string.Format("{0}{1}", daystr(), i + 1);
                Text cointext = transform.Find(day + "/coin").GetComponent<Text>();
                if(i!=6)
                transform.Find(day + "/guang").GetComponent<Image>().color = Color.clear;
				cointext.text = arr[i].ToString();
            }
        }
		liwuaction ();
	}
	private string daystr()
    {
        string dys = LanguageService.Instance.GetStringByKey("Day");
        // Capitalizes only the first character, so "DAY" becomes "Day"; an empty localized string
        // would make Substring throw.
        dys = dys.Substring(0, 1)+dys.Substring(1).ToLower();
        return dys;
    }
	/// <summary>
	/// navigation
	/// </summary>
	void zhishiPosition(int n)
	{
      // The x position steps 100 per tile from 65, so n = 3 places the indicator at 365.
      zhiShiIm.rectTransform.anchoredPosition = new Vector2(n * 100f+65, zhishiy);
      // The highlighted sprites are used only while the indicator points at today and the reward
      // is still unclaimed.
      if (n == num && signtype == 0)
      {
          zhiShiIm.sprite = imspr[12];
          giftIm.sprite = imspr[4];
      }
      else
      {
          zhiShiIm.sprite = imspr[11];
          giftIm.sprite = imspr[3];
      }
	}
    /// <summary>
    /// pullup
    /// </summary>
	void giftpanldong(int n,float delay=0)
	{
        zhishiPosition(n);
        // Each call builds a new 0.3 s squash on Y (1.05, 0.95, back to 1), delayed by delay
        // seconds; init passes 0.3.
        mysqu = DOTween.Sequence();
        Transform im;
        // Theme 0 animates the parent of giftIm rather than giftIm itself.
        if (ShareClass.Theme == 0)
            im = giftIm.transform.parent;
        else
            im = giftIm.transform;
            mysqu.Append(im.DOScaleY(1.05f, 0.1f).SetEase(Ease.Linear));
            mysqu.Append(im.DOScaleY(0.95f, 0.1f).SetEase(Ease.Linear));
            mysqu.Append(im.DOScaleY(1f, 0.1f).SetEase(Ease.Linear));
        mysqu.SetDelay(delay);
    }
    /// <summary>
    /// giftbox 
    /// </summary>
	void liwuaction()
    {
        liwu = DOTween.Sequence();
        liwu.Append(giftboxIm.transform.DOScale(1.05f, 0.3f).SetEase(Ease.Linear));
        liwu.Append(giftboxIm.transform.DOScale(0.95f, 0.3f).SetEase(Ease.Linear));
        liwu.Append(giftboxIm.transform.DOScale(1f, 0.3f).SetEase(Ease.Linear));     
        // Pausing resets the scale to one so that a disabled button does not leave the box frozen
        // mid-pulse.
        liwu.OnPause(() =>
       {
           giftboxIm.transform.localScale = Vector2.one;
       });
        // -1 makes the 0.9 s pulse repeat forever; only Signenable pauses and restarts it.
        liwu.SetLoops(-1);
    }
    /// <summary>
    /// Button click
    /// </summary>
	public void sign()
    {
        PlaySound.Psound.playsound(SoundEnum.SoundClick);
        // Disabling also pauses liwu, so this also stops the box pulse; it also keeps a second tap
        // from claiming twice.
        Signenable = false;
        giftboxIm.sprite = imspr[1];
        // With signtype still 0 and n equal to num, this sets the coin text alpha to 0 so that the
        // fade below starts from invisible.
        setCointext(num);
        CanvasGroup cangroup=coinstext.GetComponent<CanvasGroup>();
        // Fades the alpha to 1 over 1 s while raising the text from y 80 to 240; at alpha 0.5 it
        // sits at 160.
        DOTween.To(()=>cangroup.alpha,x=>cangroup.alpha=x,1,1)
            .OnUpdate(()=>
            {
                coinstext.anchoredPosition = new Vector2(0, 80+160*cangroup.alpha);
            });
        Transform day = transform.Find(string.Format("day panl/day{0}", num+1));
        if(ShareClass.Theme==0)
        {
            Text dtex=day.Find("day").GetComponent<Text>();
            dtex.color=new Color(1,1,1,0.5f);
        }
        day.GetComponent<Image>().sprite = imspr[8];
        day.Find("coin").gameObject.SetActive(false);
        day.Find("guang").gameObject.SetActive(false);
        RectTransform gou = day.Find("gou").GetComponent<RectTransform>();
        Vector2 size = new Vector2(0, 32);
        // The check mark grows from width 0 to 40 in 0.3 s; signtype becomes 1 only once this
        // tween updates.
        DOTween.To(()=>size.x,x=>size.x=x,40,0.3f)
            .OnUpdate(()=>
            {
                gou.sizeDelta = size;
                signtype = 1;
            });
        scjinbi.single.addcoin(arr[num], giftboxIm.transform,0.3f);
        // Wraps after the seventh claim: a stored 6 becomes 0, so the next visit starts the cycle
        // again.
        PlayerPrefs.SetInt("serialday4_7",(PlayerPrefs.GetInt("serialday4_7",0)+1)%7);
        Invoke("AfterSign",2.8f);
	}

    void AfterSign()
    {
        // daybtn and guan ignore input while guanbtn is inactive, so showing it here unlocks both.
        guanbtn.SetActive(true);
        // On the last day there is no next tile to move to.
        if(num!=6)
        {
            sflag=false;
			daybtn (num + 1);
        }
    }
    void setCointext(int n)
    {
        Vector2 vec;
       // Indices above 4 get a wider box (226, or 160 in Theme 0) than earlier ones (204, or 140).
       if(n>4)
       {
         vec=new Vector2(226,60);
         if(ShareClass.Theme==0)
             vec.x=160;
       }
       else
       {
         vec=new Vector2(204,60);
         if(ShareClass.Theme==0)
             vec.x=140;
       }
       coinstext.sizeDelta=vec;
       coinstext.GetComponent<Text>().text=string.Format("+ {0}",arr[n]);

        // An alpha of 0 hides the coin text for today while it is unclaimed, since sign fades it
        // in, and for tomorrow; every other tile shows it at y -180.
        int cantype=1;
        bool gq=false;
        if (n == num)
        {
            if (signtype == 0)
            {
                cantype = 0;
                Daytext.gameObject.SetActive(false);
                gq =true;
            }
            else
            {
                Daytext.gameObject.SetActive(true);
                Daytext.text = string.Format("{0} {1}",daystr(), n+1);
                coinstext.anchoredPosition=new Vector2(0,-180);
            }
        }

        else if (n == num + 1)
        {
            cantype = 0;
            Daytext.gameObject.SetActive(true);
            Daytext.text = LanguageService.Instance.GetStringByKey("tomorrowContent");
        }
        else
        {
            Daytext.gameObject.SetActive(true);
            Daytext.text = string.Format("{0} {1}",daystr(), n+1);
            coinstext.anchoredPosition=new Vector2(0,-180);
        }
        CanvasGroup group=coinstext.GetComponent<CanvasGroup>();
        group.alpha=cantype;
		// The background glow shows only for today while it is unclaimed.
		if(beijiguang.activeSelf!=gq)
        beijiguang.SetActive(gq);
    }
	
    /// <summary>
    /// Write-only: it sets the button's interactable state and, when Theme is not 0, raises or
    /// lowers saobtn; it also restarts liwu from the start or pauses it, so liwu must already exist
    /// from init.
    /// </summary>
    bool Signenable
	{
		set{
			signbtn.interactable=value;
			if(saobtn==null&&ShareClass.Theme!=0)
			{
				saobtn=signbtn.GetComponent<Saoguangbtn>();
			}
			if(value)
			{
				if(ShareClass.Theme!=0)
				saobtn.up();
			liwu.Restart(true,-1);
			}
			else
			{
				if(ShareClass.Theme!=0)
				saobtn.down();
			liwu.Pause();
			}
		}
	}
	public void daybtn(int n)
    {
        // Taps are ignored until guanbtn is active.
        if (!guanbtn.activeSelf)
            return;
        if (sflag)
        {
        PlaySound.Psound.playsound(SoundEnum.SoundClick);
		Buttonclick(n);
        } else {
            sflag = true;
        }
        giftpanldong(n);
    	// Selecting the tile that is already selected only replays the bounce.
    	if (n == now)
    		return;
    	DayIszhank(true, n);
    	DayIszhank(false, now);
        now = n;
		Signenable=false;
		bool ifgq=false;

		// The tomorrow tile shows the sign button labeled "Tomorrow" but leaves it disabled; only
		// today's unclaimed tile enables it.
		if (n == (num + 1))
		{
			signtext.text=LanguageService.Instance.GetStringByKey("Tomorrow").ToUpper();
			if(ShareClass.Theme==0)
			signtext.color=new Color(0.101960786f,0.39607844f,0.5686275f,0.5f);
			ifgq=true;
		}


		else if (n == num&&signtype==0)
		{
            Signenable = true;
			ifgq=true;
			signtext.text=LanguageService.Instance.GetStringByKey("Open").ToUpper();
			if(ShareClass.Theme==0)
				signtext.color=new Color(0.101960786f,0.39607844f,0.5686275f,1);
		}
		// Every other tile hides the sign button and shows giftTishi in its place; the active
		// state is toggled only when it differs.
		if(signbtn.gameObject.activeSelf!=ifgq)
		{
			signbtn.gameObject.SetActive(ifgq);
			giftTishi.gameObject.SetActive(!ifgq);
		}

		setCointext(n);
		if(!ifgq)
		{
        // Past days, and today once claimed, share one message; days beyond tomorrow format
        // contentarr with their own entry.
        if (n <= num)
            giftTishi.text = LanguageService.Instance.GetStringByKey("DayBoxcontent2");
        else if (n > num)
			giftTishi.text=string.Format(contentarr[0],contentarr[n+1]);
		}

        // Sprite 2 marks a reward already taken (past days, or today after signing); sprite 0
        // marks one still to come.
        if (n == num)
        {
            if (signtype == 1)
            {
                giftboxIm.sprite = imspr[2];
            }
            else
            {
                giftboxIm.sprite = imspr[0];
            }
        }
        else if (n > num)
        {
            giftboxIm.sprite = imspr[0];
        }
        else
        {
            giftboxIm.sprite = imspr[2];
        }
    }
    public void Buttonclick(int n)
    {
        // Signs only when passed 7 while the sign button is interactable.
        if (n == 7&&signbtn.interactable)
        {
            sign();
        }
        firstflag=false;
    }
    /// <summary>
    /// change size
    /// </summary>
    public void DayIszhank(bool flag,int n)
    {
        Text _daytext = transform.Find(string.Format("day panl/day{0}/day", n + 1)).GetComponent<Text>();
        Text cointext = transform.Find(string.Format("day panl/day{0}/coin", n + 1)).GetComponent<Text>();
        RectTransform day = transform.Find(string.Format("day panl/day{0}", n + 1)).GetComponent<RectTransform>();
        Image _dayim = day.GetComponent<Image>();
        Vector2 size=day.sizeDelta;
        RectTransform guang = day.Find("guang") as RectTransform;
        // true enlarges the tile to width 130 with a 120 glow, and false shrinks it to 90 with a
        // 90 glow, both over 0.3 s.
        int endWidth = !flag ? 90 : 130;
        DOTween.To(()=>size.x,x=>size.x=x,endWidth,0.3f)
            .OnUpdate(()=>
            {
                day.sizeDelta=size;
            }).OnComplete(()=>
            {
                int a = 90;
                // Sprites come in pairs, enlarged then normal: last day 14/13 (8/7 once claimed),
                // future days 6/5, today while unclaimed 10/9, and the rest 8/7.
                if(flag)
                {
                    a=120;
                    if(n==6)
                    {
                        if(n==num&&signtype==1)
                        {
                            _dayim.sprite=imspr[8];
                        }
                        else
                        _dayim.sprite=imspr[14];
                    }
                    else if(n>num)
                    _dayim.sprite=imspr[6];

                    else if(n==num&&signtype==0)
                        _dayim.sprite=imspr[10];
                    else 
                    _dayim.sprite=imspr[8];
                }
                else
                {
                    if(n==6)
                    {
                        if(n==num&&signtype==1)
                        {
                            _dayim.sprite=imspr[7];
                        }
                        else
                        _dayim.sprite=imspr[13];
                    }
                   else if(n>num)
                    _dayim.sprite=imspr[5];
                    else if(n==num&&signtype==0)
                        _dayim.sprite=imspr[9];
                    else 
                    _dayim.sprite=imspr[7];
                }
                guang.sizeDelta=new Vector2(a,a);
        });
        // The coin font size tweens from 24 to 30 when enlarging and from 30 to 24 when shrinking.
        int endFontSize = 24;
        int fontsize = 30;
        float _fw = 1;
        float _w = 80;
        float _h = 30;
        if (flag)
        {
            _daytext.text = string.Format("{0} {1}", daystr(), n + 1); 
            endFontSize = 30;
            fontsize = 24;
            _fw = -1;
            _w = 120;
            _h = 36;
        }
        else
        {
            _daytext.text = string.Format("{0}{1}", daystr(), n + 1);
        }
        float time = 0;
        DOTween.To(() => fontsize, x => fontsize = x, endFontSize, 0.3f).OnUpdate(() =>
        {
            time += Time.deltaTime;
            // The label size is recomputed each frame from that frame's deltaTime; at 0.0167 s, t
            // is about 0.056, giving a width of about 82.2 when shrinking or 117.8 when enlarging.
            float t = Time.deltaTime / 0.3f * _fw;
            Vector2 v = new Vector2(_w + 40 * t, _h + 1 * t);
            _daytext.GetComponent<RectTransform>().sizeDelta = v; ;
            cointext.fontSize = fontsize;
        }); 
    }
    public void guan()
    {
		// Closing is blocked while guanbtn is hidden, which includes the 2.8 s after a claim.
		if(!guanbtn.activeSelf)
			return;
        PlaySound.Psound.playsound(SoundEnum.SoundClick);
        backAction(transform,0);
    }
    /// <summary>
    /// Runs after backAction closes the panel.
    /// </summary>
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        Spesale.open(false);
    }

    void OnEnable()
    {
        nowPopup = this;
    }
    /// <summary>
    /// Still goes through guan, so it is ignored while guanbtn is hidden.
    /// </summary>
    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
