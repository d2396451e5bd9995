/*
 * One calendar day cell showing its number, colour and up to three stars.
 */
using cross.model;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class dayItem : MonoBehaviour
{
	public Text t;

	public GameObject xingpanl;

	public GameObject[] Xingobj;

	private int _num = -1;

	public void setText(int num)
	{
		t.text = num.ToString();
	}

	public void setColor(Color c)
	{
		t.color = c;
	}

	/// <summary>
	/// 0 hides the star panel; otherwise the first num of the three stars show, e.g. 2 shows two
	/// and hides the third, and values above 3 show all three.
	/// </summary>
	public void setxing(int num)
	{
		if (num == 0)
		{
			xingpanl.SetActive(value: false);
			return;
		}
		xingpanl.SetActive(value: true);
		for (int i = 0; i < 3; i++)
		{
			if (i < num)
			{
				Xingobj[i].SetActive(value: true);
			}
			else
			{
				Xingobj[i].SetActive(value: false);
			}
		}
	}
}
