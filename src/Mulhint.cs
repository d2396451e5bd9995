/*
 * The hint buttons of the level screen. hint reveals the letter of word p.x at place p.y in its grid
 * cell (type 1, as a resumed level shows moved letters) with the hint effect hintpg, and a word the
 * reveal completes is found as a swiped one is. replaceText(0) writes the hint button label (free
 * lucky hints "luckhint4_4" or the price), replaceText(1) the multi-hint label. The multi hint
 * (NewCelue.MulActive: from level 30, once a level, "mulhintLV") reveals seletkey letters at once for
 * NewCelue.GetLetterHintsCoins(seletkey) or a free "luckletterhint4_4"; its guide (hintyd type 1)
 * shows once ("mulhintYD") and Isyd tells the level start that it is showing. fhKuang takes the
 * frames off the cells the multi hint marked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Mulhint : MonoBehaviour
{
    public static Mulhint single;
    public Transform hintTran;
    public Transform mulhintTran;
    public Transform hintpg;
    public int seletkey = 4;
    public bool Isyd;
    List<ValueParent> kuanglist = new List<ValueParent>();

    void Awake()
    {
        single = this;
    }

    public void init(bool mhqs)
    {
        Isyd = false;
        for (int i = 0; i < kuanglist.Count; i++) {
            kuanglist[i].kuanforyd(0);
        }
        kuanglist.Clear();
        seletkey = KeyParent.keynum < 4 ? 4 : (KeyParent.keynum > 7 ? 7 : KeyParent.keynum);
        replaceText(0);
        bool active = NewCelue.single.MulActive();
        mulhintTran.gameObject.SetActive(active);
        if (!active) {
            return;
        }
        replaceText(1);
        if (!mhqs && !PlayerPrefs.HasKey("mulhintYD")) {
            PlayerPrefs.SetInt("mulhintYD", 1);
            Isyd = true;
            hintyd.yd(1);
        }
    }

    public void replaceText(int n)
    {
        if (n == 0) {
            int freeHints = PlayerPrefs.GetInt("luckhint4_4");
            hintTran.Find("Text").GetComponent<Text>().text = freeHints > 0 ? "x" + freeHints : NewCelue.single.GethintPrice().ToString();
        } else {
            int freeLetterHints = PlayerPrefs.GetInt("luckletterhint4_4");
            mulhintTran.Find("Text").GetComponent<Text>().text = freeLetterHints > 0 ? "x" + freeLetterHints : NewCelue.single.GetLetterHintsCoins(seletkey).ToString();
        }
    }

    public void hint(point p)
    {
        GameScene gs = GameScene.single;
        ValueParent v = gs.Wordv[p.x][p.y];
        string s = gs.LevelWord[p.x][p.y].ToString();
        themeHint.Value = s;
        Transform t = Instantiate(hintpg, v.transform.parent);
        t.position = v.transform.position;
        t.localScale = Vector3.zero;
        Destroy(t.gameObject, 0.6f);
        v.setValue(s, 1);
        string[] vstr = gs.LevelWord;
        for (int i = 0; i < vstr.Length; i++) {
            if (gs.WordFinish.Contains(vstr[i])) {
                continue;
            }
            bool isF = true;
            for (int j = 0; j < gs.Wordv[i].Length; j++) {
                if (gs.Wordv[i][j].Vtype == 0) {
                    isF = false;
                    break;
                }
            }
            if (isF) {
                gs.WordFinish.Add(vstr[i]);
                if (gs.WordFinish.Count == vstr.Length) {
                    gs.sucflag = true;
                    ShareClass.zhepanlset(true);
                    ShareClass.zhepanl.GetComponent<Image>().color = new Color(0, 0, 0, 0.0001f);
                }
                gs.StartCoroutine(gs.setValue(i, true));
            }
        }
        gs.jiluJINdu();
    }

    public void mulhintbtn()
    {
        if (Input.touchCount > 1) {
            return;
        }
        int price = NewCelue.single.GetLetterHintsCoins(seletkey);
        int freeLetterHints = PlayerPrefs.GetInt("luckletterhint4_4");
        if (tanchuang.ishaveNowPopup()) {
            tanchuang.nowPopup.tyback();
        } else if (freeLetterHints > 0) {
            PlayerPrefs.SetInt("luckletterhint4_4", freeLetterHints - 1);
        } else if (scjinbi.single.coin < price) {
            PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
            shangcParent.shangcbtn(false);
            return;
        } else {
            scjinbi.single.addcoin(-price);
        }
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundHint);
        PlayerPrefs.SetInt("mulhintLV", ShareClass.guan);
        mulhintTran.gameObject.SetActive(false);
        ValueParent[][] value = GameScene.single.Wordv;
        List<point> plist = new List<point>();
        for (int i = 0; i < value.Length && plist.Count < seletkey; i++) {
            for (int j = 0; j < value[i].Length && plist.Count < seletkey; j++) {
                if (value[i][j].Vtype == 0 && !kuanglist.Contains(value[i][j])) {
                    kuanglist.Add(value[i][j]);
                    value[i][j].kuanforyd(1);
                    plist.Add(new point(i, j));
                }
            }
        }
        StartCoroutine(mulhintor(plist));
    }

    IEnumerator mulhintor(List<point> plist)
    {
        for (int i = 0; i < plist.Count; i++) {
            yield return new WaitForSeconds(0.2f);
            if (GameScene.single.Wordv[plist[i].x][plist[i].y].Vtype == 0) {
                hint(plist[i]);
            }
        }
        fhKuang();
    }

    public void fhKuang()
    {
        for (int i = 0; i < kuanglist.Count; i++) {
            if (kuanglist[i].Vtype != 0) {
                kuanglist[i].kuanforyd(0);
            }
        }
        kuanglist.RemoveAll((ValueParent v) => { return v.Vtype != 0; });
    }
}
