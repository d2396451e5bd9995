/*
 * Runs one word-cross level on top of GameScene. wakeinit picks the level and queues popups for
 * preloading; initguanword and keyReady build the grid and the letter wheel from the LevelManager
 * level; GameReady resets per-level state and starts the guides. Finishing goes through success,
 * which clears saved progress, advances the latest level and checks pack completion. jiluJINdu
 * saves partial progress as a string that initvf later restores. The point struct gives cells
 * value equality and an ordering by x, then y.
 */
#define IN_APP
#define IN_APP_ON

using cross;
using cross.assets;
using cross.model;
using cross.tmv;
using cross.inventory;


using UnityEngine;
using UnityEngine.Analytics;

using TouchScript.Gestures;

using Language;

using Beebyte.Obfuscator;

#pragma warning disable 0108

public struct point
{
    public int x;
    public int y;
    public point(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
    public bool Equal(point _i)
    {
        if (_i.x == x && _i.y == y)
            return true;
        else return false;
    }
    public static bool operator !=(point lhs, point rhs)

    {
        if (lhs.x != rhs.x || lhs.y != rhs.y) return true;
        else
            return false;
    }

    public static bool operator ==(point lhs, point rhs)
    {
        if (lhs.x != rhs.x || lhs.y != rhs.y) return false;
        else
            return true;
    }

    /// <summary>
    /// Compares x first and uses y only on a tie: (2,0) &gt; (1,9) is true, and so is (1,5) &gt;
    /// (1,3).
    /// </summary>
    public static bool operator >(point lhs, point rhs)
    {
        if (lhs.x > rhs.x || (lhs.x == rhs.x && lhs.y > rhs.y)) return true;
        else
            return false;
    }

    public static bool operator <(point lhs, point rhs)
    {
        if (lhs.x < rhs.x || (lhs.x == rhs.x && lhs.y < rhs.y)) return true;
        else
            return false;
    }
}

public class gameCtroP : GameScene
{

    protected override void wakeinit()
    {
        single = this;

		// A guan of -1 makes the scene start at the latest reached level, clamped to the last
		// index; with 500 levels, a latest level of 500 becomes 499.
		if (ShareClass.guan == -1) {
            ShareClass.guan = cross.model.LevelManager.GetLatestLevel();
            if(ShareClass.guan >= LevelManager.GetLevelProvider().GetTotalLevelCount()){
                ShareClass.guan = LevelManager.GetLevelProvider().GetTotalLevelCount() - 1;
            }
			ReadChapter.packNow(ShareClass.guan);
		}
        PreLoading.instance.ScenePreAdd("finishpanl");
        PreLoading.instance.ScenePreAdd("Pause");
        PreLoading.instance.ScenePreAdd("Help");
        // A missing wordtest4_8 key reads as 0, so the dictionary panel is preloaded for English
        // until that key is set to something else.
        if (ShareClass.languageNow == LanguageType.English && PlayerPrefs.GetInt("wordtest4_8") == 0)
        {
            PreLoading.instance.ScenePreAdd("DictionaryPanl");
        }
        if (NewCelue.single.getRtype() != -1)
        {
            PreLoading.instance.ScenePreAdd("Rate");
        }
        if (PlayerPrefs.GetInt("hsales") == 0)
        {
            PreLoading.instance.ScenePreAdd("FreePanl");
        }
    }

    protected int usehint = 0;
    bool indiaTest;

    public override void nextbtn()
    {
        // Skipping happens only when no entry of vstr is the empty string; a single empty word
        // makes this button do nothing.
        for (int i = 0; i < vstr.Length; ++i)
        {
            if (vstr[i] == string.Empty)
                return;
        }
        skiplevel();
    }

    /// <summary>
    /// guan is incremented only after success, because success compares the current guan with the
    /// latest level and checks pack completion for it. Passing skip=true records completion without
    /// starting the success animation or jianc.
    /// </summary>
    public override void skiplevel()
    {
        FrogAndUFO.DontPlay();
        success(true);
        ++ShareClass.guan;
        sucClear();
    }

    /// <summary>
    /// A bought letter count is kept only for the level it was bought on. A stored level other than
    /// the current guan deletes the key, so after buying on level 20, level 21 gets buySet false.
    /// </summary>
    protected override void initkeySyNum()
    {
        bool buySet = true;
        if (!PlayerPrefs.HasKey("buykeynumlevel4_6") || PlayerPrefs.GetInt("buykeynumlevel4_6")!= ShareClass.guan ) {
            buySet = false;
            PlayerPrefs.DeleteKey("buykeynumlevel4_6");
        } 
        base.initkeySyNum();
        keybuySet(buySet);
    }


    /// <summary>
    /// flag reaches every key unchanged, then is forced true below level 16 or below the level
    /// stored in buykeyyd4_6. At level 10 this means buykeySet(true) and a non-interactable buy
    /// button. A missing key reads 0, which never triggers the second test.
    /// </summary>
    public void keybuySet(bool flag, bool btnflag = false)
    {
        KeyParent.buykey = flag;
        for (int i = 0; i < keylist.Count; ++i)
        {
            keylist[i].keyNumSet(flag, btnflag);
        }
        if (ShareClass.guan < PlayerPrefs.GetInt("buykeyyd4_6") || ShareClass.guan <16) {
            flag = true;

        }

        buykeySet(flag);
        buykeyobj.interactable = !flag;
    }
    protected virtual void buykeySet(bool flag)
    {

    }
    /// <summary>
    /// The button is disabled at once so a second press cannot land. While the buyKeyYd guide is
    /// up, btnbuy clears its flag and calls this method again, which then reaches base.buykeybtn.
    /// </summary>
    public override void buykeybtn()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        buykeyobj.interactable = false;
        if (buyKeyYd.flag)
        {
            buyKeyYd.single.btnbuy();
        }
        else
            base.buykeybtn();
    }

    [Skip]
    protected override void buykeySuccess()
    {
        // The stored level is what initkeySyNum compares with guan the next time the level is set
        // up.
        PlayerPrefs.SetInt("buykeynumlevel4_6", ShareClass.guan);
    }

    protected override void afterbuyKey()
    {
        keybuySet(true,true);
    }

    protected override void setbeforSetValue(int n)
    {
        if (huaciYd.syd)tanchuang.nowPopup.tyback();
        GenxingTuisWord();
        base.setbeforSetValue(n);
        Mulhint.single.fhKuang();
        FrogAndUFO.WordFinish();
    }

    /// <summary>
    /// Takes the first word whose first cell has a Vtype other than 2 and 3, or null when every
    /// word starts with such a cell.
    /// </summary>
    void GenxingTuisWord(){
		for(int i = 0;i < valuearr.Length;++i){
			if(valuearr[i][0].Vtype!=2 && valuearr[i][0].Vtype!=3){
				tuisong.tui_word = vstr[i];
				return;
			}
		}
		tuisong.tui_word = null;
	}

    protected void GameReady()
    {
        HintshakeP.clear();
        sucflag = false;
        ep.init();
        // spWnum must be reset before initSpecal, which tests it against -1 after its search to
        // decide whether a star word was found.
        spWnum = -1;
        initSpecal();
        initvf();
        initGtj();
        GenxingTuisWord();
        usehint = 0;
		hintPosition = new point (0, 0);
    }

    protected void initguanword()
    {
        // guan is zero-based, so guan 0 is titled Level 1.
        title.text = LanguageService.Instance.GetStringByKey("Level")+ (ShareClass.guan + 1);

        {
            CombinedLevelBean thisLevel = LevelManager.GetLevelProvider().GetLevel(ShareClass.guan);
            Vsize = Generalfunction.instance.CrossValue(out valuearr, out vstr, ShareClass.guan);

			Skiplevel.init(thisLevel.levelBean.words.Length, vstr.Length);


            wordLength.Clear();
            for (int i = 0; i < vstr.Length; i++)
            {
                wordLength.Add(vstr[i].Length);
                for (int j = 0; j < vstr[i].Length; j++)
                {
					ValueParent vp = valuearr[i][j];
					if(vp==null)continue;
                    // A cell shared by an across word and a down word records both indexes.
                    // Listeners are cleared before adding, so the second pass over a shared cell
                    // leaves one click handler, not two.
                    vp.AddBelongWord(i);
                    vp.onPointerClick.RemoveAllListeners();
                    vp.onPointerClick.AddListener(() => { if (ShareClass.languageNow == LanguageType.English) { PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick); CiJieshi(vp); } });
                }
            }
        }
    }

    void valueztai(int n,int word)
    {
        if (n == 1)
        {
            PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        }
        float yingyaleve = n == 0 ? 1 : 0.7f;
        int vallen = valuearr[word].Length;
        for (int i = 0; i < vallen; ++i)
        {
            valuearr[word][i].cang.alpha = yingyaleve;
        }
    }

    void CiJieshi(ValueParent vp)
    {
        // The tapped cell yields one of the words it belongs to. While any popup is open, the tap
        // acts only for the Dicyd guide, which is closed before the dictionary opens; any other
        // popup absorbs the tap.
        int word = vp.RandomGetBelongWord();
        if (tanchuang.ishaveNowPopup())
        {
            if(tanchuang.tcName=="Dicyd")
            {
                tanchuang.nowPopup.tyback();
                DictionaryBuy.Open(vstr[word]);
            }
            return;
        }
        int vallen = valuearr[word].Length;
        System.Collections.Generic.List<int> blanckPosList = new System.Collections.Generic.List<int>();
        for (int i = 0; i < vallen; ++i)
        {
			// Indexes of cells still at Vtype 0 go to the dictionary. A five-letter word with only
			// cells 1 and 3 at Vtype 0 gives [1, 3].
			if (valuearr [word] [i].Vtype == 0) 
            {
                blanckPosList.Add(i);
            }
        }
        DictionaryBuy.Open(vstr[word], blanckPosList);
    }

    protected void keyReady(int R)
    {
        CombinedLevelBean thisLevel = LevelManager.GetLevelProvider().GetLevel(ShareClass.guan);
        char[] chstr = thisLevel.levelBean.words.ToCharArray();
        int lejieshi = thisLevel.levelBean.words.Length;
        Generalfunction.instance.InitPosition(lejieshi, R);
        KeyParent.keynum = lejieshi;
        // One key is made per character of the level's letters, in order, at the positions
        // InitPosition computed for that count and R. keylist is appended to here, not cleared.
        for (int i = 0; i < lejieshi; i++)
        {
            KeyParent thisbtn = vkarry.Getkbtn();
            thisbtn.rectposition = Generalfunction.instance.position[i];
            thisbtn.tvalue = "" + chstr[i];
            keylist.Add(thisbtn);
        }
    }

    void initGtj()
    {
        bool mhqs = false;
        if (!PlayerPrefs.HasKey("4_3frogyd") && mhqs != false)
        {
            Frogyd.Open();
        }else{
            mhqs=false;
        }

        Mulhint.single.init(mhqs);

        if (Mulhint.single.Isyd || mhqs)
            return;

        // The guides take priority in turn: an opened letter-count guide stops the rest, then
        // btnchangeYd. lucktime opens only when rate.isRate and Freepanl.isAds both return false.
        buyKeyYd.startYd();
        if (buyKeyYd.flag)
        {
            return;
        }
        if(btnchangeYd.IsYd())
        {
            return;
        }
        if (!rate.isRate() && !Freepanl.isAds())
        {
            lucktime.single.openPanl();
        }
    }

    void initvf()
    {
        vfnum = 0;
        vstrF.Clear();
        // Saved progress is restored only on the latest level, the only level whose unfinished
        // state jiluJINdu leaves stored.
        if (LevelManager.GetLatestLevel() == ShareClass.guan && PlayerPrefs.HasKey(ShareClass.FINISHWORD))
        {
            finishw(PlayerPrefs.GetString(ShareClass.FINISHWORD));
        }
    }

    void initSpecal()
    {
        // The star word is set only on a level above the stored SPELEVEL that is not behind the
        // latest level.
        if (ShareClass.guan <= PlayerPrefs.GetInt(ShareClass.SPELEVEL) || ShareClass.guan < LevelManager.GetLatestLevel())
            return;
        CombinedLevelBean thislevel = LevelManager.GetLevelProvider().GetLevel(ShareClass.guan);
        int speceInt = 10;
        if (NewCelue.IndiaTest)
        {
            // In the India test, the last word is starred on every guan with guan % 20 == 6 (6,
            // 26, 46…), with up to 10 starred cells; all other levels are skipped.
            if(ShareClass.guan%20==6)
            {
                spWnum = vstr.Length - 1;
            }else
            {
                return;
            }
        }
		else if (!string.IsNullOrEmpty(thislevel.specialWord)) {
			for (int i = 0; i < vstr.Length; ++i) {
				// The level's specialWord is matched ignoring case. When no grid word matches,
				// spWnum stays -1 and nothing is starred.
				if (string.Equals(vstr[i], thislevel.specialWord, System.StringComparison.CurrentCultureIgnoreCase)) {
					spWnum = i;	
					break;
				}
			}
            if (spWnum == -1)
                return;
			speceInt = speNum(thislevel.specialWord);
		} else return;
		// The first cell becomes the last child of its parent, which Unity UI draws on top.
		valuearr [spWnum] [0].transform.SetAsLastSibling();
        for (int i = 0; i < valuearr[spWnum].Length; ++i)
        {
            // Only the first speceInt cells are starred: with speceInt 3, a five-letter word gets
            // cells 0 to 2.
            if (i >= speceInt) return;
            valuearr[spWnum][i].setxing();
        }
    }

    protected override void ADfinish()
    {
        finishparent.Open();

    }

    protected override void success(bool skip = false)
    {
		FrogAndUFO.report ();
        PlayerPrefs.DeleteKey(ShareClass.FINISHWORD);
        PlayerPrefs.DeleteKey("skiplevelnum4_4");
        finishparent.pageFflag = false;
        // Replaying an older level only clears the saved words and the wrong-word count; finishing
        // the latest level also advances it and triggers the cloud sync.
        if (ShareClass.guan == LevelManager.GetLatestLevel())
        {
            finishparent.levelCflag = true;
            LevelManager.AddLatestLevel();
            valnoVex.SingletonMono<FacebookModel>.Instance.SynchronizeData();
        }
        else
            finishparent.levelCflag = false;
        if (ReadChapter.packFinish(ShareClass.guan)) {
            finishparent.pageFflag = true;
            ShareClass.Pack+=1;
        }
        if (!skip)
        {
            single.startSuccesstor();
            StartCoroutine(jianc());
        }

    }

    protected override void hintreport(int i, int j, int length)
    {
        // Counts the hints of this level; GameReady sets it back to 0.
        usehint++;
    }

    public override void jiluJINdu()
    {
		// The format is the found words joined by commas, then ";", then one entry per grid word:
		// a bare comma for a found word, else the word with each Vtype-0 cell as '0', followed by
		// a comma. With CAT found and only G of DOG at Vtype 0, it saves "CAT;,DO0,".
		string str = string.Empty;
		// A finished level keeps no partial progress, so the key is deleted instead.
		if (sucflag) {
			PlayerPrefs.DeleteKey(ShareClass.FINISHWORD);
			return;
		}
		if (vstrF.Count>0) {
			str = string.Join (",", vstrF.ToArray());
		} 
		str += ";";

        if (valuearr == null)
            return;
        for (int i = 0; i < valuearr.Length; ++i) {
			if (vstrF.Contains (vstr [i])) {
				str += ",";
				continue;
			}
			char[] cht=vstr[i].ToCharArray();
			for (int j = 0; j < valuearr [i].Length; ++j) {
				if (valuearr[i][j].Vtype == 0) {
                    cht[j]='0';
                }
			}
			str+= new string(cht)+",";
		}
		PlayerPrefs.SetString (ShareClass.FINISHWORD, str);
	}
}
