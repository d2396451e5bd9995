/*
 * Handles a debug input on button press: a number adjusts level prefs, coins or the latest level,
 * while other text is saved as a country and may reassign random test groups.
 */
using cross.model;
using UnityEngine;
using UnityEngine.UI;

public class cheluetest : MonoBehaviour {

    public Text t;

    public void button() {
        string str = t.text;
        t.text = string.Empty;
        str = str.Trim();
        try {
            // Non-numeric text throws here, so the catch block treats it as a country code.
            int levelNum = int.Parse(str);
            if (levelNum < 20) {
                if (levelNum < 10) {
                    PlayerPrefs.SetInt("usertype4_0",0);
                }
            } else {
                // For example, 35 is logged as version 3.5.
                float version = levelNum/10f;
                testEvent.Gaevent("版本:" + version.ToString());
            }
            // Above 200 the number is added as coins, so 150 sets level 150 instead.
            if (levelNum > 200) {
                scjinbi.single.addcoin(levelNum);
            } else {
                LevelManager.SetLatestLevel(levelNum);
            }
        } catch {
            PlayerPrefs.SetString("Contry", str.ToLower());
            testEvent.Gaevent("国家:" + str.ToLower());
            // Outside test mode, non-Android builds stop after saving the country.
            if (ShareClass.IfNotAndroid() && !ShareClass.TestMode) {
                return;
            }
            PlayerPrefs.DeleteKey("discounttype4_6");
            int roll = Random.Range(0, 100);
            if (NewCelue.single.IsTestWordContry()) {
                // roll is 0 to 99, so roll % 4 gives a group from 0 to 3.
                int wordTestGroup = roll % 4;
                PlayerPrefs.SetInt("wordtest4_8", wordTestGroup);
            }

            if (str.ToLower() == "in") {
                PlayerPrefs.DeleteKey("discounthinttime4_4");
                int group = roll % 2;
                PlayerPrefs.SetInt("discounttype4_6", group);
                roll = Random.Range(0, 1000);
                group = roll % 4;
                PlayerPrefs.SetInt("indiatest4_7", group);
                return;
            }
            if (str.ToLower() == "ca" || str.ToLower() == "gb") {
                roll = Random.Range(0, 1000);
                int luckWheelGroup = roll % 2;
                PlayerPrefs.SetInt("testluckwheel4_7", luckWheelGroup);
            }
        }
    }
}
