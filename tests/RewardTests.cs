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

public class RewardTests
{
    const string LatestKey = "cross_model_manager_LevelManager_LatestLevel_us";
    const string Receipt = @"{""Payload"":""{\""json\"":\""{}\"",\""signature\"":\""c2ln\""}""}";

    static int Coins { get { return PlayerPrefs.GetInt("Totalcoin"); } }

    static string Day(int offset) { return DateTime.Now.AddDays(offset).ToShortDateString(); }

    // A returning player: welcome gift taken, today's box opened, at the given latest level.
    static GameHost Boot(int latest = 0, Action prefs = null, string dir = null, bool withServer = true)
    {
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
        PlayerPrefs.SetInt("rted", 1);
        PlayerPrefs.SetInt("mulhintYD", 1);
        PlayerPrefs.SetInt("havedicyd", 1);
        PlayerPrefs.SetInt("buykeyyd4_6", 1);
    }

    // Swipes every word of the level on screen; returns what that printed.
    static string Solve(GameHost h)
    {
        StringBuilder s = new StringBuilder();
        foreach (string w in GameScene.single.LevelWord.ToArray()) s.Append(h.Run("swipe " + w));
        return s.Append(h.Run("wait 6")).ToString();
    }

    [Fact]
    public void FinishingALevelAdvancesPaysBonusAndAPackEndOpensTheChapterSpin()
    {
        GameHost h = Boot(3);
        h.Run("call Theme_start.play");
        int before = Coins;
        string swiped = h.Run("swipe ETA") + Solve(h);
        string look = h.Run("look");
        Assert.Contains("popups: finishpanl", look);
        Assert.Equal(4, LevelManager.GetLatestLevel());
        Assert.Contains("finishpanl(Clone)/suyenumText: +1", look);
        Assert.Contains("finishpanl(Clone)/jindu/jdText:", look);
        Assert.Contains("finishpanl(Clone)/BonusText: 1 Bonus Word", look);
        Assert.True(Coins > before, swiped + look);
        Assert.Contains("finishpanl(Clone)/BonusNumtext: +" + (Coins - before), look);
        Assert.Contains("nextT: Next", look);

        h.Run("call finishparent.next");
        Assert.Contains("Canvas/title: Level5", h.Run("look"));
        Solve(h);
        Assert.Equal(5, LevelManager.GetLatestLevel());
        Assert.Contains("nextT: Chapter Reward", h.Run("look"));
        Assert.Contains("(top: choujiang)", h.Run("call finishparent.next"));
        int spun = Coins;
        h.Run("call choujiang.spin");
        h.Run("wait 8");
        Assert.InRange(Coins - spun, 20, 30);
    }

    [Fact]
    public void CoinShopDeclinesUnpaidAndAPaidPurchaseCreditsHidesBannerAndFlagsTheRefusedReceipt()
    {
        GameHost h = Boot();
        Assert.True(AndroidDevice.BannerVisible);
        string shop = h.Run("call shangcParent.shangcbtn false") + h.Run("look");
        Assert.Contains("popups: shangc", shop);
        Assert.Contains("extra0: 10% Extra", shop);
        Assert.Contains("spMoney: $ ", shop);

        int before = Coins;
        Assert.Contains("declined (unpaid)", h.Run("call shangcParent.buyAction 2"));
        Assert.Equal(before, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("hsales"));

        StandInStore.Checkout = p => Receipt;
        h.Run("call shangcParent.shangcbtn false");
        string paid = h.Run("call shangcParent.buyAction 2") + h.Run("wait 3");
        Assert.Contains(": paid", paid);
        Assert.Equal(before + 1375, Coins);
        Assert.Equal(3, PlayerPrefs.GetInt("hsales"));
        Assert.False(AndroidDevice.BannerVisible);
        Assert.Equal(1, PlayerPrefs.GetInt("rubbishusers4_8"));
    }

    [Fact]
    public void SpecialOfferShowsItsCountdownAndBuysThroughBilling()
    {
        GameHost h = Boot(4);
        Assert.Matches(@"Canvas/Special/timeText: 59:\d\d", h.Run("look"));
        string offer = h.Run("call Special.btn") + h.Run("look");
        Assert.Contains("popups: Spesale", offer);
        Assert.Matches(@"spesale\(Clone\)/timeText: 59:\d\d", offer);
        Assert.Contains("nowM: $ 1.99", offer);
        int before = Coins;
        string buy = h.Run("call Spesale.buy");
        Assert.Contains("[store] purchase com.word.find.connect.crossword.scapes.puzzle.spsale2: declined (unpaid)", buy);
        Assert.Equal(before, Coins);
    }

    [Fact]
    public void VideoForCoinsPaysAndKeepsItsCounterAndCooldown()
    {
        GameHost h = Boot();
        Assert.Contains("Canvas/Adbtn/timetext: Free Coins", h.Run("look"));
        int before = Coins;
        Assert.Contains("jianglipanl", h.Run("call Adbtn.jili"));
        h.Run("call jilijiangli.getjilicoin");
        Assert.Equal(before + chelue.freecoin, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("jilibofangnum"));
        Assert.Matches(@"Canvas/Adbtn/timetext: [0-5]\d:\d\d", h.Run("look"));

        h = Play.Boot(h.DataDir);
        Assert.Matches(@"Canvas/Adbtn/timetext: [0-5]\d:\d\d", h.Run("look"));
        Assert.Contains("jilitishi", h.Run("call Adbtn.jili"));
        h.Run("call jilitishi.OKbtn");
        Assert.Equal(1, PlayerPrefs.GetInt("jilibofangnum"));
        Assert.Equal(before + chelue.freecoin, Coins);
    }

    [Fact]
    public void RemoveAdsOfferOpensTheShopThenTheFreeCoinsPanel()
    {
        GameHost h = Boot(11);
        Assert.Contains("[ad] banner shown", h.StartOutput);
        Assert.Contains("freepanl(Clone)/title: Remove Ads", h.Run("call Theme_start.play") + h.Run("look"));
        Assert.Contains("(top: theme_shangc)", h.Run("call Freepanl.buyads"));
        string free = h.Run("call shangcParent.back") + h.Run("look");
        Assert.Contains("(top: Freepanl)", free);
        Assert.Contains("freepanl(Clone)/content: Watch a video to get " + chelue.freecoin + " coins.", free);
        int before = Coins;
        Assert.Contains("jianglipanl", h.Run("call Freepanl.jilibtn"));
        h.Run("call jilijiangli.getjilicoin");
        Assert.Equal(before + chelue.freecoin, Coins);
    }

    [Fact]
    public void RemoveAdsOfferStopsAfterItsConfiguredPopupTimes()
    {
        GameHost h = Boot(11, () => PlayerPrefs.SetInt("removePopTimes", 3));
        Assert.Contains("Remove Ads", h.Run("call Theme_start.play") + h.Run("look"));
        Assert.Equal(4, PlayerPrefs.GetInt("removePopTimes"));
        h = Boot(11, () => PlayerPrefs.SetInt("removePopTimes", 4));
        Assert.DoesNotContain("Remove Ads", h.Run("call Theme_start.play") + h.Run("look"));
    }

    [Fact]
    public void DailyBoxPaysOnceADayKeepsTheStreakAndAMissedDayResetsIt()
    {
        GameHost h = Boot(0, () => PlayerPrefs.DeleteKey("date"));
        Assert.Contains("popups: box7", h.StartOutput);
        int before = Coins;
        h.Run("call box7day.sign");
        h.Run("wait 3");
        Assert.Equal(before + 30, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("serialday4_7"));
        Assert.Contains("box7day.sign refused: its button is not interactable", h.Run("call box7day.sign"));
        Assert.Equal(before + 30, Coins);
        h.Run("call box7day.guan");

        h = Play.Boot(h.DataDir);
        Assert.DoesNotContain("box7", h.StartOutput);

        PlayerPrefs.SetString("date", Day(-1));
        h = Play.Boot(h.DataDir);
        Assert.Contains("popups: box7", h.StartOutput);
        before = Coins;
        h.Run("call box7day.sign");
        h.Run("wait 3");
        Assert.Equal(before + 40, Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("serialday4_7"));

        PlayerPrefs.SetString("date", Day(-3));
        h = Play.Boot(h.DataDir);
        Assert.Contains("popups: box7", h.StartOutput);
        before = Coins;
        h.Run("call box7day.sign");
        h.Run("wait 3");
        Assert.Equal(before + 30, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("serialday4_7"));
    }

    [Fact]
    public void StartScreenOffersChainToTheDailyBoxAndTheLuckyWheelSpinsForItsCostAndPays()
    {
        string dir = Play.NewDataDir();
        string config = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "word.json"));
        File.WriteAllText(Path.Combine(dir, "WordConfig"), config.Replace("\"Test_India_HintDiscount_V4_6\": 20200101", "\"Test_India_HintDiscount_V4_6\": 20991231"));
        GameHost h = Boot(0, () => { PlayerPrefs.DeleteKey("date"); PlayerPrefs.SetInt(ShareClass.DISCOUNTTYPE4_6, 1); }, dir, false);
        Assert.Contains("popups: Discount", h.StartOutput);
        Assert.Contains("box7", h.Run("call Discount.guan"));

        h = Boot(30, Seen);
        h.Run("call Theme_start.play");
        Solve(h);
        Assert.True(((finishparent)tanchuang.nowPopup).luckyw.activeSelf);
        PlayerPrefs.SetInt("Totalcoin", 100);
        Assert.Contains("LuckyWheel", h.Run("call finishparent.luckopen"));
        h.Run("call LuckyWheel.spin");
        h.Run("wait 6");
        Assert.Equal(1, PlayerPrefs.GetInt("luckywheeltotal"));
        int prizes = PlayerPrefs.GetInt(ShareClass.LUCKDEFINE) + PlayerPrefs.GetInt(ShareClass.LUCKHINT) + PlayerPrefs.GetInt(ShareClass.LUCKLETTERHINT);
        int coins = Coins - 50;
        Assert.True(prizes == 1 && coins == 0 || prizes == 0 && (coins == 30 || coins == 100), prizes + " " + coins);
    }

    [Fact]
    public void WelcomeGiftPaysOnceOnly()
    {
        GameHost h = Play.Boot();
        Assert.Contains("popups: GiftPanl", h.StartOutput);
        h.Run("call giftPanl.giftbtn");
        Assert.Equal(200, Coins);
        h = Play.Boot(h.DataDir);
        Assert.DoesNotContain("GiftPanl", h.StartOutput + h.Run("look"));
        Assert.Equal(200, Coins);
    }

    [Fact]
    public void FiveStarsOpenTheStoreLink()
    {
        GameHost h = Boot(5);
        Assert.Contains("Rate", h.Run("call Theme_start.play"));
        h.Run("call rate.onStarClick5");
        h.Run("call rate.ratebtn");
        Assert.Contains("market://details?id=com.example.wordgame", EngineHost.Opened);
        Assert.Equal(1, PlayerPrefs.GetInt("rted"));
    }

    [Fact]
    public void PauseSchedulesTheConfiguredReminders()
    {
        GameHost h = Boot();
        h.Run("pause");
        int[] days = NotificationManager.Scheduled.Select(n => (int)Math.Floor((n.Delay.TotalHours + 5) / 24)).ToArray();
        Assert.Equal(new[] { 1, 2, 3, 7 }, days);
        Assert.All(NotificationManager.Scheduled, n => Assert.False(string.IsNullOrEmpty(n.Message)));
    }

    [Fact]
    public void InterstitialShowsEverySecondLevelFromTheConfiguredOneAndNeverForPayers()
    {
        GameHost h = Boot(3, () => PlayerPrefs.SetInt("rted", 1));
        h.Run("call Theme_start.play");
        Assert.DoesNotContain("interstitial shown", Solve(h));
        h.Run("call finishparent.next");
        Assert.Contains("[ad] interstitial shown", Solve(h));
        h.Run("call finishparent.next");
        h.Run("call choujiang.guanb");
        Assert.DoesNotContain("interstitial shown", Solve(h));
        h.Run("call finishparent.next");
        PlayerPrefs.SetInt("hsales", 1);
        Assert.DoesNotContain("interstitial shown", Solve(h));

        h = Play.Boot(h.DataDir);
        Assert.DoesNotContain("banner shown", h.StartOutput);
        Assert.False(AndroidDevice.BannerVisible);
    }

    [Fact]
    public void VideoCapHidesFreeCoinsUntilANewDayResetsTheCount()
    {
        GameHost h = Boot(0, () => { PlayerPrefs.SetInt("jilibofangnum", 10); PlayerPrefs.SetInt("drdata", 0); });
        Assert.DoesNotContain("Canvas/Adbtn", h.Run("look"));
        Assert.Equal(10, PlayerPrefs.GetInt("jilibofangnum"));

        PlayerPrefs.SetInt("drdata", -1);
        h = Play.Boot(h.DataDir);
        Assert.Equal(0, PlayerPrefs.GetInt("jilibofangnum"));
        Assert.Contains("Canvas/Adbtn/timetext: Free Coins", h.Run("look"));
    }

    [Fact]
    public void SpecialOfferWaitsForLevel4OnInstallDayAndCountsFromItsStoredStart()
    {
        GameHost h = Boot(3);
        Assert.DoesNotContain("Canvas/Special", h.Run("look"));

        PlayerPrefs.SetInt(LatestKey, 4);
        PlayerPrefs.SetString("sctime", DateTime.Now.AddMinutes(-30).ToString("yyyy-MM-dd HH:mm:ss"));
        h = Play.Boot(h.DataDir);
        Assert.Matches(@"Canvas/Special/timeText: (29|30):\d\d", h.Run("look"));

        PlayerPrefs.SetString("sctime", DateTime.Now.AddMinutes(-61).ToString("yyyy-MM-dd HH:mm:ss"));
        PlayerPrefs.SetString("speDate", Day(1));
        h = Play.Boot(h.DataDir);
        Assert.DoesNotContain("Canvas/Special", h.Run("look"));
    }

    [Fact]
    public void FewerStarsOnlyMarkRatedAndSuggestionMailsSupport()
    {
        GameHost h = Boot(5);
        Assert.Contains("Rate", h.Run("call Theme_start.play"));
        h.Run("call rate.onStarClick3");
        h.Run("call rate.ratebtn");
        Assert.Empty(EngineHost.Opened);
        Assert.Equal(1, PlayerPrefs.GetInt("rted"));

        PlayerPrefs.SetInt(LatestKey, 15);
        h = Play.Boot(h.DataDir);
        Assert.DoesNotContain("Rate", h.Run("call Theme_start.play"));

        h = Boot(5);
        h.Run("call Theme_start.play");
        string mail = h.Run("call rate.Suggestion") + h.Run("look");
        Assert.Contains("popups: none", mail);
        Assert.Single(AndroidDevice.Sent);
        Assert.Empty(EngineHost.Opened);
    }

    [Fact]
    public void NoRemindersWhenOnlyTheLastLevelsRemain()
    {
        GameHost h = Boot(41);
        h.Run("pause");
        Assert.Empty(NotificationManager.Scheduled);
    }

    [Fact]
    public void LuckyWheelNeedsLevel30AndEnoughCoins()
    {
        GameHost h = Boot(29, Seen);
        h.Run("call Theme_start.play");
        Solve(h);
        Assert.False(((finishparent)tanchuang.nowPopup).luckyw.activeSelf);
        h.Run("call finishparent.next");
        Solve(h);
        PlayerPrefs.SetInt("Totalcoin", 49);
        h.Run("call finishparent.luckopen");
        h.Run("call LuckyWheel.spin");
        Assert.Equal(49, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("luckywheeltotal"));
        Assert.IsType<LuckyWheel>(tanchuang.nowPopup);
    }

    [Fact]
    public void SeventhDayPaysTheBigBoxAndStartsTheWeekOver()
    {
        GameHost h = Boot(0, () => { PlayerPrefs.SetString("date", Day(-1)); PlayerPrefs.SetInt("serialday4_7", 6); });
        Assert.Contains("popups: box7", h.StartOutput);
        int before = Coins;
        h.Run("call box7day.sign");
        h.Run("wait 3");
        Assert.Equal(before + 120, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("serialday4_7"));
    }

    [Fact]
    public void AVideoAfterTheChapterSpinDoublesItInsteadOfOpeningTheRewardPopup()
    {
        GameHost h = Boot(4);
        h.Run("call Theme_start.play");
        Solve(h);
        h.Run("call finishparent.next");
        int before = Coins;
        h.Run("call choujiang.spin");
        string offer = h.Run("wait 6") + h.Run("look");
        int won = Coins - before;
        Assert.Contains("shipText: x2 Bonus", offer);
        string video = h.Run("call choujiang.spin") + h.Run("wait 3");
        Assert.DoesNotContain("jianglipanl", video);
        Assert.Equal(before + 2 * won, Coins);
        Assert.Null(choujiang.cj);
    }

    [Fact]
    public void WhenTheCooldownRunsOutTheWaitingPromptPlaysTheVideo()
    {
        GameHost h = Boot(0, () => PlayerPrefs.SetString("Freetime", DateTime.Now.AddSeconds(10).ToString("yyyy-MM-dd HH:mm:ss")));
        Assert.Contains("jilitishi", h.Run("call Adbtn.jili"));
        h.Run("wait 10");
        Assert.Contains("jianglipanl", h.Run("call jilitishi.OKbtn"));
        Assert.Equal(1, PlayerPrefs.GetInt("jilibofangnum"));
    }
}
