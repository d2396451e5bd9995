/*
 * Writes default PlayerPrefs values on first run; Start calls init only when "Totalcoin" is
 * missing, so existing saves are kept.
 */
using UnityEngine;

public class GameData {
    public static void Start(){
		if (PlayerPrefs.HasKey("Totalcoin") == false)
		{
			init();
		}
    }

	private static void init()
	{
		PlayerPrefs.SetInt("Totalcoin", 0);
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("hsales", 0);
        // ToShortDateString follows the device culture, so the stored format varies.
        PlayerPrefs.SetString("anzhuandate", System.DateTime.Now.ToShortDateString());
        PlayerPrefs.SetInt("Nohints", 0);
        PlayerPrefs.SetInt("Tosc", 0);
        PlayerPrefs.SetInt("launch", 0);
        PlayerPrefs.SetInt("RateL", 0);
        PlayerPrefs.SetInt("Themetype", 1);
    }
    
}
