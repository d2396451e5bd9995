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
            int levelNum = int.Parse(str);
            if (levelNum < 20) {
                if (levelNum < 10) {
                    PlayerPrefs.SetInt("usertype4_0",0);
                }
            } else {
                float num = levelNum/10f;
                testEvent.Gaevent("版本:" + num.ToString());
            }
            if (levelNum > 200) {
                scjinbi.single.addcoin(levelNum);
            } else {
                LevelManager.SetLatestLevel(levelNum);
            }
        } catch {
            PlayerPrefs.SetString("Contry", str.ToLower());
            testEvent.Gaevent("国家:" + str.ToLower());
            if (ShareClass.IfNotAndroid() && !ShareClass.TestMode) {
                return;
            }
            PlayerPrefs.DeleteKey("discounttype4_6");
            int num2 = Random.Range(0, 100);
            if (NewCelue.single.IsTestWordContry()) {
                int num3 = num2 % 4;
                PlayerPrefs.SetInt("wordtest4_8", num3);
            }

            if (str.ToLower() == "in") {
                PlayerPrefs.DeleteKey("discounthinttime4_4");
                int num4 = num2 % 2;
                PlayerPrefs.SetInt("discounttype4_6", num4);
                num2 = Random.Range(0, 1000);
                num4 = num2 % 4;
                PlayerPrefs.SetInt("indiatest4_7", num4);
                return;
            }
            if (str.ToLower() == "ca" || str.ToLower() == "gb") {
                num2 = Random.Range(0, 1000);
                int num5 = num2 % 2;
                PlayerPrefs.SetInt("testluckwheel4_7", num5);
            }
        }
    }
}
