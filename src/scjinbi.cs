/*
 * The coin bar: shows the player's balance (PlayerPrefs "Totalcoin"). addcoin stores the new balance
 * at once; with a source Transform, up to 10 coins fly from it to the bar after the delay, 0.1 s
 * apart and 0.5 s each, and the shown number counts up as they land. sound plays the coin sounds,
 * star flies the star sprite instead of a coin (the star cells). bucAddcoin credits a purchase,
 * also when no bar exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class scjinbi : MonoBehaviour
{
    public static scjinbi single;
    public Text cointext;
    public Transform jinbiim;//金币图标
    public Transform jinbiprb;//飞的金币
    public Sprite xingspr;
    int shownum;

    public int coin {
        get {
            return PlayerPrefs.GetInt("Totalcoin");
        }
    }

    void Awake()
    {
        single = this;
        shownum = coin;
        cointext.text = shownum.ToString();
    }

    void OnEnable()
    {
        shownum = coin;
        cointext.text = shownum.ToString();
    }

    public void addcoin(int num, Transform from = null, float delay = 0, bool sound = true, bool star = false)
    {
        int total = coin + num;
        PlayerPrefs.SetInt("Totalcoin", total);
        if (from == null || num <= 0) {
            shownum = total;
            cointext.text = shownum.ToString();
            return;
        }
        StartCoroutine(feijinbi(num, from, delay, sound, star));
    }

    IEnumerator feijinbi(int num, Transform from, float delay, bool sound, bool star)
    {
        yield return new WaitForSeconds(delay);
        int n = num > 10 ? 10 : num;
        if (sound) {
            PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundAddCoin);
        }
        for (int i = 0; i < n; i++) {
            int add = num / n;
            if (i == n - 1) {
                add = num - num / n * (n - 1);
            }
            Transform t = Instantiate(jinbiprb, transform);
            t.position = from.position;
            t.localScale = Vector3.one;
            if (star) {
                t.GetComponent<Image>().sprite = xingspr;
            }
            t.DOMove(jinbiim.position, 0.5f).OnComplete(() => {
                shownum += add;
                cointext.text = shownum.ToString();
                if (sound) {
                    PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundCoin);
                }
                Destroy(t.gameObject);
            });
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.5f);
        shownum = coin;
        cointext.text = shownum.ToString();
        if (sound) {
            PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundCoinDone);
        }
    }

    public static void bucAddcoin(int num)
    {
        if (single != null) {
            single.addcoin(num);
        } else {
            PlayerPrefs.SetInt("Totalcoin", PlayerPrefs.GetInt("Totalcoin") + num);
        }
    }
}
