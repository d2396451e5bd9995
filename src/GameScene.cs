/*
 * Runs one level of a word puzzle. It tracks the level's target words (vstr), one row of letter
 * cells per word (valuearr), the letter keys (keylist) and the words found so far (vstrF). On
 * mouse release, Update calls panduan, which judges the string traced in xText: a new match is
 * revealed through zhengque and the setValue coroutine, and anything else counts toward the error
 * total. finishw restores saved progress and hintbtn reveals one empty cell. vfnum counts words
 * whose reveal has finished, and reaching vstr.Length calls BeforSuccess; the virtual hooks are
 * filled in by subclasses.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using cross.model;
using cross.util;

public class GameScene : MonoBehaviour
{
	protected float Vsize;

	/// <summary>
	/// Letter keys on screen; shuffle assigns them positions by index, so their order matches
	/// Generalfunction.instance.position.
	/// </summary>
	protected List<KeyParent> keylist = new List<KeyParent>();

	protected Image zhepanl;

	public bool sucflag;

	protected string[] vstr;

	/// <summary>
	/// Jagged array: row i holds the cells of vstr[i]. Vtype 0 marks an empty cell, which valueArrf
	/// and hintbtn both test for; testbtn treats Vtype 2 and 3 as filled.
	/// </summary>
	protected ValueParent[][] valuearr;

	public Epanl ep;

	protected valueKeyarry vkarry;

	protected List<string> vstrF = new List<string>();

	public xsTextP xText;

	public Text title;

	protected guli gulisrc;

	/// <summary>
	/// Counts words fully revealed, either loaded as finished in finishw or incremented at the end
	/// of setValue; equality with vstr.Length triggers BeforSuccess.
	/// </summary>
	protected int vfnum;

	/// <summary>
	/// Stored as (column, row): x is the letter index and y is the word row. hintbtn resumes its
	/// scan from here.
	/// </summary>
	protected point hintPosition = new point (0, 0);

	public List<KeyParent> getkeylist {
		get {
			return keylist;
		}
	}

	public string[] LevelWord {
		get {
			return vstr;
		}
	}

	public List<string> WordFinish {
		get {
			return vstrF;
		}
		set {
			vstrF = value;
		}
	}

	public int NotFinish {
		get {
			return vstr.Length - vstrF.Count;
		}
	}

	public ValueParent[][] Wordv {
		get {
			return valuearr;
		}
	}

    public static GameScene single;

	/// <summary>
	/// panduan rejects any traced string whose length is not in this list before comparing it with
	/// the words.
	/// </summary>
	protected List<int> wordLength = new List<int> ();

	/// <summary>
	/// Row index of the special word; -1 matches no row, so setValue skips the extra wait.
	/// </summary>
	protected int spWnum = -1;

    /// <summary>
    /// Scratch counts per letter, used only inside initkeySyNum and cleared at its end.
    /// </summary>
    private Dictionary<string, int> keysynum = new Dictionary<string, int>();

    void Awake ()
	{
        GameObject canvasObtain = GameObject.Find ("Canvas");
		ShareClass.zhepanl = canvasObtain.transform.Find ("zhepanl").gameObject;
		zhepanl = ShareClass.zhepanl.GetComponent<Image> ();
		vkarry = transform.GetComponent<valueKeyarry> ();
		gulisrc = transform.GetComponent<guli> ();
        wakeinit ();
	}

	protected virtual void wakeinit ()
	{
	}

	void Update ()
	{
		// Escape first closes an open popup. Only when none is open does it show the pause panel,
		// and not once the level is won. Multi-touch presses are ignored.
		if (Input.GetKeyDown (KeyCode.Escape) && UnityEngine.Input.touchCount < 2) {
			if (tanchuang.ishaveNowPopup ()) {
				tanchuang.nowPopup.tyback ();
				return;
			} else {
				if (!sucflag) {
					Pausebtn ();	
				}
			}
		}
		if (Input.GetMouseButtonDown(0))
        {
            // KeyParent.OnMouseEnter reads this flag to add keys while the finger drags.
            KeyParent.press = true;
        }

		if (Input.GetMouseButtonUp (0))
        {
            KeyParent.press = false;
            // While the overlay is shown, the trace is not judged unless huaciYd.syd is set.
            if (ShareClass.zhepanl.activeSelf && !huaciYd.syd)
            {
                return;
            }
            panduan();
		}
	}

	/// <summary>
	/// Save format is "found,found;partial,partial": a comma list of completed words, then one
	/// saved letter string per word index. E.g. vstr {"cat","dog"} with "cat;,do" fills cat fully
	/// and restores d and o in dog.
	/// </summary>
	protected void finishw (string str)
	{
		if (str == string.Empty) {
			return;
		}
		string[] vstrarr = str.Split (';');
		List<string > fws = new List<string> ();
		if (vstrarr [0] != string.Empty) {
			fws = new List<string> (vstrarr [0].Split (','));
		}
		// Reads the second segment unconditionally, so the string is expected to contain a ';'.
		string[] info = vstrarr [1].Split (',');
		//已经完成了咱
		for (int i = 0; i < vstr.Length; i++) {
			if (fws.Contains (vstr [i])) {
				initSetvalue (i, vstr [i]);
				vstrF.Add (vstr [i]);
			} else {
				//未完成但是已经移动了字母
				try
				{
					char[] infoarr = info [i].ToCharArray ();
					int j = 0;
					int len = infoarr.Length;
					for (; j < len; j++) {
						// A saved letter is restored (type 1) only if it equals the target letter
						// at that position and the cell is still empty. Index errors are
						// swallowed, leaving that word as it was.
						if (infoarr [j] == vstr [i] [j] && valuearr [i] [j].Vtype == 0) {
							valuearr [i] [j].setValue (infoarr [j].ToString (), 1);
						}
					}
				}
				catch
				{

				}
			}
		}
	//计算下是否为满足胜利条件
		vfnum = vstrF.Count;
		// Words loaded as complete count straight into vfnum, because no setValue coroutine runs
		// for them.
		if (vstr.Length == vfnum) {
			BeforSuccess ();
		}

	}

	/// <summary>
	/// Fills every cell of row n with type 2 at once, without animation; str must be at least as
	/// long as the row.
	/// </summary>
	private void initSetvalue (int n, string str)
	{
		char[] carr = str.ToCharArray ();
		for (int i = 0; i < valuearr [n].Length; i++) {
			valuearr [n] [i].setValue (carr [i].ToString (), 2);
		}
	}

	/// <summary>
	/// Judges the finished trace. A wrong length gives an error; an already found word shakes its
	/// row; a new match is revealed; otherwise ep.containtype decides: 2 means a bonus word already
	/// found, 1 a new bonus word, anything else wrong.
	/// </summary>
	protected void panduan ()
	{

		if (keylist.Count > 0) {
			keylist [0].clear ();
		}
		string str = xText.str;
		if (str == null || str == string.Empty) {
			return;
		}
		bool isD = false;
		// isD marks a new player (no "hintyd" key, which hintbtn sets) past level 1 who traced two
		// or more letters. A rejected trace then opens the hint guide instead of the error text.
		if (!PlayerPrefs.HasKey ("hintyd")) {
			if (str.Length > 1) {
				if (LevelManager.GetLatestLevel () > 1) {
					isD = true;
				}
			}
		}
		//有正确的咱
		bool handled = false;
		//单词长度是否正确
		bool issendError = true;
		if (!wordLength.Contains (str.Length)) {
			if (!huaciYd.syd) {
				if (!isD) {
					tishi.single.setText (0);	
					PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundWordWrong);
				}
			}


		} else {

			if (vstrF.Contains (str)) {
				havewords (str);
				handled = true;
			} else {
				// There is no break, so a word listed twice in vstr would be added and revealed
				// once per copy.
				for (int i = 0; i < vstr.Length; i++) {
					if (str == vstr [i]) {
						vstrF.Add (str);
						zhengque (i);
						valueArrf ();
						if (vstrF.Count == vstr.Length) {
							sucflag = true;
							ShareClass.zhepanlset (true);
							// The last word was found: the overlay is made almost fully
							// transparent and progress is recorded.
							zhepanl.color = new Color (0, 0, 0, 0.0001f);
							jiluJINdu ();
						} else {
							//红旗手指动画
							if (ShareClass.guan >= 9 && Dicyd.isyd ()) {
								//单词排序结束后开始检测
								Dicyd.value = valuearr [i];
							}
						}
						handled = true;
						issendError = false;
					}
				}
			}
			if (!handled) {
				int r = ep.containtype (str);
				if (r == 2) {
					//已经拖动过
					tishi.single.setText (2);
					PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundWordAlready);
					handled = true;
				} else if (r == 1 ) {
					//附加词汇
					xText.Eword ();
					handled = true;
					issendError = false;
					// The bonus reward waits 0.3 s plus 0.1 s per letter, e.g. 0.7 s for a
					// 4-letter word.
					Invoke ("bonguli", 0.3f + str.Length * 0.1f);
					PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundWordBonus);
				} else {
					PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundWordWrong);
				}
			}
		}

		// issendError stays true for a wrong length, an already found word, an already found bonus
		// word and a wrong word. HintshakeP shakes the hint when the count reaches 5; a correct or
		// new bonus word resets it.
		if (issendError) {
			HintshakeP.cuowunum++;
			//检测跳段元素
			Skiplevel.isopen ();
		} else {
			HintshakeP.cuowunum = 0;
		}
		if (!handled) {
			if (isD) {
				handled = true;
				hintyd.yd (0);
			}
		}

		if (handled) {
			xText.rect.gameObject.SetActive (false);
			//清空字母的显示轨迹
			xText.str = null;
		} else {
			xText.cuowu ();
		}

	}

	/// <summary>
	/// After a reveal, any unfound word whose cells are now all filled by crossing words is added
	/// to vstrF and gets its own reveal.
	/// </summary>
	protected virtual void valueArrf ()
	{
		int n = vstr.Length;
		bool isF = true;
		for (int i = 0; i < n; i++) {
			if (vstrF.Contains (vstr [i])) {
				continue;
			} else {
				//检测这一维度数低穂否为空
				int m = valuearr [i].Length;
				isF = true;
				for (int j = 0; j < m; j++) {
					if (valuearr [i] [j].Vtype == 0) {
						isF = false;
						break;
					}
				}
				if (isF) {
					vstrF.Add (vstr [i]);
					StartCoroutine (setValue (i));
				}
			}
		}
	}

	void bonguli ()
	{
		gulisrc.bonusguli ();
	}

	/// <summary>
	/// Looks up the row of a word already in vstrF and shakes each of its cells.
	/// </summary>
	void havewords (string str)
	{
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundWordAlready);
		int i = 0;
		for (int k = 0; k < vstr.Length; k++) {
			if (str == vstr [k]) {
				i = k;
				break;
			}
		}
		for (int j = 0; j < valuearr [i].Length; j++) {
			DotweenAction.shake (valuearr [i] [j].transform);
		}
	}

	/// <summary>
	/// Cell positions are captured before the cells are blanked with type 3, so xText can fly the
	/// letters to them; setValue then fills the cells.
	/// </summary>
	protected void zhengque (int n)
	{
		List<Vector3> posList = new List<Vector3> ();

		for (int i = 0; i < valuearr [n].Length; i++) {
			posList.Add (valuearr [n] [i].transform.position);
			valuearr [n] [i].setValue (string.Empty, 3);
		}
		xText.zhenque (posList, Vsize);

		StartCoroutine (setValue (n));
		jiluJINdu ();
	}

	protected virtual void DailyPanduan(){
	}

	/// <summary>
	/// By default, lowers the remaining-use count of each key for the letters of the revealed word.
	/// </summary>
	protected virtual void setbeforSetValue (int n)
	{
		GxKeySyforWord (vstr[n]);
	}

	/// <summary>
	/// Plays the sound, waits 0.3 s (0.5 s for hints) and fills the cells 0.05 s apart. It waits
	/// longer for the special word, then runs the reward, Dicyd.Open and a final pause. Only then
	/// does vfnum rise, so the win waits for the last animation; a plain 3-letter word takes
	/// 0.3+0.15+1.3+0.2 = 1.95 s.
	/// </summary>
	public IEnumerator setValue (int n,bool isHint = false)
	{
		setbeforSetValue(n);
        PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundWordRight);
        float time = 0.3f;
		if (isHint) {
			time = 0.5f;
		}
		yield return new WaitForSeconds (time);
		char[] sc = vstr [n].ToCharArray ();
		for (int i = 0; i < valuearr [n].Length; i++) {
			valuearr [n] [i].setValueAndRewardSpecialCoin (sc [i].ToString (), 2);
			valuearr [n] [i].lizi ();
			yield return new WaitForSeconds (0.05f);
		}
		//写入火星文词汇
		if (n == spWnum) {
            float st_time = 0f;
			int speCount = 0;
			CombinedLevelBean levelBean = LevelManager.GetLevelProvider ().GetLevel (ShareClass.guan);
			speCount = speNum (levelBean.specialWord);
			// The wait grows with the special count, e.g. 4 gives 0.9 s; it is fixed at 1.5 s from
			// 10 upward.
			if (speCount < 10) {
                st_time = 0.5f + speCount * 0.1f;
            } else {
                st_time = 1.5f;
            }
            PlayerPrefs.SetInt (ShareClass.SPELEVEL, ShareClass.guan);
			yield return new WaitForSeconds (st_time);
		}
		gulisrc.guliAction ();
		yield return new WaitForSeconds (1.3f);
		Dicyd.Open ();
		//停顿以后再反转
		yield return new WaitForSeconds (0.2f);
		vfnum++;
		if (vstr.Length == vfnum) {
			if (PlayerPrefs.HasKey (ShareClass.EWKEY)) {
				PlayerPrefs.DeleteKey (ShareClass.EWKEY);
			}
			this.BeforSuccess ();
		}
	}

	/// <summary>
	/// Counts the characters that are unchanged by ToLower (lowercase letters, digits, symbols); if
	/// there are none, it uses the full length. "AbC" gives 1, "ABC" gives 3.
	/// </summary>
	protected int speNum (string str)
	{
		int count = 0;
		foreach (char v in str) {
			if (v == char.ToLower (v)) {
				count++;
			}
		}
		if (count == 0) {
			count = str.Length;
		}
		return count;
	}

	protected virtual void BeforSuccess ()
	{
        success ();
	}

	protected virtual void success (bool skip = false)
	{
	}

	public virtual void skiplevel ()
	{
	}

	/// <summary>
	/// After 2 s, logs one analytics event, plus a second one if AD.ad.loadflag is set.
	/// </summary>
	protected IEnumerator jianc ()
	{
        yield return new WaitForSeconds(2);
        testEvent.Gaevent("补救检测函数");
        if (AD.ad.loadflag)
        {
            testEvent.Gaevent("广告补救");
        }
	}

	public void startSuccesstor ()
	{
		Invoke ("ADfinish", 0f);
	}

	protected virtual void ADfinish ()
	{
	}

	/// <summary>
	/// Resets for the next level: marks it won, empties the bonus panel and found list, returns
	/// every key and cell to vkarry, then calls initGame.
	/// </summary>
	public void sucClear ()
	{
		sucflag = true;
		ep.clear ();
		vstrF.Clear ();
		foreach (KeyParent kp in keylist) {
			vkarry.clearK (kp);
		}
		keylist.Clear ();
		for (int i = 0; i < vstr.Length; i++) {
			for (int j = 0; j < valuearr [i].Length; j++) {
				vkarry.clearV (valuearr [i] [j]);
			}
		}
		initGame ();
	}

	protected virtual void initGame ()
	{
	}

	/// <summary>
	/// suiji reorders the shared positions, and each key takes the entry at its own index.
	/// </summary>
	public void shuffle ()
	{
		if (UnityEngine.Input.touchCount > 1) {
			return;
		}
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		Generalfunction.instance.suiji ();
		for (int i = 0; i < keylist.Count; i++) {
			keylist [i].rectposition = Generalfunction.instance.position [i];
		}
	}

	protected virtual void hintreport (int i, int j, int length)
	{
	}

	/// <summary>
	/// The price is read first. With too few coins, no popup open and no free hints, the shop
	/// opens. Otherwise the scan runs column by column from hintPosition, and each column checks
	/// every word long enough, to find the first empty cell.
	/// </summary>
	public void hintbtn ()
	{
		int price = NewCelue.single.GethintPrice ();
		if (UnityEngine.Input.touchCount > 1) {
			return;
		}
		if (scjinbi.single.coin < price && !tanchuang.ishaveNowPopup () && PlayerPrefs.GetInt ("luckhint4_4") <= 0) {
			PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
			shangcParent.shangcbtn (false);
		} else {
			PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundHint);

			//新玩家提示
			PlayerPrefs.SetInt ("hintyd", 1);
			int n = valuearr.Length;
			int m = keylist.Count;
			for (int j = hintPosition.x; j < m; j++) {
				for (int i = hintPosition.y; i < n; i++) {
					int length = valuearr [i].Length;
					if(j >= length)
					{
						continue;
					}

					if (valuearr [i] [j].Vtype == 0) {
						// Remembers the column and row so the next press resumes here.
						// Mulhint.hint receives them in the other order: row, then column.
						hintPosition = new point(j,i);
						// With a popup open, the popup is closed and nothing is charged, but the
						// hint still runs.
						if (tanchuang.ishaveNowPopup ()) {
							tanchuang.nowPopup.tyback ();
						} else {
							//hint来的金币
							hintreport (j, i, length);
							// Free hints are used before coins.
							int freeHints = PlayerPrefs.GetInt ("luckhint4_4");
							if (freeHints > 0) {
								freeHints--;
								PlayerPrefs.SetInt ("luckhint4_4", freeHints);
								Mulhint.single.replaceText (0);
							} else {
								scjinbi.single.addcoin (-price);
							}
						}
						Mulhint.single.hint (new point (i, j));
						return;
					}
					else
					{
						// Once a filled cell is passed, later columns start again from row 0.
						hintPosition.y = 0;
					}
				}
			}
		}
	}

	public virtual void jiluJINdu ()
	{
	}

	public virtual void Pausebtn ()
	{
        PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		tanchuang.CreatPrefabsForName ("Pause", 0f, true);
	}

	public virtual void nextbtn ()
	{
	}

	/// <summary>
	/// Solves the first word that still has a cell not of type 2 or 3, as if the player had traced
	/// it.
	/// </summary>
	public void testbtn ()
	{
		bool flag = false;
		for (int i = 0; i < vstr.Length; i++) {
			flag = false;
			for (int j = 0; j < vstr[i].Length; j++) {
				if (valuearr [i] [j].Vtype != 2 && valuearr [i] [j].Vtype != 3) {
					flag = true;
					break;
				}
			}
			if (flag) {
				xText.Texttest (vstr [i]);
				vstrF.Add (vstr [i]);
				if (vstrF.Count == vstr.Length) {
					sucflag = true;
					ShareClass.zhepanlset (true);
					zhepanl.color = new Color (0, 0, 0, 0.0001f);
				}
				zhengque (i);
				xText.str = null;
				break;
			}
		}
	}

	/// <summary>
	/// Counts each letter across the unfound words and gives each key the count for its letter.
	/// E.g. unfound "tea" and "eat" give t, e and a each 2; keys whose letter is absent keep their
	/// old value.
	/// </summary>
	protected virtual void initkeySyNum ()
	{
		string word = string.Empty,temp = string.Empty;
		for (int i = 0; i < vstr.Length; i++) {
			word = vstr [i];
			if (vstrF.Contains (word)) {
				continue;
			}
			for (int j = 0; j < word.Length; j++) {
				temp = word [j].ToString ();
				if (keysynum.ContainsKey (temp)) {
					keysynum [temp]++;
				} else {
					keysynum [temp] = 1;
				}
			}
		}
		for (int i = 0; i < keylist.Count; i++) {
			if (keysynum.ContainsKey (keylist [i].tvalue)) {
				keylist [i].NuminG = keysynum [keylist [i].tvalue];
			}
		}
		keysynum.Clear ();
	}

	public Button buykeyobj;

	public Transform buykprb;

	/// <summary>
	/// Letter counts cost GetLetterHintsCoins(4). When coins are short, the shop opens and the
	/// button is enabled again.
	/// </summary>
	public virtual void buykeybtn ()
	{
		if (scjinbi.single.coin < NewCelue.single.GetLetterHintsCoins (4)) {
			shangcParent.shangcbtn (false);
			buykeyobj.interactable = true;
		} else {
			scjinbi.single.addcoin (-NewCelue.single.GetLetterHintsCoins (4));
			buykeyAction ();
			buykeySuccess ();
			PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundHint);
		}
	}

	protected virtual void buykeySuccess ()
	{
	}

	/// <summary>
	/// Sends one arc effect from the button to each key's count label, then calls afterbuyKey 0.5 s
	/// later.
	/// </summary>
	public void buykeyAction ()
	{
		List<KeyParent> kp = keylist;
		for (int i = 0; i < kp.Count; i++) {
			Transform temp = Instantiate (buykprb, buykeyobj.transform);
			temp.localPosition = Vector2.zero;
			temp.localScale = Vector2.one;
			temp.GetComponent<ArcMove> ().end = kp [i].NumInGameT.transform.position;
		}
		Invoke ("afterbuyKey", 0.5f);
	}

	protected virtual void afterbuyKey ()
	{
	}

	/// <summary>
	/// Each letter of the word lowers every key showing that letter by one, so "eel" lowers an e
	/// key by 2.
	/// </summary>
	void GxKeySyforWord (string word)
	{
		for (int i = 0; i < word.Length; i++) {
			for (int j = 0; j < keylist.Count; j++) {
				if (keylist [j].tvalue == word [i].ToString ()) {
					keylist [j].NuminG -= 1;
				}
			}
		}
	}
}
