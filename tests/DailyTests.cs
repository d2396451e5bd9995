// Jobs 25 (daily puzzle) and 28 (debug panel), played through the host.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test boots the game host on a data folder and drives it with text commands through Play's
/// Run. It then checks the calendar screen's look output, the PlayerPrefs values and the
/// CalendarJson file the game stores. Seed writes a calendar file before boot, so a test can start
/// with earlier stars or pending bonuses. Rebooting on the same folder checks that state survives
/// on disk.
/// </summary>
public class DailyTests
{
    /// <summary>
    /// Month names in calendar order; DateTime.Month minus 1 indexes them, so month 3 gives March,
    /// matched against the monthText line of the look output.
    /// </summary>
    static readonly string[] Months = { "January", "February", "March", "April", "May", "June", "July",
        "August", "September", "October", "November", "December" };

    // From the calendar: plays today's puzzle with that many hints, solves it and returns to the calendar.
    static string PlayToday(GameHost h, int hints = 0)
    {
        Run(h, "call DailyControl.play");
        Assert.IsType<DailyGame>(GameScene.single);
        // Runs Close then the hint call once per hint; with the default of 0, the puzzle is solved
        // with no hint at all.
        for (int i = 0; i < hints; i++) {
            Close(h);
            Run(h, "call GameSlect.hintbtn");
        }
        Solve(h);
        // Solving must land back on the calendar scene, so the returned look output is always the
        // calendar view that callers read stars and totals from.
        Assert.Equal("DailySence", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        return Run(h, "look");
    }

    // The stars the calendar shows on a day of the month on screen.
    static int StarsOn(int day)
    {
        // Finds the cell whose text is the day number; if that day is not on screen, Find gives
        // null and the next line throws.
        dayItem d = Play.Active<dayItem>().Find(x => x.t.text == day.ToString());
        // A hidden star panel counts as 0; otherwise the active entries among the first three
        // Xingobj are counted, so two active stars give 2.
        if (!d.xingpanl.activeSelf) return 0;
        int n = 0;
        for (int i = 0; i < 3; i++) if (d.Xingobj[i].activeSelf) n++;
        return n;
    }

    static Calendar Stored(string dir)
    {
        // Fails the test when the game has not written CalendarJson to the data folder.
        string f = Path.Combine(dir, "CalendarJson");
        Assert.True(File.Exists(f), "no calendar in the data folder");
        return JsonUtility.FromJson<Calendar>(File.ReadAllText(f));
    }

    static MonthBean StoredMonth(string dir, int year, int month)
    {
        // Gives null when the year is missing, and List.Find also gives null when the month is
        // missing.
        YearBean y = Stored(dir).Years.Find(x => x.yearNum == year);
        return y == null ? null : y.Months.Find(x => x.MonthNum == month);
    }

    // A calendar file as the game writes it: one month with these (day, stars) and uncollected bonus steps.
    static void Seed(string dir, DateTime month, int[][] days, params int[] bonus)
    {
        // The params values become the uncollected bonus list, so passing 0 seeds one pending
        // bonus and passing nothing seeds none.
        MonthBean m = new MonthBean { MonthNum = month.Month, Days = new List<DayBean>(), Getxing = new List<int>(bonus) };
        foreach (int[] d in days) m.Days.Add(new DayBean { Day = d[0], xing = d[1] });
        Calendar c = new Calendar { NewestDate = month.ToShortDateString(), Years = new List<YearBean> {
            new YearBean { yearNum = month.Year, Months = new List<MonthBean> { m } } } };
        File.WriteAllText(Path.Combine(dir, "CalendarJson"), JsonUtility.ToJson(c));
    }

    [Fact]
    public void DailyPuzzle_EndedMidway_LeavesTheLevelScreensSavedState()
    {
        // Boots with the latest level set to 3, opens the level screen, finds EAT then ETA and
        // quits, so the saved level progress is known before the daily puzzle runs.
        GameHost h = Close(Play.Boot(null, true, () => cross.model.LevelManager.SetLatestLevel(3)));
        Run(h, "call Theme_start.play");
        Close(h);
        Run(h, "swipe EAT", "swipe ETA", "call GameSlect.pausebtn", "call theme_Pause.quit");
        Close(h);
        string progress = PlayerPrefs.GetString(ShareClass.FINISHWORD);
        Run(h, "call Theme_start.daily", "call DailyControl.play");
        string w = GameScene.single.LevelWord[0];
        Close(h);
        // Swipes only the first two letters of the puzzle's first word before the whole word, so
        // both a partial and a full swipe happen during the daily puzzle.
        Run(h, "swipe " + w.Substring(0, 2));
        Close(h);
        Run(h, "swipe " + w);
        // Written by the test itself, so the reboot below can show that the key does not persist.
        PlayerPrefs.SetInt(ShareClass.SPELEVEL, 40);    // as a star word of today's puzzle does
        // These two checks prove that the daily puzzle did change the level screen's keys in
        // memory before the reboot.
        Assert.NotEqual(progress, PlayerPrefs.GetString(ShareClass.FINISHWORD));
        Assert.True(PlayerPrefs.GetInt("skiplevelnum4_4") > 0);

        // Rebooting on the same folder must bring back the level screen's saved values, with ETA
        // as the last word found and the daily puzzle's keys gone.
        h = Play.Boot(h.DataDir);
        Assert.Equal(progress, PlayerPrefs.GetString(ShareClass.FINISHWORD));
        Assert.Equal("ETA", PlayerPrefs.GetString(ShareClass.EWKEY));
        Assert.False(PlayerPrefs.HasKey(ShareClass.SPELEVEL));
        Assert.Equal(0, PlayerPrefs.GetInt("skiplevelnum4_4"));
        Run(h, "call Theme_start.play");
        Assert.Contains("  EAT  (found)", Run(h, "look"));
    }

    [Fact]
    public void DailyPuzzle_FromHome_CalendarPlayStoreAndShowStars()
    {
        // A fresh data folder gives a calendar with no stars, so the month's totals start at 0 and
        // 0/6.
        string dir = Play.NewDataDir();
        GameHost h = Close(Play.Boot(dir));
        int latest = cross.model.LevelManager.GetLatestLevel();
        DateTime today = DateTime.Now;
        string o = Run(h, "call Theme_start.daily", "look");
        Assert.Contains("scene: DailySence", o);
        Assert.Contains("monthText: " + Months[today.Month - 1], o);
        // The bonus title is the month name in capitals followed by BONUS, so April gives APRIL
        // BONUS.
        Assert.Contains("reward/title: " + Months[today.Month - 1].ToUpper() + " BONUS", o);
        Assert.Contains("reward/xtext: 0", o);
        Assert.Contains("jinb0/Text: 0/6", o);
        // One day cell per day of the current month, for example 30 in April or 29 in a leap-year
        // February.
        Assert.Equal(DateTime.DaysInMonth(today.Year, today.Month), Play.Active<dayItem>().Count);
        Assert.Equal(0, StarsOn(today.Day));

        // With no hints, today earns 3 stars, which the month total, the 3/6 counter, the cell and
        // the stored file must all show.
        o = PlayToday(h);
        Assert.Contains("monthText: " + Months[today.Month - 1], o);
        Assert.Contains("reward/xtext: 3", o);
        Assert.Contains("jinb0/Text: 3/6", o);
        Assert.Equal(3, StarsOn(today.Day));
        DayBean stored = StoredMonth(dir, today.Year, today.Month).Days.Find(d => d.Day == today.Day);
        Assert.Equal(3, stored.xing);
        // Playing the daily puzzle must not move the main level progress.
        Assert.Equal(latest, cross.model.LevelManager.GetLatestLevel());

        // A new boot on the same folder reads today's 3 stars back from CalendarJson.
        h = Close(Play.Boot(dir));
        Run(h, "call Theme_start.daily");
        Assert.Equal(3, StarsOn(today.Day));
    }

    [Fact]
    public void DailyPause_BackKeyAndButton_SoundHelpQuit()
    {
        string dir = Play.NewDataDir();
        GameHost h = Close(Play.Boot(dir));
        Run(h, "call Theme_start.daily", "call DailyControl.play");
        Close(h);
        // The escape key opens the daily pause popup, the same one the pause button opens below.
        Assert.Contains("popups: DailyPause", Run(h, "key escape"));
        int sound = PlayerPrefs.GetInt("Sound");
        Run(h, "call DailyPause.sound");
        // The sound setting flips between 0 and 1, so 0 becomes 1 and 1 becomes 0.
        Assert.Equal(1 - sound, PlayerPrefs.GetInt("Sound"));
        Assert.Contains("top: dailyHp", Run(h, "call DailyPause.helpbtn"));
        // A single escape from the help screen must leave no popup open at all.
        Run(h, "key escape");
        Assert.False(tanchuang.ishaveNowPopup());

        Assert.Contains("popups: DailyPause", Run(h, "call GameSlect.pausebtn"));
        // Quitting from pause returns to the calendar with no stars for today, and the flipped
        // sound setting is kept.
        string o = Run(h, "call DailyPause.quit", "look");
        Assert.Contains("monthText: ", o);
        Assert.DoesNotContain("game/title", o);
        Assert.Equal(0, StarsOn(DateTime.Now.Day));
        Assert.Equal(1 - sound, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void MonthArrows_StepToEarlierMonthWithItsStarsAndBack()
    {
        string dir = Play.NewDataDir();
        DateTime now = DateTime.Now, before = now.AddMonths(-1);
        // Seeds last month with day 5 at 2 stars and day 6 at 1 star, so that month's total is 3.
        Seed(dir, before, new[] { new[] { 5, 2 }, new[] { 6, 1 } });
        GameHost h = Close(Play.Boot(dir));
        Run(h, "call Theme_start.daily");
        DailyControl d = Play.Active<DailyControl>()[0];
        // On the current month only the left arrow shows, since there is a stored earlier month
        // and no later one.
        Assert.True(d.leftbtn.activeSelf);
        Assert.False(d.rightbtn.activeSelf);

        string o = Run(h, "call DailyControl.movebtn -1", "look");
        Assert.Contains("monthText: " + Months[before.Month - 1], o);
        Assert.Contains("reward/xtext: 3", o);
        Assert.Equal(DateTime.DaysInMonth(before.Year, before.Month), Play.Active<dayItem>().Count);
        Assert.Equal(2, StarsOn(5));
        Assert.Equal(1, StarsOn(6));
        // Last month is the only earlier month stored, so the left arrow hides there and the right
        // arrow shows.
        Assert.False(d.leftbtn.activeSelf);
        Assert.True(d.rightbtn.activeSelf);

        o = Run(h, "call DailyControl.movebtn 1", "look");
        Assert.Contains("monthText: " + Months[now.Month - 1], o);
        Assert.Contains("reward/xtext: 0", o);
        // Back on the current month, day 5 has no stars, because the seeded stars belong to last
        // month only.
        Assert.Equal(0, StarsOn(5));
        Assert.True(d.leftbtn.activeSelf);
        Assert.False(d.rightbtn.activeSelf);

        o = PlayToday(h);
        Assert.Contains("monthText: " + Months[now.Month - 1], o);
        Assert.Equal(3, StarsOn(now.Day));
        // Playing today adds nothing to last month's two stored days.
        Assert.Equal(2, StoredMonth(dir, before.Year, before.Month).Days.Count);
    }

    [Fact]
    public void Stars_OneLessPerHint_AtLeastOne_ReplayNeverLowersNorRepaysBonus()
    {
        string dir = Play.NewDataDir();
        DateTime now = DateTime.Now;
        // Picks two seeded days that are never today: days 1 and 2 from the 3rd of the month on,
        // otherwise days 27 and 28, which every month has.
        int first = now.Day > 2 ? 1 : 27;
        Seed(dir, now, new[] { new[] { first, 3 }, new[] { first + 1, 3 } });
        GameHost h = Close(Play.Boot(dir));
        PlayerPrefs.SetInt("Totalcoin", 2000);
        Run(h, "call Theme_start.daily");
        PlayToday(h, 3);
        // Three hints cost at least 60 coins each, so at least 180 of the 2000 coins must be
        // spent.
        Assert.True(PlayerPrefs.GetInt("Totalcoin") <= 2000 - 3 * 60);
        // Three hints against 3 stars would leave 0, but a solved day keeps at least 1 star.
        Assert.Equal(1, StarsOn(now.Day));
        PlayToday(h, 1);
        // One hint gives 2 stars, which replaces the stored 1 because it is higher.
        Assert.Equal(2, StarsOn(now.Day));
        string o = PlayToday(h, 3);
        // A replay with 3 hints would earn 1 star, but the stored 2 stays.
        Assert.Equal(2, StarsOn(now.Day));
        // The month total is 8: the two seeded days at 3 each plus today's 2.
        Assert.Contains("reward/xtext: 8", o);
        Assert.DoesNotContain("jbText", o);
        MonthBean m = StoredMonth(dir, now.Year, now.Month);
        Assert.Equal(2, m.Days.Find(d => d.Day == now.Day).xing);
        Assert.Equal(3, m.Days.Count);
        // The seeded days already make 6 stars with no bonus pending, and today's stars add no new
        // bonus, so the list stays empty and no coin text is shown.
        Assert.Empty(m.Getxing);
    }

    [Fact]
    public void MonthlyBonus_AtSixStars_PaysThirtyOnce()
    {
        string dir = Play.NewDataDir();
        DateTime now = DateTime.Now;
        // Seeds one other day, yesterday or tomorrow on the 1st, at 3 stars, so today's 3 stars
        // bring the month to 6.
        int other = now.Day > 1 ? now.Day - 1 : now.Day + 1;
        Seed(dir, now, new[] { new[] { other, 3 } });
        GameHost h = Close(Play.Boot(dir));
        string o = Run(h, "call Theme_start.daily", "look");
        Assert.Contains("jinb0/Text: 3/6", o);
        Assert.DoesNotContain("jbText", o);

        o = PlayToday(h);
        Assert.Contains("reward/xtext: 6", o);
        // Reaching 6 stars adds one pending bonus step, 0, to the stored month.
        Assert.Equal(new List<int> { 0 }, StoredMonth(dir, now.Year, now.Month).Getxing);
        Assert.Contains("reward/jbText: 30", o);
        int coins = PlayerPrefs.GetInt("Totalcoin");
        Run(h, "call DailyReward.getCoin");
        Assert.Equal(coins + 30, PlayerPrefs.GetInt("Totalcoin"));
        Assert.Empty(StoredMonth(dir, now.Year, now.Month).Getxing);
        Run(h, "call DailyReward.getCoin");
        // A second collect pays nothing, because the pending list is already empty.
        Assert.Equal(coins + 30, PlayerPrefs.GetInt("Totalcoin"));

        // A replay, another collect and a reboot must still leave exactly one payment of 30 in
        // total.
        PlayToday(h);
        Run(h, "call DailyReward.getCoin");
        h = Close(Play.Boot(dir));
        Run(h, "call Theme_start.daily", "call DailyReward.getCoin");
        Assert.Equal(coins + 30, PlayerPrefs.GetInt("Totalcoin"));
        Assert.Empty(StoredMonth(dir, now.Year, now.Month).Getxing);
    }

    [Fact]
    public void UncollectedBonusOfEarlierMonth_ArrowMarkedJumpsThereAndPays()
    {
        string dir = Play.NewDataDir();
        DateTime now = DateTime.Now, before = now.AddMonths(-3);
        // Seeds a month three months back with 6 stars and bonus step 0 still uncollected.
        Seed(dir, before, new[] { new[] { 1, 3 }, new[] { 2, 3 } }, 0);
        GameHost h = Close(Play.Boot(dir));
        Run(h, "call Theme_start.daily");
        DailyControl d = Play.Active<DailyControl>()[0];
        // The coin mark on the left arrow points back to that unpaid month; no later month has
        // one.
        Assert.True(d.leftcoin.activeSelf);
        Assert.False(d.rightcoin.activeSelf);
        int coins = PlayerPrefs.GetInt("Totalcoin");

        // A single left step lands on the month with the pending bonus, three months back, not on
        // the month just before.
        string o = Run(h, "call DailyControl.movebtn -1", "look");
        Assert.Contains("monthText: " + Months[before.Month - 1], o);
        Run(h, "call DailyReward.getCoin");
        Assert.Equal(coins + 30, PlayerPrefs.GetInt("Totalcoin"));
        Assert.False(d.leftcoin.activeSelf);
        Assert.Empty(StoredMonth(dir, before.Year, before.Month).Getxing);
    }

    [Fact]
    public void DebugPanel_StaysOffFromTheStart()
    {
        string dir = Play.NewDataDir();
        GameHost h = Close(Play.Boot(dir));
        int latest = cross.model.LevelManager.GetLatestLevel();
        // Test mode starts off on a fresh data folder, and stays off to the end of the test.
        Assert.False(ShareClass.TestMode);
        Run(h, "call Theme_start.play");
        Close(h);
        GameObject log = Scenes.Obj("cheshi", GameScene.single.gameObject, typeof(cheshiEvent));
        // Both debug buttons are hidden, so the host refuses to call them.
        foreach (string b in new[] { "testbtn", "nextbtn" }) Assert.Contains("GameSlect." + b + " refused: its button is hidden", Run(h, "call GameSlect." + b));
        Run(h, "wait 1");
        // After a second of waiting, the debug log object is still inactive and no word has been
        // marked found.
        Assert.False(log.activeSelf);
        Assert.Empty(GameScene.single.WordFinish);

        int coins = PlayerPrefs.GetInt("Totalcoin");
        // Buying the first product, with two seconds of waiting, must leave the coin total
        // unchanged.
        Run(h, "call UnityInAppsIntegration.BuyProductID 0", "wait 2");
        Assert.Equal(coins, PlayerPrefs.GetInt("Totalcoin"));

        Solve(h);
        Assert.IsType<theme_finishpanl>(tanchuang.nowPopup);
        // A normal solve shows the level finish popup, adds exactly one level and leaves the test
        // event list empty.
        Assert.Equal(latest + 1, cross.model.LevelManager.GetLatestLevel());
        Assert.Empty(testEvent.strlist);
        Assert.False(ShareClass.TestMode);
    }
}
