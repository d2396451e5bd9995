/*
 * Shows the bonus-word popup for the current level. init loads the level's bonus list and the
 * found words, and containtype sorts each word the player forms and records new finds. addT and
 * clear move list entries between the on-screen list dangq and the reuse pool yubei. Found words
 * persist in PlayerPrefs under ShareClass.EWKEY as one comma-joined string, which init reads back
 * and clear can delete. dianji opens or closes the panel with a scale tween, and tyback closes it
 * the same way.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
public class Epanl : tanchuang {
    public Transform valuePanl;
    public Transform Gridtran;
    public Transform Etextp;
    public Text Ewordnum;
    public static int Ewnum=0;
    public GameObject ebtn;
    public Transform dijbtn;
    private List<Etextps> dangq = new List<Etextps>();
    private List<Etextps> yubei = new List<Etextps>();
    private List<string> Ew = new List<string>();
    private List<string> EwF = new List<string>();
    private string ystr;
    void Start() {
        clearflag = false;
    }
    public void init() {
        Ewnum = 0;
        Etextps.total = 0;
        // Bonus words are tracked only on the latest level. On any earlier level both lists are
        // emptied and the entry button hidden, so containtype returns 0 for every word.
        if (ShareClass.guan != cross.model.LevelManager.GetLatestLevel()) {
            Ew.Clear();
            EwF.Clear();
            ebtn.SetActive(false);
            return;
        }
              
        ebtn.SetActive(true);
        EwF.Clear();
        Ew = new List<string>(cross.model.LevelManager.GetLevelProvider().GetLevel(ShareClass.guan).bonusWords);
        // When the PlayerPrefs key exists, its copy replaces the provider's found list, and only
        // then are entries rebuilt. Entries already in dangq stay until clear runs.
        EwF = new List<string>(cross.model.LevelManager.GetBonusWordProvider().ReadLatestBonusWordsFound());
        if (PlayerPrefs.HasKey(ShareClass.EWKEY)) {
            string foundstr = PlayerPrefs.GetString(ShareClass.EWKEY);
            EwF = new List<string>(foundstr.Split(','));
            Ewnum = EwF.Count;
            foreach (string item in EwF) {
                addT(item);
            }
        }
        Gridtran.GetComponent<RectTransform>().anchoredPosition=Vector2.zero;
    }
    public int containtype(string str)//1:关卡额外： 2:已经找到了
    {
        int code = 0;
        if (Ew.Contains(str)) {
            code = 1;
            if (EwF.Contains(str))
                code = 2;
        }
        if (code == 1) {
            ystr = str;
            int leng = str.Length;
            float timer = 0.3f + 0.1f * leng;
            addT(str); EwF.Add(str);
            Ewnum++;
            string pstr = string.Join(",", EwF.ToArray());
            PlayerPrefs.SetString(ShareClass.EWKEY, pstr);
        }
        return code;
    }
    private void yanchiset() {
        addT(ystr);
    }
    public void dianji(bool btn) {
        // Ignores taps while more than one finger is down.
        if (Input.touchCount > 1)
            return;
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        // Finishing any running tween first keeps an open and a close from overlapping on
        // valuePanl.
        valuePanl.DOComplete();
        if (btn)
        {
            gameObject.SetActive(true);
            valuePanl.DOScale(Vector3.one, 0.3f).SetEase(DG.Tweening.Ease.OutBack);
            dijbtn.SetParent(transform);
        }
        else 
        {
            dijbtn.SetParent(ebtn.transform);
            // The panel is deactivated only after the shrink finishes, so it stays visible during
            // the 0.3 s tween.
            valuePanl.DOScale(Vector3.zero, 0.3f).OnComplete(() => { 
                gameObject.SetActive(false); 
            });
                    }
        ShareClass.Epanlf = btn;
    }
    private void addT(string str) {
        Etextps grid;
        // Reuses a hidden entry from yubei before instantiating a new one. The counter then shows
        // how many entries are in dangq.
        if (yubei.Count > 0)
        {
            grid = yubei[0];
            yubei.RemoveAt(0);
            grid.gameObject.SetActive(true);
        }
        else
        grid = Creat();
        grid.setValue(str);
        dangq.Add(grid);
        Ewordnum.text = dangq.Count.ToString();
    }
    Etextps Creat() {
        Transform item = Instantiate(Etextp);
        item.SetParent(Gridtran);
        item.localScale = Vector2.one;
        return item.GetComponent<Etextps>();
    }
    public void clear() {
        foreach (var item in dangq) {
            item.gameObject.SetActive(false);
            yubei.Add(item);
        }
        dangq.Clear();
        Ewordnum.text = null;
        // The saved found-word string is removed only when Etextps.total is above zero.
        if (Etextps.total > 0) {
            PlayerPrefs.DeleteKey(ShareClass.EWKEY);
        }
    }
    private void OnEnable() {
        nowPopup = this;
    }
    public override void tyback() {
        base.tyback();
        dianji(false);
    }
}
