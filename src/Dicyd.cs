/*
 * Runs a one-time dictionary tutorial for English players. isyd fires only once, recording itself
 * in PlayerPrefs, showing the overlay almost clear and setting dicing. Open creates the tutorial
 * only while dicing is set. Start moves every ValueParent in the static value array onto the
 * overlay and pulses a hand over the first. Killing that loop moves them back under
 * valueKeyarry.single.valuePanl and clears value, so value must be filled before Open.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using cross.model;

public class Dicyd : tanchuang
{
	public Transform shou;

	public static ValueParent[] value;

	private Sequence Saction;

	public static bool dicing;

	public static bool isyd()
	{
		if (ShareClass.languageNow != 0)
		{
			return false;
		}
		if (PlayerPrefs.HasKey("havedicyd"))
		{
			return false;
		}
		// Seeds the counter that DictionaryBuy.Start increments on each opening.
		PlayerPrefs.SetInt("huacipand4_3", -1);
		PlayerPrefs.SetInt("havedicyd", 1);
		// The overlay is enabled with a nearly clear colour until Start restores its usual alpha.
		ShareClass.zhepanl.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.0001f);
		ShareClass.zhepanlset(ison: true);
		dicing = true;
		return true;
	}

	public new static void Open()
	{
		if (ShareClass.languageNow == Language.LanguageType.English && dicing)
		{
			CreatPrefabsForName("Dicyd", 0f, false);
		};
	}

	private void Start()
	{
		dicing = false;
		ShareClass.zhepanl.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.4117647f);
		int count = value.Length;
		for (int i = 0; i < count; i++)
		{
			value[i].transform.SetParent(ShareClass.zhepanl.transform);
			value[i].transform.SetAsFirstSibling();
			value[i].kuanforyd(1);
		}
		shou.localPosition = value[0].transform.localPosition;
		Saction = DOTween.Sequence();
		Saction.Append(shou.DOScale(0.95f, 0.5f));
		Saction.Append(shou.DOScale(1.05f, 0.5f));
		// The restore work lives in OnKill so that killing the loop puts every item back.
		Saction.SetLoops(-1, LoopType.Restart).OnKill(delegate
		{
			for (int j = 0; j < count; j++)
			{
				value[j].kuanforyd(0);
				value[j].transform.SetParent(valueKeyarry.single.valuePanl);
				value[j].transform.SetAsFirstSibling();
			}
			value = null;
		});
	}

	private void OnEnable()
	{
		nowPopup = this;
	}

	/// <summary>
	/// Killing the sequence triggers the OnKill restore before the overlay is hidden.
	/// </summary>
	public void guanbi()
	{
		Saction.Kill();
		value = null;
		ShareClass.zhepanlset(ison: false);
	}

	public override void tyback()
	{
		base.tyback();
		guanbi();
	}
}
