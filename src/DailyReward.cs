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

	public float mackS;

	public float coinW;

	public Text xtext;

	private MonthBean m;

	private int Pnum = -1;

	private bool btnflag;

	private int selsetnum = -1;

	public Transform jibiyun;

	public List<Image> jibiyunarr = new List<Image>();

	public List<Image> jibiyunnow = new List<Image>();

	public static DelSendMsg CoinGetfun;

	private int[] c = new int[]
	{
		6,
		15,
		25,
		50
	};

	private int[] coinarr = new int[]
	{
		30,
		40,
		50,
		80
	};

	private Sequence mysqu;

	public void init(string mstr)
	{
		m = DailySave.GetCurrentMonth;
		int num = 0;
		int num2 = 0;
		for (int i = 0; i < m.Days.Count; i++)
		{
			num += m.Days[i].xing;
		}
		xtext.text = num.ToString();
		Vector2 sizeDelta = jindu.sizeDelta;
		sizeDelta.x = ((float)num) * mackS;
		if (num >= 50)
		{
			sizeDelta.x = 760f;
			num2 = 4;
		}
		else if (num >= 25)
		{
			sizeDelta.x += 240f;
			num2 = 3;
		}
		else if (num >= 15)
		{
			sizeDelta.x += 160f;
			num2 = 2;
		}
		else if (num >= 6)
		{
			sizeDelta.x += 80f;
			num2 = 1;
		}
		jindu.sizeDelta = sizeDelta;
		title.text = mstr.ToUpper() + " BONUS";
		sectitle.text = string.Format("Collect  stars to win the bonus of {0}.", mstr);
		StartCoroutine(IshaveCoinCollect(0f));
		bool flag = true;
		if (DailySave.GetCurrent != DailySave.Getnow)
		{
			flag = false;
		}
		Image component = jindu.GetComponent<Image>();
		if (flag)
		{
			component.sprite = jinduSpr[1];
		}
		else
		{
			component.sprite = jinduSpr[0];
		}
		for (int j = 0; j < 4; j++)
		{
			if (j < num2 && !m.Getxing.Contains(j) && num2 > 0)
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
				else if (j == num2 && flag)
				{
					flag = true;
					jinb[j].Find("Text").GetComponent<Text>().text = $"{num}/{c[j]}";
				}
				else
				{
					flag = false;
				}
				jinb[j].Find("Text").gameObject.SetActive(flag);
			}
		}
		StopCoroutine("guangyun");
		StartCoroutine("guangyun");
		panltan();
	}

	private void Update()
	{
		if (Input.GetMouseButtonUp(0) && selsetnum == -1 && !btnflag)
		{
			jibxians.gameObject.SetActive(value: false);
		}
		btnflag = false;
	}

	public void coinbtn(int n)
	{
		if (selsetnum == -1 || m.Getxing.Contains(n))
		{
			PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
			zhank(n);
		}
	}

	private void zhank(int n)
	{
		btnflag = true;
		bool flag = false;
		if (n != Pnum)
		{
			Pnum = n;
			Vector2 anchoredPosition = jibxians.rectTransform.anchoredPosition;
			Vector2 anchoredPosition2 = jinb[n].GetComponent<RectTransform>().anchoredPosition;
			anchoredPosition.x = anchoredPosition2.x;
			jibxians.rectTransform.anchoredPosition = anchoredPosition;
			flag = true;
			jbText.text = coinarr[n].ToString();
		}
		Transform transform = jibxians.transform;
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
		if (flag || !jibxians.gameObject.activeSelf)
		{
			transform.DOComplete();
			transform.gameObject.SetActive(value: true);
			transform.localScale = Vector2.zero;
			transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack).OnComplete(delegate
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
			sequence.Append(transform.DOScaleY(1.05f, 0.1f).SetEase(Ease.Linear));
			sequence.Append(transform.DOScaleY(0.95f, 0.1f).SetEase(Ease.Linear));
			sequence.Append(transform.DOScaleY(1f, 0.1f).SetEase(Ease.Linear)).OnComplete(delegate
			{
				if (mysqu != null)
				{
					mysqu.Restart();
				}
			});
		}
	}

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
		StartCoroutine(IshaveCoinCollect(1.5f));
	}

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

	private Image getjibiyun(int n)
	{
		Image image = null;
		if (jibiyunarr.Count == 0)
		{
			Transform transform = UnityEngine.Object.Instantiate(jibiyun, jinb[n]);
			transform.SetAsFirstSibling();
			transform.localPosition = Vector2.zero;
			transform.localScale = Vector3.one;
			image = transform.GetComponent<Image>();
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

	private IEnumerator guangyun()
	{
		int l1num2 = jibiyunnow.Count;
		for (int j2 = 0; j2 < l1num2; j2++)
		{
			jibiyunnow[0].transform.DOComplete(withCallbacks: false);
		}
		WaitForSeconds dayali = new WaitForSeconds(0.7f);
		while (m.Getxing.Count != 0)
		{
			int c = m.Getxing.Count;
			for (int i2 = 0; i2 < c; i2++)
			{
				Image yun = getjibiyun(m.Getxing[i2]);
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
