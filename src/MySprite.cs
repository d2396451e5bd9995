/*
 * Caches name-to-sprite dictionaries loaded from Resources/Sprite assets. The language dictionary
 * is replaced whole by initLangue. The scene cache is added to by initScenSprite until
 * ClearScenSprite empties it.
 */
using System.Collections.Generic;
using UnityEngine;


public class MySprite  {
	
	private static Dictionary<string, Sprite> ScenSpritedir = new Dictionary<string, Sprite>();
	
	private static Dictionary<string, Sprite> LangueSpritedir = new Dictionary<string, Sprite>();
	

	public static void initLangue()
	{
		
		LangueSpritedir = readSprite (ShareClass.languageNow.ToString ());
			
		
	}


	public static void initScenSprite(string str)
	{

		Dictionary<string, Sprite> tmp= readSprite (str);

		foreach (string key in tmp.Keys) {

			// Add throws if a name is already cached, so loading the same set twice without
			// clearing fails.
			ScenSpritedir.Add(key,tmp[key]);
		}


				
		

	}


	public static void ClearScenSprite()
	{
		ScenSpritedir.Clear();



	}




	public static Sprite GetLanguesprite(string str)
	{




		return LangueSpritedir[str];
	}
	

	public static Sprite GetScenSprite(string str)
	{



		return ScenSpritedir[str];
	}
	
	
	
	static Dictionary<string, Sprite> readSprite(string str)
	{

		SpriteScriptableObject _SpriteStore = Resources.Load<SpriteScriptableObject>("Sprite/"+str);

		_SpriteStore.Init();
		
		return _SpriteStore.nameSpriteDir;
	}






}
