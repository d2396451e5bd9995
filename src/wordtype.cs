/*
 * Builds one part-of-speech block: a label plus one row per meaning. set numbers the rows "1. ",
 * "2. " when there are several and indents by leftnum, or adds one unnumbered row indented 70.
 * sethigh then sizes the block to fit its rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using cross.model;
using UnityEngine;
using UnityEngine.UI;

public class wordtype : MonoBehaviour
{
	public Text type;

	public RectTransform Meaning;

	public Color c;

	public Transform Wttran;

	public int leftnum;

	public void set(PartOfSpeechMeaningBean p)
	{
		type.text = p.PartOfSpeech;
		int count = p.MeaningList.Count;
		VerticalLayoutGroup layout = Meaning.GetComponent<VerticalLayoutGroup>();
		if (count > 1)
		{
			layout.padding.left = leftnum;
			for (int i = 0; i < count; i++)
			{
				Create(p.MeaningList[i], i + 1);
			}
		}
		else
		{
			// Reads the first meaning, so MeaningList needs at least one entry.
			Create(p.MeaningList[0]);
			layout.padding.left = 70;
		}
	}

	private void Create(string s, int n = 0)
	{
		Wtext wtext = tcreat();
		if (n > 0)
		{
			wtext.num.text = $"{n}. ";
			wtext.num.gameObject.SetActive(value: true);
		}
		wtext.selftext.text = Textchuli(s);
	}

	/// <summary>
	/// Capitalises the first letter, tightens " - " and " / ", and adds a period if the text ends
	/// in a letter: "run - up" becomes "Run-up." and "etc." stays unchanged. Needs at least one
	/// character.
	/// </summary>
	private string Textchuli(string str)
	{
		string result = str.Substring(0, 1).ToUpper() + str.Substring(1);
		result = result.Replace(" - ", "-");
		result = result.Replace(" / ", "/");
		if (Regex.Matches(result.Substring(result.Length - 1), "[a-zA-Z]").Count > 0)
		{
			result += ".";
		}
		return result;
	}

	private Wtext tcreat()
	{
		Transform tran = UnityEngine.Object.Instantiate(Wttran);
		Wtext wtext = tran.GetComponent<Wtext>();
		tran.SetParent(Meaning);
		tran.localScale = Vector3.one;
		tran.localPosition = Vector3.zero;
		return wtext;
	}

	private void Start()
	{
		StartCoroutine(sethigh());
	}

	/// <summary>
	/// Rebuilds the layout every frame until the height grows by less than 1, then sets this
	/// block's height to the meanings' height plus 70 for the label.
	/// </summary>
	private IEnumerator sethigh()
	{
		Rect a = Meaning.rect;
		float old = a.height;
		while (true)
		{
			LayoutRebuilder.ForceRebuildLayoutImmediate(Meaning);
			yield return new WaitForEndOfFrame();
			a = Meaning.rect;
			if (a.height - old < 1f)
			{
				break;
			}
			old = a.height;
		}
		a = Meaning.rect;
		float now = a.height;
		RectTransform rect = transform as RectTransform;
		rect.sizeDelta = new Vector2(rect.sizeDelta.x, Meaning.rect.height + 70f);
	}
}
