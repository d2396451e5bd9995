/*
 * Counts seconds in the static totaltime, loaded from the PlayerPrefs key activetime at Start and
 * written back on destroy and on pause. Counting runs only while the language is English.
 */
using UnityEngine;
using System.Collections;

public class jiluActivetime : MonoBehaviour {

	

	public static int totaltime=0;



	void Start()
	{

		totaltime = PlayerPrefs.GetInt ("activetime");

		if (ShareClass.languageNow == Language.LanguageType.English) 
		{
			
			StartCoroutine(timerun());
			
		}


	}


	IEnumerator timerun()
	{
		while (true) {

			yield return new WaitForSeconds(1);

			totaltime++;


		}
		
		
		
	}



	void OnDestroy()
	{
		
		
		PlayerPrefs.SetInt ("activetime", totaltime);

	}



	void OnApplicationPause(bool isPause)
	{

		if (isPause) {
			
			
			
			PlayerPrefs.SetInt ("activetime", totaltime);
			
		}

		


	}
	
}
