/*
 * Debug panel kept active only in test mode; it toggles a collapsible panel, appends log lines,
 * and can reset its text and the shared testEvent list.
 */
using UnityEngine;
using UnityEngine.UI;
using cross.product;
public class cheshiEvent : MonoBehaviour {
    public GameObject panl;
    public Text content;

    bool zhankf;
    public Text zk;

    void Start() {
        if (!ShareClass.TestMode) {

            gameObject.SetActive(false);
        }
    }

   public void clear()
    {
        int n = jiluActivetime.totaltime;
        int hhour = n / 3600;
        n = n % 3600;
        int mm = n / 60;
        int ss = n % 60;
      
        // Assignment replaces all previous log text instead of appending to it.
        content.text =string.Format("slipping num:{0}", PlayerPrefs.GetInt("skiplevelnum4_4"));

        testEvent.strlist.Clear();
    }

    public void zhank() {
        zhankf = !zhankf;
        panl.SetActive(zhankf);
        zk.text = zhankf ? "关闭" : "展开";
    }

    public void setStr(string str) {
        // Avoids a leading newline on the first entry.
        if (content.text != string.Empty) {
            content.text += "\n" + str;
        } else {
            content.text = str;
        }
    }
}
