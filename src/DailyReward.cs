/*
 * Shows a month's star progress bar with four bonus chests and lets the player claim coin rewards
 * for chests still pending in m.Getxing. init totals the stars of every day in DailySave's current
 * month, sizes the bar and marks each chest, then IshaveCoinCollect picks the first pending chest
 * and opens the reward popup over it through zhank. getCoin pays that chest's coins, removes it
 * from Getxing, saves and runs IshaveCoinCollect again; once nothing is pending it stops the popup
 * pulse, calls DailySave.removeCoinmonth and invokes CoinGetfun. m is assigned only in init, so
 * the buttons and coroutines rely on init having run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using cross.model;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;


public class DailyReward : MonoBehaviour
{
	public Text title;

	public Text sectitle;

	public RectTransform jindu;

	public Transform[] jinb;

	public Image jibxians;

	public Sprite[] jbpanspri;

	public Color Tclolr;

	public Text jbText;

	public Sprite[] jinduSpr;

	/// <summary>
	/// Bar width per star; init adds a fixed extra width for each threshold passed.
	/// </summary>
	public float mackS;

	public float coinW;

	public Text xtext;

	private MonthBean m;

	/// <summary>
	/// Chest index the popup currently sits over; -1 until zhank first runs.
	/// </summary>
	private int Pnum = -1;

	/// <summary>
	/// Set when a chest is tapped and cleared at the end of every Update, so a mouse release that
	/// Update sees while it is set does not hide the popup.
	/// </summary>
	private bool btnflag;

	/// <summary>
	/// Index of the chest whose coins are claimable; -1 when none are pending, which lets any chest
	/// be previewed.
	/// </summary>
	private int selsetnum = -1;

	public Transform jibiyun;

	public List<Image> jibiyunarr = new List<Image>();

	public List<Image> jibiyunnow = new List<Image>();

	public static DelSendMsg CoinGetfun;

	/// <summary>
	/// Star thresholds per chest index, the same values init compares against; only read for the
	/// "stars/threshold" counter.
	/// </summary>
	private int[] c = new int[]
	{
		6,
		15,
		25,
		50
	};

	/// <summary>
	/// Coin reward per chest index, shown in the popup and paid by getCoin.
	/// </summary>
	private int[] coinarr = new int[]
	{
		30,
		40,
		50,
		80
	};

	/// <summary>
	/// Endless pulse on the popup, built by panltan; paused while a pending chest is shown and
	/// killed once none remain.
	/// </summary>
	private Sequence mysqu;

	public void init(string mstr)
	{
		m = DailySave.GetCurrentMonth;
		int xingTotal = 0;
		int reached = 0;
		for (int i = 0; i < m.Days.Count; i++)
		{
			xingTotal += m.Days[i].xing;
		}
		xtext.text = xingTotal.ToString();
		Vector2 sizeDelta = jindu.sizeDelta;
		// Example: 20 stars gives 20 * mackS + 160 and reached = 2; 50 or more fixes the width at
		// 760 and marks all four chests reached.
		sizeDelta.x = xingTotal * mackS;
		if (xingTotal >= 50)
		{
			sizeDelta.x = 760f;
			reached = 4;
		}
		else if (xingTotal >= 25)
		{
			sizeDelta.x += 240f;
			reached = 3;
		}
		else if (xingTotal >= 15)
		{
			sizeDelta.x += 160f;
			reached = 2;
		}
		else if (xingTotal >= 6)
		{
			sizeDelta.x += 80f;
			reached = 1;
		}
		jindu.sizeDelta = sizeDelta;
		title.text = mstr.ToUpper() + " BONUS";
		sectitle.text = string.Format("Collect  stars to win the bonus of {0}.", mstr);
		StartCoroutine(IshaveCoinCollect(0f));
		// True only when the shown month is the current one; it picks the bar sprite and is then
		// reused in the loop as "show the counter on this chest".
		bool flag = true;
		if (DailySave.GetCurrent != DailySave.Getnow)
		{
			flag = false;
		}
		Image jinduImage = jindu.GetComponent<Image>();
		if (flag)
		{
			jinduImage.sprite = jinduSpr[1];
		}
		else
		{
			jinduImage.sprite = jinduSpr[0];
		}
		// Reached chests no longer pending count as collected and get a full tick. Trace for the
		// current month, reached = 1, Getxing = {0}: chest 0 keeps its label, chest 1 shows
		// "total/15", chests 2 and 3 hide theirs. With reached = 4, j never equals reached, so
		// c[4] is never read.
		for (int j = 0; j < 4; j++)
		{
			if (j < reached && !m.Getxing.Contains(j) && reached > 0)
			{
				jinb[j].Find("gou").GetComponent<Image>().fillAmount = 1f;
				jinb[j].Find("Text").gameObject.SetActive(value: false);
			}
			else
			{
				jinb[j].Find("gou").GetComponent<Image>().fillAmount = 0f;
				if (m.Getxing.Contains(j))
				{
					flag = true;
				}
				else if (j == reached && flag)
				{
					flag = true;
					jinb[j].Find("Text").GetComponent<Text>().text = $"{xingTotal}/{c[j]}";
				}
				else
				{
					flag = false;
				}
				jinb[j].Find("Text").gameObject.SetActive(flag);
			}
		}
		// The glow coroutine is started by name so this call can stop a copy left by an earlier
		// init.
		StopCoroutine("guangyun");
		StartCoroutine("guangyun");
		panltan();
	}

	private void Update()
	{
		// Tapping elsewhere hides the popup only when nothing is pending, so a claimable chest's
		// popup stays open.
		if (Input.GetMouseButtonUp(0) && selsetnum == -1 && !btnflag)
		{
			jibxians.gameObject.SetActive(value: false);
		}
		btnflag = false;
	}

	/// <summary>
	/// While a claim is pending, only pending chests respond.
	/// </summary>
	public void coinbtn(int n)
	{
		if (selsetnum == -1 || m.Getxing.Contains(n))
		{
			PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
			zhank(n);
		}
	}

	/// <summary>
	/// Moves the popup to chest n, refreshing the reward text only when the chest changes. It uses
	/// the claim sprite for a pending chest and the preview sprite otherwise. A newly moved or
	/// hidden popup pops in from scale 0; an already visible one gets a short vertical squash. Both
	/// restart the pulse when they finish.
	/// </summary>
	private void zhank(int n)
	{
		btnflag = true;
		bool moved = false;
		if (n != Pnum)
		{
			Pnum = n;
			Vector2 anchoredPosition = jibxians.rectTransform.anchoredPosition;
			anchoredPosition.x = jinb[n].GetComponent<RectTransform>().anchoredPosition.x;
			jibxians.rectTransform.anchoredPosition = anchoredPosition;
			moved = true;
			jbText.text = coinarr[n].ToString();
		}
		Transform tran = jibxians.transform;
		if (m.Getxing.Contains(n))
		{
			jibxians.sprite = jbpanspri[1];
			jbText.color = Color.white;
			mysqu.Pause();
		}
		else
		{
			jbText.color = Tclolr;
			jibxians.sprite = jbpanspri[0];
		}
		if (moved || !jibxians.gameObject.activeSelf)
		{
			// Finishes any tween still running on the popup so the pop-in starts from a known
			// scale.
			tran.DOComplete();
			tran.gameObject.SetActive(value: true);
			tran.localScale = Vector2.zero;
			tran.DOScale(1f, 0.3f).SetEase(Ease.OutBack).OnComplete(delegate
			{
				if (mysqu != null)
				{
					mysqu.Restart();
				}
			});
		}
		else
		{
			Sequence sequence = DOTween.Sequence();
			sequence.Append(tran.DOScaleY(1.05f, 0.1f).SetEase(Ease.Linear));
			sequence.Append(tran.DOScaleY(0.95f, 0.1f).SetEase(Ease.Linear));
			sequence.Append(tran.DOScaleY(1f, 0.1f).SetEase(Ease.Linear)).OnComplete(delegate
			{
				if (mysqu != null)
				{
					mysqu.Restart();
				}
			});
		}
	}

	/// <summary>
	/// With nothing pending this only bounces the popup again. Otherwise it pays for Pnum, which
	/// zhank set to selsetnum when it opened the popup.
	/// </summary>
	public void getCoin()
	{
		if (selsetnum == -1)
		{
			zhank(Pnum);
			return;
		}
		scjinbi.single.addcoin(coinarr[Pnum], jinb[Pnum]);
		Image gou = jinb[Pnum].Find("gou").GetComponent<Image>();
		DOTween.To(() => gou.fillAmount, delegate(float x)
		{
			gou.fillAmount = x;
		}, 1f, 0.3f);
		jinb[Pnum].Find("Text").gameObject.SetActive(value: false);
		m.Getxing.Remove(Pnum);
		DailySave.Save();
		jibxians.gameObject.SetActive(value: false);
		// The 1.5 s delay lets the tick fill and coin animation play before the next pending
		// chest's popup opens.
		StartCoroutine(IshaveCoinCollect(1.5f));
	}

	/// <summary>
	/// If chests are pending, waits delay, then selects and opens the first one. Otherwise it
	/// clears the selection and fires the month-complete steps; because init calls this too,
	/// opening with nothing pending runs them at once.
	/// </summary>
	private IEnumerator IshaveCoinCollect(float delay = 0f)
	{
		if (m.Getxing.Count != 0)
		{
			yield return new WaitForSeconds(delay);
			selsetnum = m.Getxing[0];
			zhank(selsetnum);
		}
		else
		{
			selsetnum = -1;
			if (mysqu != null)
			{
				mysqu.Kill();
				mysqu = null;
			}
			DailySave.removeCoinmonth();
			CoinGetfun.Invoke();
		}
	}

	/// <summary>
	/// Pooled glow images: reuses one from jibiyunarr or creates a transparent copy of jibiyun.
	/// Either way it is placed at the chest's centre as its first child and tracked in jibiyunnow.
	/// </summary>
	private Image getjibiyun(int n)
	{
		Image image = null;
		if (jibiyunarr.Count == 0)
		{
			Transform tran = UnityEngine.Object.Instantiate(jibiyun, jinb[n]);
			tran.SetAsFirstSibling();
			tran.localPosition = Vector2.zero;
			tran.localScale = Vector3.one;
			image = tran.GetComponent<Image>();
			image.color = new Color(1f, 1f, 1f, 0f);
		}
		else
		{
			image = jibiyunarr[0];
			image.transform.SetParent(jinb[n]);
			image.transform.localPosition = Vector2.zero;
			image.transform.localScale = Vector3.one;
			jibiyunarr.RemoveAt(0);
		}
		jibiyunnow.Add(image);
		return image;
	}

	/// <summary>
	/// Every 0.7 s while any chest is pending, spawns one glow per pending chest that fades in over
	/// 0.3 s, fades out over 1.7 s and grows to 1.5 scale over 2 s. Since each glow lasts longer
	/// than the interval, several overlap. On completion a glow returns to the pool and the oldest
	/// active entry is dropped.
	/// </summary>
	private IEnumerator guangyun()
	{
		int nowCount = jibiyunnow.Count;
		for (int i = 0; i < nowCount; i++)
		{
			jibiyunnow[0].transform.DOComplete(withCallbacks: false);
		}
		WaitForSeconds dayali = new WaitForSeconds(0.7f);
		while (m.Getxing.Count != 0)
		{
			int count = m.Getxing.Count;
			for (int i = 0; i < count; i++)
			{
				Image yun = getjibiyun(m.Getxing[i]);
				yun.DOFade(1f, 0.3f);
				yun.DOFade(0f, 1.7f).SetDelay(0.3f);
				yun.transform.DOScale(1.5f, 2f).OnComplete(delegate
				{
					jibiyunarr.Add(yun);
					jibiyunnow.RemoveAt(0);
				});
			}
			yield return dayali;
		}
	}

	/// <summary>
	/// Builds the 0.9 s vertical pulse looping forever, only when something is pending; killing it
	/// resets the popup's scale to one.
	/// </summary>
	private void panltan()
	{
		if (m.Getxing.Count != 0)
		{
			Transform tran = jibxians.transform;
			tran.localScale = Vector2.one;
			mysqu = DOTween.Sequence();
			mysqu.Append(tran.DOScaleY(1.02f, 0.3f).SetEase(Ease.Linear));
			mysqu.Append(tran.DOScaleY(0.98f, 0.3f).SetEase(Ease.Linear));
			mysqu.Append(tran.DOScaleY(1f, 0.3f).SetEase(Ease.Linear));
			mysqu.SetLoops(-1, LoopType.Restart);
			mysqu.OnKill(delegate
			{
				tran.localScale = Vector2.one;
			});
		}
	}
}
