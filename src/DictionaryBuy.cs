/*
 * Offers to buy a word's definition for coins or one luck item. Open goes straight to
 * DictionaryPanl when no letter list is given or the word's meaning is already found. Otherwise it
 * stores the word and masked-letter indices in statics and creates this popup, whose Start reads
 * them. guan records what to open after closing, and callback opens the definition or runs
 * shangcParent.shangcbtn.
 */
using System.Collections.Generic;
using cross.model;
using UnityEngine;
using UnityEngine.UI;

public class DictionaryBuy : tanchuang
{
	public Text coin;

	public Text luck;

	public Text titleMsg;

	private static string word;

	private static List<int> finishnum = new List<int>();

	private int type;

	private int backtype;

	private int cost;

	public static void Open(string str, List<int> alist = null)
	{
		
		if (alist == null)
		{
			DictionaryPanl.Open(str, new List<int>());
		}
		else if (LevelManager.GetWordMeaningProvider().IsWordMeaningFound(str))
		{
			DictionaryPanl.Open(str, alist);
		}
		else
		{
			word = str;
			finishnum = alist;
			CreatPrefabsForName("DictionaryBuy");
		}
	}

	/// <summary>
	/// Replaces each listed index with a star, e.g. "CAT" with [1] becomes "C★T"; each index must
	/// lie inside the word.
	/// </summary>
	private static string GetTitleMsg(string str, List<int> alist)
	{
		string result = str;
		if (alist.Count != 0)
		{
			char[] letters = result.ToCharArray();
			int count = alist.Count;
			for (int i = 0; i < count; i++)
			{
				letters[alist[i]] = '★';
			}
			result = new string(letters);
		}
		return string.Format("Do you want to know the word \"{0}\" definition?", result);
	}

	private void Start()
	{
		titleMsg.text = GetTitleMsg(word, finishnum);
		// Records that this popup has been seen and counts its openings.
		PlayerPrefs.SetInt("havedicyd", 1);
		PlayerPrefs.SetInt("huacipand4_3", PlayerPrefs.GetInt("huacipand4_3") + 1);
		int count = finishnum.Count;
		// Price depends on how many letters are still masked.
		cost = NewCelue.single.GetDefinition(count);
		int luckCount = PlayerPrefs.GetInt("luckdefine4_4");
		// The luck item replaces the price only when no letters are masked and at least one is
		// owned.
		if (count == 0 && luckCount > 0)
		{
			coin.gameObject.SetActive(value: false);
			luck.gameObject.SetActive(value: true);
			luck.text = "x 1";
		}
		else
		{
			coin.gameObject.SetActive(value: true);
			luck.gameObject.SetActive(value: false);
			coin.text = cost.ToString();
		}
		// Type 0 means the word is fully shown, 1 means letters are masked; buy uses it to decide
		// whether luck may pay.
		if (count != 0)
		{
			type = 1;
		}
		else
		{
			type = 0;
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

	public void guan(int n = 0)
	{
		PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
		// Kept so callback, run after the close animation, knows what to open next: 1 for the
		// definition, 2 for shangcParent.shangcbtn.
		backtype = n;
		backAction(base.transform);
	}

	protected override void callback()
	{
		ShareClass.zhepanlset(ison: false);
		if (backtype == 2)
		{
			shangcParent.shangcbtn(isTimeOut: false);
		}
		else if (backtype == 1)
		{
			DictionaryPanl.Open(word, finishnum);
		}
	}

	public void buy()
	{
		int luckCount = PlayerPrefs.GetInt("luckdefine4_4");
		// Closes toward shangcParent.shangcbtn when coins fall short and luck can't pay. Example:
		// 50 coins, cost 100, type 0, luck 2 passes and spends one luck.
		if (scjinbi.single.coin < cost && (type != 0 || luckCount <= 0))
		{
			guan(2);
			return;
		}
		// Charges only when a meaning exists; otherwise it closes without cost.
		if (LevelManager.GetWordMeaningProvider().GetWordMeaning(word) != null)
		{
			// Marks the word as known, so the next Open skips this popup.
			LevelManager.GetWordMeaningProvider().AddWord(word);
			guan(1);
			if (type == 0 && luckCount > 0)
			{
				luckCount--;
				PlayerPrefs.SetInt("luckdefine4_4", luckCount);
			}
			else
			{
				scjinbi.single.addcoin(-cost);
			}
		}
		else
		{
			guan();
		}
	}
}
