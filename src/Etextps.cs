/*
 * One found bonus word in the bonus list (Epanl). setValue shows the word and, when the strategy
 * shows bonus coins (NewCelue.bwcoin: [0] show, [1] coins), its coins, which add to total; Epanl.init
 * zeroes total for each level and the finish panel pays it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Etextps : MonoBehaviour
{
    public static int total = 0;
    public Text text;
    public Text cointext;

    public void setValue(string word)
    {
        text.text = word;
        int[] bw = NewCelue.single.bwcoin(word.Length);
        cointext.gameObject.SetActive(bw[0] != 0);
        if (bw[0] != 0) {
            cointext.text = "+" + bw[1];
            total += bw[1];
        }
    }
}
