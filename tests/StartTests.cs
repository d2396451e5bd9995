// Jobs 1-4 and 26: boot, home and play, packs and levels, back key and quit, settings; then the rules
// they rest on (a second start from the same data folder, the first start's language).
using System;
using System.IO;
using cross.model;
using cross.ui;
using StubServer;
using UnityEngine;
using Xunit;

public class StartTests
{
    static string BundledConfig => Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "word.json");

    // The server stand-in serving a config whose hint price is 45 (the bundled one says 60).
    static StandInServer Server(string configFile)
    {
        File.WriteAllText(configFile, File.ReadAllText(BundledConfig).Replace("\"Hint_Price\": 60", "\"Hint_Price\": 45"));
        return StandInServer.Start(0, configFile);
    }

    static GameHost Boot(string dir, string url, Action setup = null)
    {
        UnityEngine.Purchasing.StandInStore.Checkout = null;
        return GameHost.Start(dir, url, null, setup);
    }

    static string Enter(GameHost h)
    {
        CloseAll(h);                            // the welcome gift (or the day's box) closes
        string s = h.Run("call Theme_start.play");
        CloseAll(h);                            // the swipe guide of level 1
        return s;
    }

    // The day's popups on the home screen (gift, daily box, offers) close one by one.
    static void CloseAll(GameHost h)
    {
        for (int i = 0; i < 5 && tanchuang.ishaveNowPopup(); i++) h.Run("key escape");
        Assert.False(tanchuang.ishaveNowPopup());
    }

    // The wheel's letters in alphabetical order (a level shuffles them).
    static string Keys(GameHost h)
    {
        foreach (string line in h.Run("look").Split('\n'))
            if (line.StartsWith("keys:")) {
                char[] k = line.Substring(5).Replace(" ", "").ToCharArray();
                Array.Sort(k);
                return new string(k);
            }
        return "";
    }

    [Fact]
    public void Job01_Boot_ServerConfigIsCachedAndUsedElseTheBundledOne()
    {
        string dir = Play.NewDataDir(), file = Path.Combine(dir, "..", Guid.NewGuid().ToString("N") + ".json");
        using (StandInServer server = Server(file)) {
            GameHost h = Boot(dir, server.Url);
            Assert.Contains("scene: Start2", h.StartOutput);
            Assert.Contains("\"Hint_Price\": 45", File.ReadAllText(Path.Combine(dir, "WordConfig")));
            Enter(h);
            Assert.Contains("hinttext: 45", h.Run("look"));
        }

        GameHost again = Boot(dir, null);
        Enter(again);
        Assert.Contains("hinttext: 45", again.Run("look"));

        GameHost bundled = Play.Boot(withServer: false);
        Assert.Contains("scene: Start2", bundled.StartOutput);
        Enter(bundled);
        Assert.Contains("hinttext: 60", bundled.Run("look"));
        Assert.False(File.Exists(Path.Combine(bundled.DataDir, "WordConfig")));
    }

    [Fact]
    public void Job02_HomeAndPlay_OpensTheLatestLevelShowsTheTreeAndComingSoonAtTheEnd()
    {
        GameHost h = Play.Boot(setup: () => LevelManager.SetLatestLevel(5));
        string home = h.Run("look");
        Assert.Contains("Canvas/suye/suyenum: 5", home);
        Assert.Contains("Canvas/sujdText: 3/6", home);
        Assert.True(Play.Active<StartPlayButton>()[0].button.interactable);
        Assert.Contains("scene: Game2", Enter(h));
        Assert.Contains("Canvas/title: Level6", h.Run("look"));

        int total = 0;
        Play.Boot(setup: () => { total = LevelManager.GetLevelProvider().GetTotalLevelCount(); LevelManager.SetLatestLevel(total); });
        StartPlayButton play = Play.Active<StartPlayButton>()[0];
        Assert.True(total > 30);
        Assert.True(play.comingSoon.activeSelf);
        Assert.False(play.button.interactable);
    }

    [Fact]
    public void Job03_PacksAndLevels_ListPacksAndLevelsOpenTheChosenOneAndGoBackUp()
    {
        GameHost h = Play.Boot(setup: () => LevelManager.SetLatestLevel(7));
        Enter(h);
        Assert.Contains("scene: Page2", h.Run("call PreLoading.loadScene Page2"));
        string packs = h.Run("look");
        Assert.Contains("page2(Clone)/titleT: Sunrise", packs);
        Assert.Contains("pack0/title: Sunrise 1", packs);
        Assert.Contains("pack1/title: Sunrise 2", packs);
        Assert.Contains("pack1/guanka: 2/5", packs);
        Assert.Contains("pack0/title: Meadow 1", packs);

        Assert.Contains("scene: Guan2", h.Run("call theme_pL[1].selectPage"));
        string levels = h.Run("look");
        Assert.Contains("Canvas/title: Sunrise 2", levels);
        Assert.Contains("levelT: LEVEL6", levels);
        Assert.Contains("levelT: LEVEL10", levels);
        Assert.Contains("not interactable", h.Run("call theme_gL[4].ToGame"));
        Assert.Contains("scene: Page2", h.Run("call theme_Guan.back"));
        Assert.Contains("scene: Start2", h.Run("key escape"));

        CloseAll(h);                            // the day's box
        h.Run("call PreLoading.loadScene Page2");
        h.Run("call theme_pL[1].selectPage");
        Assert.Contains("scene: Game2", h.Run("call theme_gL[1].ToGame"));
        Assert.Contains("Canvas/title: Level7", h.Run("look"));

        // The classic screens: Game -> (pause, quit) Guan -> Page -> Start -> Game.
        h.Run("call GameSlect.pausebtn");
        h.Run("call theme_Pause.Themebtn");
        h.Run("call ThemesQiehuan.slect 0");
        Assert.Contains("scene: Game", h.Run("call ThemesQiehuan.Theme_guan"));
        h.Run("call GameSlect.pausebtn");
        Assert.Contains("scene: Guan", h.Run("call Pause.quit"));
        string guan = h.Run("look");
        Assert.Contains("Canvas/title: Sunrise 2", guan);
        Assert.Contains("guanlevel(Clone)/levelT: 5", guan);
        Assert.Contains("not interactable", h.Run("call Guanlevel[4].ToGame"));
        Assert.Contains("scene: Page", h.Run("call Guancontrol.back"));
        string page = h.Run("look");
        Assert.Contains("page(Clone)/pack1/title: Sunrise 2", page);
        Assert.Contains("scene: Guan", h.Run("call pagelevel[0].selectPage"));
        Assert.Contains("Canvas/title: Sunrise 1", h.Run("look"));
        Assert.Contains("scene: Game", h.Run("call Guanlevel[2].ToGame"));
        Assert.Contains("Canvas/title: Level3", h.Run("look"));
        h.Run("call GameSlect.pausebtn");
        h.Run("call Pause.quit");
        h.Run("call Guancontrol.back");
        Assert.Contains("scene: Start", h.Run("call PageControl.back"));
        CloseAll(h);
        Assert.Contains("scene: Game", h.Run("call Startcontrol.play"));
        Assert.Contains("Canvas/title: Level8", h.Run("look"));
    }

    [Fact]
    public void Job04_BackKey_ClosesTheTopPopupPausesALevelAndQuitsFromHome()
    {
        GameHost h = Play.Boot();
        Assert.Contains("top: giftPanl", h.StartOutput);
        Assert.Contains("popups: none", h.Run("key escape"));
        h.Run("call Theme_start.play");
        Assert.Contains("popups: none", h.Run("key escape"));
        Assert.Contains("top: theme_Pause", h.Run("key escape"));
        Assert.Contains("popups: none", h.Run("key escape"));
        h.Run("call GameSlect.pausebtn");
        Assert.Contains("scene: Start2", h.Run("call theme_Pause.quit"));
        CloseAll(h);

        Assert.Contains("top: quitPanl", h.Run("key escape"));
        Assert.Contains("popups: none", h.Run("call quitPanl.NO"));
        Assert.Contains("top: quitPanl", h.Run("key escape"));
        Assert.Contains("popups: none", h.Run("key escape"));
        Assert.False(h.Quit);
        h.Run("key escape");
        h.Run("call quitPanl.Yes");
        Assert.Contains("quit", EngineHost.Opened);
        Assert.True(h.Quit);
    }

    [Fact]
    public void Job26_Settings_SoundThemeLanguageHelpRateMailPrivacyAndSignIn()
    {
        GameHost h = Play.Boot();
        h.Run("key escape");
        h.Run("call Theme_start.setbtn");
        h.Run("call theme_Setting.sound");
        h.Run("call theme_Setting.guan");
        h.Run("call Theme_start.setbtn");
        theme_Setting set = Play.Active<theme_Setting>()[0];
        Assert.Same(set.soundspr[0], set.soundIm.sprite);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));

        h.Run("call theme_Setting.rate");
        Assert.Contains("market://details?id=com.example.wordgame", EngineHost.Opened);
        h.Run("call theme_Setting.Connect");
        Assert.Contains(AndroidDevice.Sent, m => m.To.Contains("support@"));
        h.Run("call Theme_start.setbtn");
        h.Run("call theme_Setting.Privacy");
        Assert.Contains(EngineHost.Opened, u => u.StartsWith("https://privacy."));
        h.Run("call Theme_start.setbtn");
        Assert.Contains("top: theme_help", h.Run("call theme_Setting.Help"));
        h.Run("key escape");
        h.Run("call Theme_start.setbtn");
        Assert.Contains("top: FbSavepanl", h.Run("call theme_Setting.FBbtn"));
        Assert.Contains("savebtnText: Sign in", h.Run("look"));
        h.Run("key escape");

        h.Run("call Theme_start.setbtn");
        Assert.Contains("top: Changelange", h.Run("call theme_Setting.languebtn"));
        h.Run("call Changelange.slect 1");
        h.Run("call Changelange.guan");
        Assert.Contains("scene: Game2", h.Run("call Theme_start.play"));
        string de = h.Run("look");
        Assert.Contains("Wische R-O-T", de);
        Assert.Equal("ORT", Keys(h));
        Assert.Contains("Gratis-Münzen", de);

        h.Run("key escape");
        h.Run("call GameSlect.pausebtn");
        Assert.Same(Play.Active<theme_Pause>()[0].soundspr[0], Play.Active<theme_Pause>()[0].soundIm.sprite);
        h.Run("call theme_Pause.Themebtn");
        h.Run("call ThemesQiehuan.slect 0");
        Assert.Contains("scene: Game", h.Run("call ThemesQiehuan.Theme_guan"));
        Assert.Equal(0, PlayerPrefs.GetInt("Themetype"));
        h.Run("call GameSlect.pausebtn");
        h.Run("call Pause.Themebtn");
        h.Run("call ThemesQiehuan.slect 2");
        Assert.Contains("scene: Game2", h.Run("call ThemesQiehuan.guan"));
        Assert.Equal(2, PlayerPrefs.GetInt("Themetype"));
        Assert.Equal("ORT", Keys(h));
    }

    [Fact]
    public void FirstStart_TakesTheSystemLanguage_ALaterStartKeepsTheChosenOne()
    {
        GameHost de = Play.Boot(setup: () => Application.systemLanguage = SystemLanguage.German);
        Assert.Equal(1, ShareClass.languageNow);
        Enter(de);
        Assert.Equal("ORT", Keys(de));
        Assert.Contains("Gratis-Münzen", de.Run("look"));
        de.Run("call GameSlect.pausebtn");
        de.Run("call theme_Pause.quit");
        CloseAll(de);
        de.Run("call Theme_start.setbtn");
        de.Run("call theme_Setting.languebtn");
        de.Run("call Changelange.slect 0");
        de.Run("call Changelange.guan");

        GameHost again = Play.Boot(de.DataDir, setup: () => Application.systemLanguage = SystemLanguage.German);
        Assert.Equal(0, ShareClass.languageNow);
        Enter(again);
        Assert.Contains("Canvas/title: Level1", again.Run("look"));
        Assert.Equal("ACT", Keys(again));
    }

    [Fact]
    public void SecondStart_ResumesLevelSoundAndClassicTheme_WithoutTheWelcomeGift()
    {
        GameHost h = Play.Boot(setup: () => LevelManager.SetLatestLevel(3));
        Enter(h);
        h.Run("call GameSlect.pausebtn");
        h.Run("call theme_Pause.sound");
        h.Run("call theme_Pause.Themebtn");
        h.Run("call ThemesQiehuan.slect 0");
        Assert.Contains("scene: Game", h.Run("call ThemesQiehuan.Theme_guan"));

        GameHost again = Play.Boot(h.DataDir);
        Assert.Contains("scene: Start\n", again.StartOutput);
        Assert.DoesNotContain("GiftPanl", again.StartOutput);
        Assert.Equal(2, CommonDataManager.GetGameOpenCount());
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        CloseAll(again);
        Assert.Contains("scene: Game", again.Run("call Startcontrol.play"));
        Assert.Contains("Canvas/title: Level4", again.Run("look"));
        Assert.Contains("top: Pause", again.Run("call GameSlect.pausebtn"));
    }

    [Fact]
    public void BrokenServerAnswer_KeepsTheCachedConfig()
    {
        string dir = Play.NewDataDir(), file = Path.Combine(dir, "..", Guid.NewGuid().ToString("N") + ".json");
        using (StandInServer server = Server(file)) {
            Boot(dir, server.Url);
            File.WriteAllText(file, "{ \"Update\": ");
            GameHost h = Boot(dir, server.Url);
            Assert.Contains("\"Hint_Price\": 45", File.ReadAllText(Path.Combine(dir, "WordConfig")));
            Enter(h);
            Assert.Contains("hinttext: 45", h.Run("look"));
        }
    }
}
