// Jobs 7, 17-24 and 27: finishing a level, the coin shop and offers, videos and ads, the daily and
// start-screen rewards, rating and reminders, played through the host.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Assets.SimpleAndroidNotifications;
using cross.model;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Play;

/// <summary>
/// Checks rewards, the coin shop, ads, the daily box, rating and reminders by booting through
/// Play.Boot with prefs seeded in the setup action, then running host commands and reading coins,
/// PlayerPrefs, StartOutput and look text. ReturningPlayer marks the welcome gift as taken and
/// today's box as opened so those popups do not interrupt, and tests delete or backdate "date" when
/// they want the box. Purchases go through StandInStore.Checkout, which Boot resets to null so buys
/// decline as unpaid, while a function returning Receipt makes them paid. Reboots into h.DataDir
/// check what persists across starts, and some tests edit prefs between boots to move stored times
/// and days.
/// </summary>
public class RewardTests
{
    /// <summary>
    /// The pref key the tests write directly to set the latest level before a boot, in place of
    /// LevelManager.
    /// </summary>
    const string LatestKey = "cross_model_manager_LevelManager_LatestLevel_us";
    const string Receipt = @"{""Payload"":""{\""json\"":\""{}\"",\""signature\"":\""c2ln\""}""}";

    /// <summary>
    /// Day(0) is today and Day(-1) yesterday, as short date strings in the current culture.
    /// </summary>
    static string Day(int offset) { return DateTime.Now.AddDays(offset).ToShortDateString(); }

    // A returning player: welcome gift taken, today's box opened, at the given latest level.
    static GameHost ReturningPlayer(int latest = 0, Action prefs = null, string dir = null, bool withServer = true)
    {
        // The seeded prefs are written in Boot's setup, and LatestKey only when latest is above 0,
        // so 0 keeps a new player's level.
        return Play.Boot(dir, withServer, () => {
            PlayerPrefs.SetString("word.firstopen", "done");
            PlayerPrefs.SetString("giftday", Day(7));
            PlayerPrefs.SetString("date", Day(0));
            if (latest > 0) PlayerPrefs.SetInt(LatestKey, latest);
            if (prefs != null) prefs();
        });
    }

    // Rated, and the level-30 guides already shown.
    static void Seen()
    {
        // Sets the rated flag and the level-30 guide flags so that a finish at level 30 reaches
        // the panel without them.
        PlayerPrefs.SetInt("rted", 1);
        PlayerPrefs.SetInt("mulhintYD", 1);
        PlayerPrefs.SetInt("havedicyd", 1);
        PlayerPrefs.SetInt("buykeyyd4_6", 1);
    }

    [Fact]
    public void FinishingALevelAdvancesPaysBonusAndAPackEndOpensTheChapterSpin()
    {
        // From latest 3, ETA (a bonus word) plus Solve finishes the level: latest becomes 4 and
        // the finish panel shows the bonus word and exactly the coins gained.
        GameHost h = ReturningPlayer(3);
        Run(h, "call Theme_start.play");
        int before = Coins;
        string swiped = Run(h, "swipe ETA") + Solve(h);
        string look = Run(h, "look");
        Assert.Contains("popups: finishpanl", look);
        Assert.Equal(4, LevelManager.GetLatestLevel());
        Assert.Contains("finishpanl(Clone)/suyenumText: +1", look);
        Assert.Contains("finishpanl(Clone)/jindu/jdText:", look);
        Assert.Contains("finishpanl(Clone)/BonusText: 1 Bonus Word", look);
        Assert.True(Coins > before, swiped + look);
        Assert.Contains("finishpanl(Clone)/BonusNumtext: +" + (Coins - before), look);
        Assert.Contains("nextT: Next", look);

        Run(h, "call finishparent.next");
        // The title reads one above the latest level, so latest 4 shows Level5; finishing it
        // switches the next button to Chapter Reward.
        Assert.Contains("Canvas/title: Level5", Run(h, "look"));
        Solve(h);
        Assert.Equal(5, LevelManager.GetLatestLevel());
        Assert.Contains("nextT: Chapter Reward", Run(h, "look"));
        // The chapter button opens choujiang, and a spin with an 8-second wait pays between 20 and
        // 30 coins.
        Assert.Contains("(top: choujiang)", Run(h, "call finishparent.next"));
        int spun = Coins;
        Run(h, "call choujiang.spin");
        Run(h, "wait 8");
        Assert.InRange(Coins - spun, 20, 30);
    }

    [Fact]
    public void CoinShopDeclinesUnpaidAndAPaidPurchaseCreditsHidesBannerAndFlagsTheRefusedReceipt()
    {
        GameHost h = ReturningPlayer();
        Assert.True(AndroidDevice.BannerVisible);
        // The banner starts visible; the shop lists packs with the 10% extra tag and dollar
        // prices.
        string shop = Run(h, "call shangcParent.shangcbtn false") + Run(h, "look");
        Assert.Contains("popups: shangc", shop);
        Assert.Contains("extra0: 10% Extra", shop);
        Assert.Contains("spMoney: $ ", shop);

        int before = Coins;
        // With no checkout set the pack-2 purchase is declined as unpaid: no coins, hsales stays
        // 0.
        Assert.Contains("declined (unpaid)", Run(h, "call shangcParent.buyAction 2"));
        Assert.Equal(before, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("hsales"));

        // With a checkout returning Receipt the same pack pays 1375 coins, sets hsales to 3, hides
        // the banner and sets rubbishusers4_8 to 1 for that receipt.
        StandInStore.Checkout = p => Receipt;
        Run(h, "call shangcParent.shangcbtn false");
        string paid = Run(h, "call shangcParent.buyAction 2") + Run(h, "wait 3");
        Assert.Contains(": paid", paid);
        Assert.Equal(before + 1375, Coins);
        Assert.Equal(3, PlayerPrefs.GetInt("hsales"));
        Assert.False(AndroidDevice.BannerVisible);
        Assert.Equal(1, PlayerPrefs.GetInt("rubbishusers4_8"));
    }

    [Fact]
    public void SpecialOfferShowsItsCountdownAndBuysThroughBilling()
    {
        GameHost h = ReturningPlayer(4);
        // At latest 4 the Special button counts down from 59 minutes, and its popup shows the same
        // time and a 1.99 price.
        Assert.Matches(@"Canvas/Special/timeText: 59:\d\d", Run(h, "look"));
        string offer = Run(h, "call Special.btn") + Run(h, "look");
        Assert.Contains("popups: Spesale", offer);
        Assert.Matches(@"spesale\(Clone\)/timeText: 59:\d\d", offer);
        Assert.Contains("nowM: $ 1.99", offer);
        int before = Coins;
        // With no checkout set, buying the offer is declined and no coins are added.
        string buy = Run(h, "call Spesale.buy");
        Assert.Contains("[store] purchase com.word.find.connect.crossword.scapes.puzzle.spsale2: declined (unpaid)", buy);
        Assert.Equal(before, Coins);
    }

    [Fact]
    public void VideoForCoinsPaysAndKeepsItsCounterAndCooldown()
    {
        // In a pay country (us) and under the configured LevelReach (1000), the player is paying: Paycoin 20.
        GameHost h = ReturningPlayer(150);
        // The first video pays 20, counts 1 in jilibofangnum and turns the label into a countdown.
        Assert.Contains("Canvas/Adbtn/timetext: Free Coins", Run(h, "look"));
        int before = Coins;
        Assert.Contains("jianglipanl", Run(h, "call Adbtn.jili"));
        Run(h, "call jilijiangli.getjilicoin");
        Assert.Equal(before + 20, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("jilibofangnum"));
        Assert.Matches(@"Canvas/Adbtn/timetext: [0-5]\d:\d\d", Run(h, "look"));

        // After a reboot the countdown persists, so the button opens the jilitishi waiting prompt;
        // its OK plays no counted video, and coins end at the first boot's start plus
        // chelue.freecoin.
        h = Play.Boot(h.DataDir);
        Assert.Matches(@"Canvas/Adbtn/timetext: [0-5]\d:\d\d", Run(h, "look"));
        Assert.Contains("jilitishi", Run(h, "call Adbtn.jili"));
        Run(h, "call jilitishi.OKbtn");
        Assert.Equal(1, PlayerPrefs.GetInt("jilibofangnum"));
        Assert.Equal(before + chelue.freecoin, Coins);
    }

    [Fact]
    public void RemoveAdsOfferOpensTheShopThenTheFreeCoinsPanel()
    {
        GameHost h = ReturningPlayer(11);
        // At latest 11 the banner shows on boot and play opens the Remove Ads panel; its buy
        // button puts theme_shangc on top.
        Assert.Contains("[ad] banner shown", h.StartOutput);
        Assert.Contains("freepanl(Clone)/title: Remove Ads", Run(h, "call Theme_start.play") + Run(h, "look"));
        Assert.Contains("(top: theme_shangc)", Run(h, "call Freepanl.buyads"));
        // Backing out of the shop returns to Freepanl, whose video button pays chelue.freecoin
        // coins.
        string free = Run(h, "call shangcParent.back") + Run(h, "look");
        Assert.Contains("(top: Freepanl)", free);
        Assert.Contains("freepanl(Clone)/content: Watch a video to get " + chelue.freecoin + " coins.", free);
        int before = Coins;
        Assert.Contains("jianglipanl", Run(h, "call Freepanl.jilibtn"));
        Run(h, "call jilijiangli.getjilicoin");
        Assert.Equal(before + chelue.freecoin, Coins);
    }

    [Fact]
    public void RemoveAdsOfferStopsAfterItsConfiguredPopupTimes()
    {
        // removePopTimes 3 still shows the offer and raises the count to 4, while a count of 4
        // suppresses it, so it is shown at most four times.
        GameHost h = ReturningPlayer(11, () => PlayerPrefs.SetInt("removePopTimes", 3));
        Assert.Contains("Remove Ads", Run(h, "call Theme_start.play") + Run(h, "look"));
        Assert.Equal(4, PlayerPrefs.GetInt("removePopTimes"));
        h = ReturningPlayer(11, () => PlayerPrefs.SetInt("removePopTimes", 4));
        Assert.DoesNotContain("Remove Ads", Run(h, "call Theme_start.play") + Run(h, "look"));
    }

    [Fact]
    public void DailyBoxPaysOnceADayKeepsTheStreakAndAMissedDayResetsIt()
    {
        // Deleting "date" makes the box open; signing pays 30 and sets the streak to 1, and a
        // second sign is refused because the button is no longer interactable.
        GameHost h = ReturningPlayer(0, () => PlayerPrefs.DeleteKey("date"));
        Assert.Contains("popups: box7", h.StartOutput);
        int before = Coins;
        Run(h, "call box7day.sign");
        Run(h, "wait 3");
        Assert.Equal(before + 30, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("serialday4_7"));
        Assert.Contains("box7day.sign refused: its button is not interactable", Run(h, "call box7day.sign"));
        Assert.Equal(before + 30, Coins);
        Run(h, "call box7day.guan");

        // A same-day reboot opens no box; with date set to yesterday the next sign pays 40 and
        // raises the streak to 2.
        h = Play.Boot(h.DataDir);
        Assert.DoesNotContain("box7", h.StartOutput);

        PlayerPrefs.SetString("date", Day(-1));
        h = Play.Boot(h.DataDir);
        Assert.Contains("popups: box7", h.StartOutput);
        before = Coins;
        Run(h, "call box7day.sign");
        Run(h, "wait 3");
        Assert.Equal(before + 40, Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("serialday4_7"));

        // A date three days back breaks the streak: the sign pays 30 again and the streak restarts
        // at 1.
        PlayerPrefs.SetString("date", Day(-3));
        h = Play.Boot(h.DataDir);
        Assert.Contains("popups: box7", h.StartOutput);
        before = Coins;
        Run(h, "call box7day.sign");
        Run(h, "wait 3");
        Assert.Equal(before + 30, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("serialday4_7"));

        // The welcome gift taken on an earlier day does not keep the box from a later day's start.
        h = ReturningPlayer(2, () => { PlayerPrefs.DeleteKey("date"); PlayerPrefs.SetString("giftday", Day(-1)); PlayerPrefs.SetInt("cross_model_CommonDataManager_UserDays", 2); });
        Assert.Contains("popups: box7", h.StartOutput);
    }

    [Fact]
    public void StartScreenOffersChainToTheDailyBoxAndTheLuckyWheelSpinsForItsCostAndPays()
    {
        string dir = Play.NewDataDir();
        string config = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "word.json"));
        File.WriteAllText(Path.Combine(dir, "WordConfig"), config.Replace("\"Test_India_HintDiscount_V4_6\": 20200101", "\"Test_India_HintDiscount_V4_6\": 20991231"));
        GameHost h = ReturningPlayer(0, () => { PlayerPrefs.DeleteKey("date"); PlayerPrefs.SetInt(ShareClass.DISCOUNTTYPE4_6, 1); }, dir, false);
        Assert.Contains("popups: Discount", h.StartOutput);
        // The Discount popup opens first, and closing it chains to box7.
        Assert.Contains("box7", Run(h, "call Discount.guan"));

        // At latest 30 with Seen, finishing shows the lucky wheel; with 100 coins one spin costs
        // 50.
        h = ReturningPlayer(30, Seen);
        Run(h, "call Theme_start.play");
        Solve(h);
        Assert.True(((finishparent)tanchuang.nowPopup).luckyw.activeSelf);
        PlayerPrefs.SetInt("Totalcoin", 100);
        Assert.Contains("LuckyWheel", Run(h, "call finishparent.luckopen"));
        Run(h, "call LuckyWheel.spin");
        Run(h, "wait 6");
        Assert.Equal(1, PlayerPrefs.GetInt("luckywheeltotal"));
        int prizes = PlayerPrefs.GetInt(ShareClass.LUCKDEFINE) + PlayerPrefs.GetInt(ShareClass.LUCKHINT) + PlayerPrefs.GetInt(ShareClass.LUCKLETTERHINT);
        int coins = Coins - 50;
        // Net of the 50 spent, either one item prize was added and coins did not change, or no
        // item was added and 30 or 100 coins were paid.
        Assert.True(prizes == 1 && coins == 0 || prizes == 0 && (coins == 30 || coins == 100), prizes + " " + coins);
    }

    [Fact]
    public void WelcomeGiftPaysOnceOnly()
    {
        // A fresh boot opens the welcome gift, which pays 200 once; a reboot of the same folder
        // shows no gift and keeps 200.
        GameHost h = Play.Boot();
        Assert.Contains("popups: GiftPanl", h.StartOutput);
        Run(h, "call giftPanl.giftbtn");
        Assert.Equal(200, Coins);
        h = Play.Boot(h.DataDir);
        Assert.DoesNotContain("GiftPanl", h.StartOutput + Run(h, "look"));
        Assert.Equal(200, Coins);
    }

    [Fact]
    public void FiveStarsOpenTheStoreLink()
    {
        GameHost h = ReturningPlayer(5);
        // At latest 5, play opens Rate; five stars then the rate button open a store link and set
        // rted to 1.
        Assert.Contains("Rate", Run(h, "call Theme_start.play"));
        Run(h, "call rate.onStarClick5");
        Run(h, "call rate.ratebtn");
        Assert.Contains("market://details?id=com.example.wordgame", EngineHost.Opened);
        Assert.Equal(1, PlayerPrefs.GetInt("rted"));
    }

    [Fact]
    public void PauseSchedulesTheConfiguredReminders()
    {
        GameHost h = ReturningPlayer();
        Run(h, "pause");
        // Each delay is turned into days with 5 hours of slack, for example 19 hours gives
        // floor((19 + 5) / 24) = 1, so delays a few hours short of a whole day still count as that
        // day.
        int[] days = NotificationManager.Scheduled.Select(n => (int)Math.Floor((n.Delay.TotalHours + 5) / 24)).ToArray();
        Assert.Equal(new[] { 1, 2, 3, 7 }, days);
        Assert.All(NotificationManager.Scheduled, n => Assert.False(string.IsNullOrEmpty(n.Message)));
    }

    [Fact]
    public void InterstitialShowsEverySecondLevelFromTheConfiguredOneAndNeverForPayers()
    {
        // rted is preset so the rating popup does not take the finish flow.
        GameHost h = ReturningPlayer(3, () => PlayerPrefs.SetInt("rted", 1));
        Run(h, "call Theme_start.play");
        // From latest 3 the first finish shows no interstitial and the second shows one; the
        // chapter spin after the third finish is closed with guanb, and that finish shows none.
        Assert.DoesNotContain("interstitial shown", Solve(h));
        Run(h, "call finishparent.next");
        Assert.Contains("[ad] interstitial shown", Solve(h));
        Run(h, "call finishparent.next");
        Run(h, "call choujiang.guanb");
        Assert.DoesNotContain("interstitial shown", Solve(h));
        Run(h, "call finishparent.next");
        // Setting hsales to 1 marks a payer: the next finish shows no interstitial, and the next
        // boot shows no banner.
        PlayerPrefs.SetInt("hsales", 1);
        Assert.DoesNotContain("interstitial shown", Solve(h));

        h = Play.Boot(h.DataDir);
        Assert.DoesNotContain("banner shown", h.StartOutput);
        Assert.False(AndroidDevice.BannerVisible);
    }

    [Fact]
    public void VideoCapHidesFreeCoinsUntilANewDayResetsTheCount()
    {
        // jilibofangnum 10 with drdata 0 hides the Adbtn and keeps the count.
        GameHost h = ReturningPlayer(0, () => { PlayerPrefs.SetInt("jilibofangnum", 10); PlayerPrefs.SetInt("drdata", 0); });
        Assert.DoesNotContain("Canvas/Adbtn", Run(h, "look"));
        Assert.Equal(10, PlayerPrefs.GetInt("jilibofangnum"));

        // Changing drdata to -1 before a reboot resets the count to 0 and brings back Free Coins.
        PlayerPrefs.SetInt("drdata", -1);
        h = Play.Boot(h.DataDir);
        Assert.Equal(0, PlayerPrefs.GetInt("jilibofangnum"));
        Assert.Contains("Canvas/Adbtn/timetext: Free Coins", Run(h, "look"));
    }

    [Fact]
    public void SpecialOfferWaitsForLevel4OnInstallDayAndCountsFromItsStoredStart()
    {
        // At latest 3 the Special offer is hidden; at latest 4 with sctime 30 minutes back, the
        // countdown reads 29 or 30 minutes left.
        GameHost h = ReturningPlayer(3);
        Assert.DoesNotContain("Canvas/Special", Run(h, "look"));

        PlayerPrefs.SetInt(LatestKey, 4);
        PlayerPrefs.SetString("sctime", DateTime.Now.AddMinutes(-30).ToString("yyyy-MM-dd HH:mm:ss"));
        h = Play.Boot(h.DataDir);
        Assert.Matches(@"Canvas/Special/timeText: (29|30):\d\d", Run(h, "look"));

        // With sctime 61 minutes back and speDate set to tomorrow, the offer stays hidden after a
        // reboot.
        PlayerPrefs.SetString("sctime", DateTime.Now.AddMinutes(-61).ToString("yyyy-MM-dd HH:mm:ss"));
        PlayerPrefs.SetString("speDate", Day(1));
        h = Play.Boot(h.DataDir);
        Assert.DoesNotContain("Canvas/Special", Run(h, "look"));
    }

    [Fact]
    public void FewerStarsOnlyMarkRatedAndSuggestionMailsSupport()
    {
        GameHost h = ReturningPlayer(5);
        Assert.Contains("Rate", Run(h, "call Theme_start.play"));
        // Three stars open no link and only set rted to 1; after raising the level to 15 and
        // rebooting, play opens no Rate popup.
        Run(h, "call rate.onStarClick3");
        Run(h, "call rate.ratebtn");
        Assert.Empty(EngineHost.Opened);
        Assert.Equal(1, PlayerPrefs.GetInt("rted"));

        PlayerPrefs.SetInt(LatestKey, 15);
        h = Play.Boot(h.DataDir);
        Assert.DoesNotContain("Rate", Run(h, "call Theme_start.play"));

        h = ReturningPlayer(5);
        Run(h, "call Theme_start.play");
        // Suggestion leaves no popup open, sends exactly one mail through AndroidDevice and opens
        // no link.
        string mail = Run(h, "call rate.Suggestion") + Run(h, "look");
        Assert.Contains("popups: none", mail);
        Assert.Single(AndroidDevice.Sent);
        Assert.Empty(EngineHost.Opened);
    }

    [Fact]
    public void NoRemindersWhenOnlyTheLastLevelsRemain()
    {
        // At latest 41, pausing schedules no reminders.
        GameHost h = ReturningPlayer(41);
        Run(h, "pause");
        Assert.Empty(NotificationManager.Scheduled);
    }

    [Fact]
    public void LuckyWheelNeedsLevel30AndEnoughCoins()
    {
        // Finishing at latest 29 shows no wheel; at the next finish the wheel opens, and 49 coins,
        // one below the 50 a spin costs, leave coins and luckywheeltotal unchanged with the wheel
        // still open.
        GameHost h = ReturningPlayer(29, Seen);
        Run(h, "call Theme_start.play");
        Solve(h);
        Assert.False(((finishparent)tanchuang.nowPopup).luckyw.activeSelf);
        Run(h, "call finishparent.next");
        Solve(h);
        PlayerPrefs.SetInt("Totalcoin", 49);
        Run(h, "call finishparent.luckopen");
        Run(h, "call LuckyWheel.spin");
        Assert.Equal(49, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("luckywheeltotal"));
        Assert.IsType<LuckyWheel>(tanchuang.nowPopup);
    }

    [Fact]
    public void SeventhDayPaysTheBigBoxAndStartsTheWeekOver()
    {
        // A streak of 6 with yesterday's date makes this the seventh day: the sign pays 120 and
        // the streak goes back to 0.
        GameHost h = ReturningPlayer(0, () => { PlayerPrefs.SetString("date", Day(-1)); PlayerPrefs.SetInt("serialday4_7", 6); });
        Assert.Contains("popups: box7", h.StartOutput);
        int before = Coins;
        Run(h, "call box7day.sign");
        Run(h, "wait 3");
        Assert.Equal(before + 120, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("serialday4_7"));
    }

    [Fact]
    public void AVideoAfterTheChapterSpinDoublesItInsteadOfOpeningTheRewardPopup()
    {
        // From latest 4, finishing and pressing next opens choujiang; the first spin pays won
        // coins and offers the x2 Bonus.
        GameHost h = ReturningPlayer(4);
        Run(h, "call Theme_start.play");
        Solve(h);
        Run(h, "call finishparent.next");
        int before = Coins;
        Run(h, "call choujiang.spin");
        string offer = Run(h, "wait 6") + Run(h, "look");
        int won = Coins - before;
        Assert.Contains("shipText: x2 Bonus", offer);
        // The second spin plays the video and adds won again, for before + 2 × won in all, without
        // opening jianglipanl, and clears choujiang.cj.
        string video = Run(h, "call choujiang.spin") + Run(h, "wait 3");
        Assert.DoesNotContain("jianglipanl", video);
        Assert.Equal(before + 2 * won, Coins);
        Assert.Null(choujiang.cj);
    }

    [Fact]
    public void WhenTheCooldownRunsOutTheWaitingPromptPlaysTheVideo()
    {
        // Freetime 10 seconds ahead keeps the cooldown running, so Adbtn opens the jilitishi
        // prompt.
        GameHost h = ReturningPlayer(0, () => PlayerPrefs.SetString("Freetime", DateTime.Now.AddSeconds(10).ToString("yyyy-MM-dd HH:mm:ss")));
        Assert.Contains("jilitishi", Run(h, "call Adbtn.jili"));
        // After waiting the 10 seconds, the prompt's OK plays the video and counts it in
        // jilibofangnum.
        Run(h, "wait 10");
        Assert.Contains("jianglipanl", Run(h, "call jilitishi.OKbtn"));
        Assert.Equal(1, PlayerPrefs.GetInt("jilibofangnum"));
    }
}
