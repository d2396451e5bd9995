// The level screen's jobs (swipe, resume, bonus words, shuffle, hint, letter counts, word meaning,
// star word, skip-level offer, guides, pause), played through the host on Game2 and the classic Game.
using System;
using System.Collections.Generic;
using System.Linq;
using cross.model;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Drives the level screen through GameHost command strings and checks the results in GameScene
/// state, PlayerPrefs and the text that "look" prints. Each test enters a level through Level,
/// which boots into a data folder, seeds prefs and coins, starts play and closes popups. Tests that
/// reuse a data folder boot again into it to prove that progress, guides and purchases persist.
/// Grid, Keys, Coins, Found and Words read state back, Shakes watches cell positions on every
/// engine tick, and LoneCell maps a grid cell to a host index for tap commands. Play.Run fails on
/// any "error:" output, so each command also asserts that no engine error occurred.
/// </summary>
public class LevelTests
{
    // Boots with the latest level set, optionally gives coins, opens the level (the classic one through
    // the theme switch) and closes the popups the level start opened.
    static GameHost Level(int latest, int coins = -1, bool classic = false, string dir = null, bool close = true, Action prefs = null)
    {
        // Latest level and theme go through Boot's setup action, while coins and extra prefs are
        // written after Boot returns; latest 0 leaves the level unset, which is how a brand-new
        // player is booted.
        GameHost h = Play.Boot(dir, true, () => {
            if (latest > 0) LevelManager.SetLatestLevel(latest);
            if (classic) PlayerPrefs.SetInt(ShareClass.THEMETYPE, 1);
        });
        // The default of -1 means keep the stored total, so 0 is a real value that empties the
        // purse.
        if (coins >= 0) PlayerPrefs.SetInt("Totalcoin", coins);
        if (prefs != null) prefs();
        // This first Close clears the home-screen popups before play; the one at the end clears
        // what the level opened, and is skipped when close is false so a test can inspect the
        // opening guide.
        Close(h);
        Run(h, "call Theme_start.play");
        if (classic) {
            Close(h);
            Run(h, "call GameSlect.pausebtn");
            Run(h, "call theme_Pause.Themebtn");
            Run(h, "call ThemesQiehuan.slect 0");
            // The classic path pauses the new level, opens the theme picker, picks entry 0 and
            // must land in the "Game" scene before the level popups are closed.
            Assert.Contains("scene: Game", Run(h, "call ThemesQiehuan.Theme_guan"));
        }
        if (close) Close(h);
        return h;
    }

    static string Grid(GameHost h)
    {
        string look = Run(h, "look");
        // Everything from "grid:" to the end of the look output is kept, so two grids compare
        // equal only when every row and every "(found)" mark match.
        return look.Substring(look.IndexOf("grid:"));
    }

    /// <summary>
    /// Reads the live GameScene.single, so after a reboot it reflects the level of the newest host.
    /// </summary>
    static string[] Words { get { return GameScene.single.LevelWord; } }

    static bool Found(string w) { return GameScene.single.WordFinish.Contains(w); }

    // True when any of the cells moved during the command (the shake).
    static bool Shakes(GameHost h, string command, IEnumerable<ValueParent> cells)
    {
        List<ValueParent> list = cells.ToList();
        List<float> x0 = list.Select(c => c.transform.localPosition.x).ToList();
        bool moved = false;
        // The probe runs on every EngineHost.Tick during the command and ORs in any change from
        // the starting x, so a shake that ends with the cells back in place still counts.
        Action probe = () => { for (int i = 0; i < list.Count; i++) moved |= list[i].transform.localPosition.x != x0[i]; };
        EngineHost.Tick += probe;
        // The finally unhooks the probe even when Run's assertion throws, so later ticks and hosts
        // are never probed by a stale list.
        try { Run(h, command); } finally { EngineHost.Tick -= probe; }
        return moved;
    }

    [Fact]
    public void SwipeFillsRightWordToastsWrongAndShakesRepeated()
    {
        // Runs the same checks once on the new theme and once on the classic one, where the found
        // word's first letter also appears on a Valuebtn clone.
        foreach (bool classic in new[] { false, true }) {
            GameHost h = Level(1, -1, classic);
            string w = Words[0];
            Run(h, "swipe " + w);
            Assert.True(Found(w));
            Assert.Contains("  " + w + "  (found)", Grid(h));
            if (classic) Assert.Contains("Valuebtn(Clone)/text: " + w[0], Run(h, "look"));

            // A two-letter prefix of a real word is not a level word, so it only toasts and leaves
            // xText hidden.
            Assert.Contains("toast: Not a word of this level", Run(h, "swipe " + w.Substring(0, 2)));
            Assert.False(GameScene.single.xText.rect.gameObject.activeSelf);

            int found = GameScene.single.WordFinish.Count;
            // Swiping an already found word shakes the cells of Wordv[0], which the test treats as
            // the row of Words[0], and must not add to WordFinish.
            Assert.True(Shakes(h, "swipe " + w, GameScene.single.Wordv[0]));
            Assert.Equal(found, GameScene.single.WordFinish.Count);
        }
    }

    [Fact]
    public void FoundWordsAndHintedLettersComeBackAfterLeavingAndOnASecondStart()
    {
        string dir = Play.NewDataDir();
        // Level 5 with 200 coins in a kept folder; one swipe and one hint give a grid with a found
        // word and a revealed first letter "S***".
        GameHost h = Level(5, 200, false, dir);
        Run(h, "swipe SAT");
        Run(h, "call GameSlect.hintbtn");
        string grid = Grid(h);
        Assert.Contains("(found)", grid);
        Assert.Contains("S***", grid);

        Run(h, "call GameSlect.pausebtn");
        Assert.Contains("scene: Start2", Run(h, "call theme_Pause.quit"));
        Close(h);
        Run(h, "call Theme_start.play");
        // Quitting to Start2 and playing again restores the grid exactly, and a full reboot from
        // the folder restores it too.
        Assert.Equal(grid, Grid(h));
        Assert.True(Found("SAT"));

        h = Level(5, -1, false, dir);
        Assert.Equal(grid, Grid(h));
        // 200 starting coins minus one 60-coin hint (the price the hint test shows) leaves 140,
        // and nothing is charged again on reload.
        Assert.Equal(140, Coins);
    }

    [Fact]
    public void BonusWordJoinsTheKeptListWhichOpensClosesAndIsPaidAtFinish()
    {
        // Level 3 with 0 coins; ETA is a bonus word here, so it is stored under EWKEY, counted on
        // the ebtn badge and toasted as already found when swiped twice.
        GameHost h = Level(3, 0);
        Run(h, "swipe ETA");
        Assert.Equal("ETA", PlayerPrefs.GetString(ShareClass.EWKEY));
        Assert.Contains("Canvas/ebtn/Ewordnum: 1", Run(h, "look"));
        Assert.Contains("toast: Already found", Run(h, "swipe ETA"));

        // Epanl.dianji true opens the kept bonus list, showing each word with its +1 coin; false
        // closes it.
        Run(h, "call Epanl.dianji true");
        string list = Run(h, "look");
        Assert.Contains("Etextp(Clone)/text: ETA", list);
        Assert.Contains("Etextp(Clone)/cointext: +1", list);
        Run(h, "call Epanl.dianji false");
        Assert.DoesNotContain("Etextp(Clone)/text: ETA", Run(h, "look"));

        Run(h, "pause");
        // After "pause", a boot into the same DataDir must still list ETA, showing that the bonus
        // list lives in prefs.
        h = Level(3, -1, false, GameHost.Current.DataDir);
        Run(h, "call Epanl.dianji true");
        Assert.Contains("Etextp(Clone)/text: ETA", Run(h, "look"));
        Run(h, "call Epanl.dianji false");

        // Solving every level word and waiting 5 seconds finishes the level: latest goes 3 to 4,
        // the one bonus word pays 1 coin (0 to 1) and EWKEY is deleted.
        foreach (string w in Words) Run(h, "swipe " + w);
        Run(h, "wait 5");
        Assert.Contains("finishpanl(Clone)/BonusNumtext: +1", Run(h, "look"));
        Assert.Equal(4, LevelManager.GetLatestLevel());
        Assert.Equal(1, Coins);
        Assert.False(PlayerPrefs.HasKey(ShareClass.EWKEY));
    }

    [Fact]
    public void ShuffleMovesTheKeys()
    {
        GameHost h = Level(12);
        string before = Keys(h), after = before;
        // Up to three shuffles are tried because one random shuffle can leave the order unchanged;
        // the sorted comparison then proves only positions changed, never the set of keys.
        for (int i = 0; i < 3 && after == before; i++) {
            Run(h, "call GameSlect.shuffle");
            after = Keys(h);
        }
        Assert.NotEqual(before, after);
        Assert.Equal(before.Split(' ').OrderBy(k => k), after.Split(' ').OrderBy(k => k));
    }

    [Fact]
    public void HintShowsNextBlankLetterForCoinsOrALuckyHintElseOpensTheShop()
    {
        // Level 5 with 130 coins and one lucky hint seeded, so the hint button first shows "x1"
        // instead of a price.
        GameHost h = Level(5, 130, prefs: () => PlayerPrefs.SetInt("luckhint4_4", 1));
        Assert.Contains("hintTran/Text: x1", Run(h, "look"));
        // The first hint spends the lucky hint: coins stay 130, luckhint4_4 drops to 0 and the
        // label switches to the 60-coin price.
        Run(h, "call GameSlect.hintbtn");
        Assert.Contains("S***", Grid(h));
        Assert.Equal(130, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("luckhint4_4"));
        Assert.Contains("hintTran/Text: 60", Run(h, "look"));

        // The next hints cost 60 each and reveal the next blank letter: 130 to 70, then 70 to 10.
        Run(h, "call GameSlect.hintbtn");
        Assert.StartsWith("grid:\n  S***\n  R__S", Grid(h));
        Assert.Equal(70, Coins);
        Run(h, "call GameSlect.hintbtn");
        Assert.Equal(10, Coins);
        string grid = Grid(h);
        // With 10 coins, fewer than the 60 a hint costs, the button opens the shangc shop and
        // changes neither coins nor grid.
        Assert.Contains("popups: shangc", Run(h, "call GameSlect.hintbtn"));
        Assert.Equal(10, Coins);
        Assert.Equal(grid, Grid(h));
    }

    [Fact]
    public void LetterCountsFromLevel16CostCoinsShowCountsAndGreyUsedUpKeys()
    {
        // At level 15 the letter-count button is not interactable and no key shows a count.
        GameHost h = Level(15);
        Assert.False(GameScene.single.buykeyobj.interactable);
        Assert.DoesNotContain("(", Keys(h));

        string dir = Play.NewDataDir();
        // At level 16 with 500 coins the buyKeyYd guide is open; buying closes it, charges 100
        // (500 to 400) and shows each key's remaining uses, such as B(3).
        h = Level(16, 500, dir: dir, close: false);
        Assert.Equal("buyKeyYd", tanchuang.tcName);
        Run(h, "call GameSlect.Buykeybtn");
        Assert.False(tanchuang.ishaveNowPopup());
        Assert.Equal(400, Coins);
        string keys = Keys(h);
        foreach (string k in new[] { "B(3)", "D(4)", "A(5)", "E(5)", "R(5)" }) Assert.Contains(k, keys);

        // BREAD, BEARD and BARE use one B each, so B goes from 3 to 0 and its button is tinted
        // below white, while E (5 minus 3, so 2 left) stays white; Close runs after each swipe to
        // clear any popup a found word opens.
        foreach (string w in new[] { "BREAD", "BEARD", "BARE" }) {
            Run(h, "swipe " + w);
            Close(h);
        }
        Assert.Contains("B(0)", Keys(h));
        Kthemes b = (Kthemes)GameScene.single.getkeylist.First(k => k.tvalue == "B");
        Kthemes e = (Kthemes)GameScene.single.getkeylist.First(k => k.tvalue == "E");
        Assert.True(b.btn.color.r < 1f);
        Assert.Equal(Color.white, e.btn.color);
        int coins = Coins;

        // A reboot into the same folder shows no guide, keeps B(0) and charges nothing again.
        h = Level(16, -1, dir: dir, close: false);
        Assert.False(tanchuang.ishaveNowPopup());
        Assert.Contains("B(0)", Keys(h));
        Assert.Equal(coins, Coins);
    }

    // The host index of a grid cell that belongs to one word only (a tap on it names that word).
    static int LoneCell(out int word)
    {
        // Active children of valuePanl are gathered in hierarchy order, and that position is the
        // index the host's ValueParent[i] command addresses.
        ValueParent[][] v = GameScene.single.Wordv;
        List<ValueParent> all = v.SelectMany(r => r).ToList();
        List<ValueParent> order = new List<ValueParent>();
        Transform panel = valueKeyarry.single.valuePanl;
        for (int i = 0; i < panel.childCount; i++) {
            ValueParent c = panel.GetChild(i).GetComponent<ValueParent>();
            if (c != null && c.gameObject.activeInHierarchy) order.Add(c);
        }
        // Returns the first cell that appears exactly once across all rows, so it belongs to no
        // crossing; word is left at that row, and if every cell is shared the result is -1 with
        // word equal to v.Length.
        for (word = 0; word < v.Length; word++)
            foreach (ValueParent c in v[word])
                if (all.Count(x => x == c) == 1) return order.IndexOf(c);
        return -1;
    }

    [Fact]
    public void WordMeaningIsBoughtForCoinsShownAndRemembered()
    {
        string dir = Play.NewDataDir();
        GameHost h = Level(16, 500, dir: dir);
        int word, cell = LoneCell(out word);
        string w = Words[word];
        // With no letter of the word shown yet, the price is 15 below five letters and 20 from
        // five; the blank-count table in the price test gives the same for 4 to 6 blanks.
        int cost = w.Length >= 5 ? 20 : 15;
        Assert.Contains("popups: DictionaryBuy", Run(h, "call ValueParent[" + cell + "].onPointerClick"));
        // The buy prompt masks each unshown letter with a star, so an untouched word appears as
        // all stars.
        Assert.Contains("titleMsg: Do you want to know the word \"" + new string('★', w.Length) + "\" definition?", Run(h, "look"));
        Run(h, "call DictionaryBuy.buy");
        Assert.Equal(500 - cost, Coins);
        string panel = Run(h, "look");
        Assert.Contains("dictionarypanl(Clone)/word: " + new string('★', w.Length), panel);
        Assert.Contains("Meaning/Wtext(Clone)/selftext: ", panel);
        // Waiting 1 second lets the layout settle, after which the entry's height must be the
        // Meaning text height plus 70.
        Run(h, "wait 1");
        wordtype meaning = tanchuang.nowPopup.transform.Find("content/wordtype(Clone)").GetComponent<wordtype>();
        Assert.Equal(meaning.Meaning.rect.height + 70, ((RectTransform)meaning.transform).sizeDelta.y);
        Assert.True(LevelManager.GetWordMeaningProvider().IsWordMeaningFound(w));
        Close(h);

        // On the next boot, tapping the same cell opens DictionaryPanl directly with no second
        // charge.
        h = Level(16, -1, dir: dir);
        Run(h, "call ValueParent[" + cell + "].onPointerClick");
        Assert.Equal("DictionaryPanl", tanchuang.nowPopup.GetType().Name);
        Assert.Equal(500 - cost, Coins);
    }

    [Fact]
    public void StarWordCellsPayACoinEachWhenFilled()
    {
        foreach (bool classic in new[] { false, true }) {
            // Level 5 with 0 coins on both themes; the first row is all star cells and the second
            // ends with one.
            GameHost h = Level(5, 0, classic);
            Assert.StartsWith("grid:\n  ****\n  ___*", Grid(h));
            Run(h, "swipe STAR");
            Assert.True(Found("STAR"));
            // Filling STAR's four star cells pays 4 coins, one per cell, and the later RATS swipe
            // adds nothing.
            Assert.Equal(4, Coins);
            Run(h, "swipe RATS");
            Assert.Equal(4, Coins);
        }
    }

    [Fact]
    public void SkipOfferOpensAtTheThresholdAndTakingItPaysAndSkipsOneLevel()
    {
        // Level 18 with 150 coins; hintyd is preset so that wrong swipes do not open the hint
        // guide.
        GameHost h = Level(18, 150, prefs: () => PlayerPrefs.SetInt("hintyd", 1));
        // The offer threshold is five wrong swipes per level word, for example 4 words give 20: 19
        // wrong swipes open nothing and the 20th opens Skiplevel.
        int threshold = 5 * Words.Length;
        for (int i = 1; i < threshold; i++) Run(h, "swipe LE");
        Assert.False(tanchuang.ishaveNowPopup());
        Assert.Contains("popups: Skiplevel", Run(h, "swipe LE"));
        Assert.Contains("skiplevel(Clone)/cointext: 100", Run(h, "look"));
        // Taking the 100-coin offer leaves 50 of 150, moves latest and ShareClass.guan to 19,
        // titles the screen Level20 and resets skiplevelnum4_4 to 0.
        Run(h, "call Skiplevel.skipbtn");
        Assert.Equal(50, Coins);
        Assert.Equal(19, LevelManager.GetLatestLevel());
        Assert.Equal(19, ShareClass.guan);
        Assert.Contains("Canvas/title: Level20", Run(h, "look"));
        Assert.Equal(0, PlayerPrefs.GetInt("skiplevelnum4_4"));
    }

    [Fact]
    public void GuidesShowOnceAtTheirTriggerAndAreRemembered()
    {
        string dir = Play.NewDataDir();
        // A new player (latest 0) starts with the huaciYd swipe guide; finding a word closes it
        // and stores huaciyd = 1, so a reboot of the same folder shows no guide.
        GameHost h = Level(0, dir: dir, close: false);
        Assert.Equal("huaciYd", tanchuang.tcName);
        Run(h, "swipe " + Words[0]);
        Assert.False(tanchuang.ishaveNowPopup());
        Assert.Equal(1, PlayerPrefs.GetInt("huaciyd"));
        Run(h, "pause");
        h = Level(0, dir: dir, close: false);
        Assert.False(tanchuang.ishaveNowPopup());

        // At level 2 the first wrong swipe opens the hintyd guide, and after it is closed the same
        // swipe only toasts.
        h = Level(2);
        Run(h, "swipe " + Words[0].Substring(0, 2));
        Assert.Equal("hintyd", tanchuang.tcName);
        Close(h);
        Assert.Contains("toast: ", Run(h, "swipe " + Words[0].Substring(0, 2)));
        Assert.False(tanchuang.ishaveNowPopup());

        // At level 9 the first found word opens Dicyd, and tapping a cell opens DictionaryPanl
        // with no buy prompt; a second found word opens no guide.
        h = Level(9, prefs: () => PlayerPrefs.SetInt("hintyd", 1));
        Run(h, "swipe " + Words[0]);
        Assert.Equal("Dicyd", tanchuang.tcName);
        Run(h, "call ValueParent.onPointerClick");
        Assert.Equal("DictionaryPanl", tanchuang.nowPopup.GetType().Name);
        Close(h);
        Run(h, "swipe " + Words[1]);
        Assert.False(tanchuang.ishaveNowPopup());

        dir = Play.NewDataDir();
        // A new folder at level 30 opens the hintyd guide with the multi-hint text showing; after
        // pause and a reboot it is not shown again.
        h = Level(30, dir: dir, close: false);
        Assert.Equal("hintyd", tanchuang.tcName);
        Assert.Contains("Multext: ", Run(h, "look"));
        Close(h);
        Run(h, "pause");
        h = Level(30, dir: dir, close: false);
        Assert.NotEqual("hintyd", tanchuang.tcName);
    }

    [Fact]
    public void PauseOpensKeepsSoundOpensHelpAndQuitsHome()
    {
        string dir = Play.NewDataDir();
        GameHost h = Level(1, dir: dir);
        // The escape key opens Pause, and while it is open the level's hint button is refused, so
        // grid and coins stay unchanged.
        Assert.Contains("popups: Pause", Run(h, "key escape"));
        string grid = Grid(h);
        int coins = Coins;
        Assert.Contains("GameSlect.hintbtn refused: its button is outside the open popup", Run(h, "call GameSlect.hintbtn"));
        Assert.Equal(grid, Grid(h));
        Assert.Equal(coins, Coins);
        int sound = PlayerPrefs.GetInt("Sound");
        // The sound toggle flips the Sound pref between 0 and 1, which 1 - sound checks.
        Run(h, "call theme_Pause.sound");
        Assert.Equal(1 - sound, PlayerPrefs.GetInt("Sound"));
        Run(h, "call theme_Pause.Help");
        Assert.Equal("theme_help", tanchuang.nowPopup.GetType().Name);
        Close(h);
        Run(h, "call GameSlect.pausebtn");
        Assert.Contains("scene: Start2", Run(h, "call theme_Pause.quit"));

        // The classic Pause shows soundobj for the flipped value, its own toggle flips it back,
        // and its quit goes to the Guan scene instead of Start2.
        h = Level(1, classic: true, dir: dir);
        Run(h, "call GameSlect.pausebtn");
        Pause p = (Pause)tanchuang.nowPopup;
        Assert.Equal(1 - sound == 1, p.soundobj.activeSelf);
        Run(h, "call Pause.sound");
        Assert.Equal(sound, PlayerPrefs.GetInt("Sound"));
        Assert.Contains("scene: Guan", Run(h, "call Pause.quit"));
    }

    [Fact]
    public void HintThatCompletesAWordFindsItAndMultiHintRevealsLettersOnceALevel()
    {
        GameHost h = Level(1, 1000);
        // The total letter count bounds the hint loop, which stops at the first word finished by
        // hints; that word must count as found.
        int n = Words.Sum(w => w.Length);
        for (int i = 0; i < n && GameScene.single.WordFinish.Count == 0; i++) Run(h, "call GameSlect.hintbtn");
        string w0 = GameScene.single.WordFinish[0];
        Assert.Contains("  " + w0 + "  (found)", Grid(h));
        foreach (string w in Words.Where(w => w != w0)) Run(h, "swipe " + w);
        Run(h, "wait 5");
        Assert.Equal(2, LevelManager.GetLatestLevel());

        // At level 31 the multi-hint costs 140 (1000 to 860), records level 31 in mulhintLV, hides
        // its button and turns at least 6 blank or star cells into letters.
        h = Level(31, 1000);
        Assert.Contains("mulhintTran/Text: 140", Run(h, "look"));
        int blanks = Grid(h).Count(c => c == '_' || c == '*');
        Run(h, "call Mulhint.mulhintbtn");
        Assert.Equal(860, Coins);
        Assert.Equal(31, PlayerPrefs.GetInt("mulhintLV"));
        Assert.False(Mulhint.single.mulhintTran.gameObject.activeSelf);
        Assert.True(blanks - Grid(h).Count(c => c == '_' || c == '*') >= 6);
        Run(h, "pause");
        // Rebooting the same folder at level 31 keeps the button hidden, so the multi-hint is
        // offered once per level.
        Level(31, -1, dir: GameHost.Current.DataDir);
        Assert.False(Mulhint.single.mulhintTran.gameObject.activeSelf);
    }

    [Fact]
    public void SkipOfferNeedsFiveLettersKeepsItsCountAndSendsThePoorToTheShop()
    {
        GameHost h = Level(5, prefs: () => PlayerPrefs.SetInt("hintyd", 1));
        // At level 5, four wrong "ST" swipes per level word open no popup.
        for (int i = 0; i < 4 * Words.Length; i++) Run(h, "swipe ST");
        Assert.False(tanchuang.ishaveNowPopup());

        string dir = Play.NewDataDir();
        // At level 18 with 50 coins the wrong swipes stop one short of the threshold, then pause
        // and reboot; the single swipe after that opens Skiplevel, showing that the count
        // persisted.
        h = Level(18, 50, dir: dir, prefs: () => PlayerPrefs.SetInt("hintyd", 1));
        int threshold = 5 * Words.Length;
        for (int i = 1; i < threshold; i++) Run(h, "swipe LE");
        Run(h, "pause");
        h = Level(18, -1, dir: dir);
        Assert.Contains("popups: Skiplevel", Run(h, "swipe LE"));
        // With 50 coins, below the offer's 100, skipping opens theme_shangc, charges nothing and
        // leaves the level at 18.
        Run(h, "call Skiplevel.skipbtn");
        Assert.Equal("theme_shangc", tanchuang.nowPopup.GetType().Name);
        Assert.Equal(50, Coins);
        Assert.Equal(18, LevelManager.GetLatestLevel());
    }

    [Fact]
    public void WordMeaningPriceFollowsTheBlanksAndTooFewCoinsOpenTheShop()
    {
        GameHost h = Level(16, 1000);
        int word, cell = LoneCell(out word);
        string w = Words[word];
        while (GameScene.single.Wordv[word].Count(v => v.Vtype != 0) < 2) Run(h, "call GameSlect.hintbtn");
        int blanks = GameScene.single.Wordv[word].Count(v => v.Vtype == 0);
        char[] shown = w.ToCharArray();
        for (int i = 0; i < w.Length; i++) if (GameScene.single.Wordv[word][i].Vtype == 0) shown[i] = '★';
        PlayerPrefs.SetInt("Totalcoin", 5);
        Run(h, "call ValueParent[" + cell + "].onPointerClick");
        string look = Run(h, "look");
        Assert.Contains("word \"" + new string(shown) + "\" definition", look);
        // The price is indexed by the number of blanks, for example 3 blanks cost 10, 4 cost 15
        // and 5 cost 20; the prompt stars only the blank letters.
        Assert.Contains("dictionarybuy(Clone)/coin: " + new[] { 10, 10, 10, 15, 15, 20, 20, 25 }[blanks], look);
        // With 5 coins the purchase opens the shop instead, so coins stay 5 and the meaning is not
        // recorded.
        Run(h, "call DictionaryBuy.buy");
        Assert.Equal("theme_shangc", tanchuang.nowPopup.GetType().Name);
        Assert.Equal(5, Coins);
        Assert.False(LevelManager.GetWordMeaningProvider().IsWordMeaningFound(w));
    }

    [Fact]
    public void LetterCountsWithTooFewCoinsOpenTheShopAndShowNoCounts()
    {
        // Level 17 with 50 coins and buykeyyd4_6 seeded as 16; the letter-count button starts
        // interactable.
        GameHost h = Level(17, 50, prefs: () => PlayerPrefs.SetInt("buykeyyd4_6", 16));
        Assert.True(GameScene.single.buykeyobj.interactable);
        // With 50 coins, below the 100 charged at level 16, the button opens the shop, shows no
        // counts and stays usable.
        Assert.Contains("popups: shangc", Run(h, "call GameSlect.Buykeybtn"));
        Assert.Equal(50, Coins);
        Assert.DoesNotContain("(", Keys(h));
        Assert.True(GameScene.single.buykeyobj.interactable);
    }
}
