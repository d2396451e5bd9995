/*
 * Shows a word, with masked letters as stars, and its meanings grouped by part of speech. Open
 * stores the word and masked indices in statics and creates the prefab; Start reads them. ReadText
 * adds one wordtype row per part of speech under content.
 */
using System.Collections.Generic;
using cross.model;
using UnityEngine;
using UnityEngine.UI;

public class DictionaryPanl : tanchuang
{
	public Text word;

	public RectTransform content;

	public Transform wordtran;

	public ScrollRect scr;

	public static bool finish;

	private static string str;

	private static List<int> alist = new List<int>();

	public static void Open(string s, List<int> l)
	{
		str = s;
		alist = l;
		CreatPrefabsForName("DictionaryPanl");
	}

	private void Start()
	{
		// Static flag: true when the word is shown with no masked letters.
		finish = (alist.Count == 0);
		string text = str;
		if (!finish)
		{
			char[] letters = text.ToCharArray();
			int count = alist.Count;
			for (int i = 0; i < count; i++)
			{
				letters[alist[i]] = '★';
			}
			text = new string(letters);
		}
		word.text = text;
		ReadText(str);
		appearAction(base.transform);
		// Scrolling stays off for 0.3 s while the popup appears, then scrollActive is invoked by
		// name.
		scr.enabled = false;
		Invoke("scrollActive", 0.3f);
	}

	private void scrollActive()
	{
		scr.enabled = true;
	}

	private void ReadText(string s)
	{
		// The meaning is read with no null check before its parts are counted.
		WordMeaningBean wordMeaning = LevelManager.GetWordMeaningProvider().GetWordMeaning(s);
		int count = wordMeaning.PartOfSpeechMeanings.Count;
		for (int i = 0; i < count; i++)
		{
			Transform item = UnityEngine.Object.Instantiate(wordtran);
			item.SetParent(content);
			item.localScale = Vector3.one;
			item.localPosition = Vector3.zero;
			item.GetComponent<wordtype>().set(wordMeaning.PartOfSpeechMeanings[i]);
		}
	}

	private void OnEnable()
	{
		nowPopup = this;
	}

	public override void tyback()
	{
		base.tyback();
		guan();
	}

	public void guan()
	{
		PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
		backAction(base.transform);
	}

	protected override void callback()
	{
		ShareClass.zhepanlset(ison: false);
	}
}
