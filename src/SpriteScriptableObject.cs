/*
 * Builds a name-to-sprite dictionary from the serialized list in Init. When the first sprite's
 * name is one character long, the whole set is treated as letters: names are upper-cased and
 * mapped through mackeymap, so lookups can use the letter itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class SpriteScriptableObject : ScriptableObject  {

	/// <summary>
	/// Maps upper-cased sprite names to the letter used as the key, e.g. Z1 to Ą; entries that map
	/// a character to itself change nothing.
	/// </summary>
	private Dictionary<string, string> mackeymap = new Dictionary<string, string> {
			
			{ "À", "À" },{ "Á", "Á" },{ "Â", "Â" },{ "Ä", "Ä" },{ "Å", "Å" },{ "Æ", "Æ" },{ "Z1", "Ą" },
			{ "Z2", "Ć" },{ "Ç", "Ç" },{ "È", "È" }, { "É", "É" }, { "Ê", "Ê" }, { "Ë", "Ë" },{ "Z3", "Ę" },
			{ "Z4", "Ł" },{ "Ì", "Ì" }, { "Í", "Í" }, { "Î", "Î" }, { "Ï", "Ï" },{ "Ñ", "Ñ" },{ "Z5", "Ń" },
			{ "Z6", "Ś" },{ "Z7", "ẞ" },{ "Z8", "Ź" },{ "Z9", "Ż" },{ "Ò", "Ò" }, { "Ó", "Ó" }, { "Ô", "Ô" },
			{ "Ö", "Ö" }, { "Ø", "Ø" }, { "Ù", "Ù" }, { "Ú", "Ú" }, { "Û", "Û" },{ "Ü", "Ü" },{ "Ĳ", "Ĳ" },
			{ "Œ", "Œ" }, { "Ã", "Ã" },{ "Õ", "Õ" }, 
			
			{ "S1", "Č" }, { "S2", "Ď" }, { "S3", "Ě" }, { "S4", "Ň" },{ "S5", "Ő" },{ "S6", "Ř" },{ "S7", "Š" },
			{ "S9", "Ť" },{ "S10", "Ů" },{ "S11", "Ű" },{ "S12", "Ý" },{ "S13", "Ž" }, { "S14", "Б" }, { "S15", "Г" }, 
			{ "S16", "Д" },{ "S17", "Ж" },{ "S18", "З" },{ "S19", "И" },{ "S20", "Й" },{ "S21", "К" },{ "S22", "Л" },
			{ "S23", "П" },{ "S24", "У" },{ "S25", "Ф" }, { "S26", "Ц" },{ "S27", "Ч" },{ "S28", "Ш" },{ "S29", "Щ" },
			{ "S30", "Ъ" }, { "S31", "Ы" }, { "S32", "Ь" }, { "S33", "Э" },{ "S34", "Ю" }, { "S35", "Я" }, 
			
            { "X1", "Е" },{ "X2", "Р" },{ "X3", "Т" },{ "X4", "О" },{ "X5", "А" },{ "X6", "С" },{ "X7", "Х" },
			{ "X8", "В" },{ "X9", "Н" }, { "X10", "М" },{ "X11", "Ё" },

			{ "W1", "Ğ" },{ "W2", "İ" },{ "W3", "Ş" },{ "W4", "Ə" } 
		
		}; 


	 public List<UnityEngine.Sprite> list;


	public Dictionary<string, Sprite> nameSpriteDir;

	public SpriteScriptableObject()
	{
		list = new List<UnityEngine.Sprite>();
		nameSpriteDir = new Dictionary<string, Sprite>();
		
	}

	public void ReadData(string dataDir)
	{
		
		list=new List<Sprite>();
		
		
		string[] vColors = Directory.GetFiles(dataDir);

		
	}

	public void Init()
	{
		
		nameSpriteDir.Clear();
		// Throws if list is empty; the first name alone decides the mode for every sprite.
		string nowpic=list [0].name;

		bool letterSprites = false;
		if (nowpic.Length == 1) {
			letterSprites=true;
		}


		for(int i=0;i<list.Count;i++)
			
		{
			
			if(letterSprites)
			{
				string tmpstr=list[i].name.ToUpper();
				if(mackeymap.ContainsKey(tmpstr))
				{
					
					tmpstr=mackeymap[tmpstr];
				}
				// Dictionary.Add throws on a repeated key, so two sprites that normalize to the
				// same name, such as a and A, make Init fail.
				nameSpriteDir.Add(tmpstr,list[i]);
				
				
			}
			else
				
			{
				
				// Non-letter sets keep each sprite's name unchanged and case-sensitive.
				nameSpriteDir.Add(list[i].name, list[i]);
			}
		}
		
		
	}



}
