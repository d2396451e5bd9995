// Jobs 1-4 and 26: boot, home and play, packs and levels, back key and quit, settings; then the rules
// they rest on (a second start from the same data folder, the first start's language).
using System;
using System.IO;
using System.Linq;
using cross.model;
using cross.ui;
using StubServer;
using UnityEngine;
using Xunit;
using static Play;

public class StartTests
{
    static string BundledConfig => Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "word.json");

    // The server stand-in serving a config whose hint price is 45 (the bundled one says 60).
    static StandInServer Server(string configFile)
    {
        // Replace only matches this exact spacing, so if the bundled file wrote the key
        // differently the price would stay unchanged and the later assertions on 45 would fail.
        File.WriteAllText(configFile, File.ReadAllText(BundledConfig).Replace("\"Hint_Price\": 60", "\"Hint_Price\": 45"));
        return StandInServer.Start(0, configFile);
    }

    static string Enter(GameHost h)
    {
        Close(h);                       // the welcome gift (or the day's box) closes
        string s = Run(h, "call Theme_start.play");
        Close(h);                       // the swipe guide of level 1
        return s;
    }

    [Fact]
    public void Boot_ServerConfigIsCachedAndUsedElseTheBundledOne()
    {
        // The served file sits beside the data folder rather than inside it, and gets a random
        // name so separate runs never share it.
        string dir = Play.NewDataDir(), file = Path.Combine(dir, "..", Guid.NewGuid().ToString("N") + ".json");
        using (StandInServer server = Server(file)) {
            GameHost h = Boot(dir, url: server.Url);
            Assert.Contains("scene: Start2", h.StartOutput);
            // The downloaded config is written to the data folder as WordConfig; this is the cache
            // that later boots read.
            Assert.Contains("\"Hint_Price\": 45", File.ReadAllText(Path.Combine(dir, "WordConfig")));
            Enter(h);
            Assert.Contains("hinttext: 45", Run(h, "look"));
        }

        // This boot runs after the server is disposed, so the price of 45 can only come from the
        // WordConfig cached in the same folder.
        GameHost again = Boot(dir, false);
        Enter(again);
        Assert.Contains("hinttext: 45", Run(again, "look"));

        GameHost bundled = Play.Boot(withServer: false);
        Assert.Contains("scene: Start2", bundled.StartOutput);
        Enter(bundled);
        Assert.Contains("hinttext: 60", Run(bundled, "look"));
        // With no server answer, nothing is cached, so the bundled price of 60 is what shows.
        Assert.False(File.Exists(Path.Combine(bundled.DataDir, "WordConfig")));
    }

    [Fact]
    public void HomeAndPlay_OpensTheLatestLevelShowsTheTreeAndComingSoonAtTheEnd()
    {
        GameHost h = Play.Boot(setup: () => LevelManager.SetLatestLevel(5));
        string home = Run(h, "look");
        Assert.Contains("Canvas/suye/suyenum: 5", home);
        Assert.Contains("Canvas/sujdText: 3/6", home);
        Assert.True(Play.Active<StartPlayButton>()[0].button.interactable);
        Assert.Contains("scene: Game2", Enter(h));
        Assert.Contains("Canvas/title: Level6", Run(h, "look"));

        int total = 0;
        // Setting the latest level to the total marks every level as reached, so the play button
        // shows coming soon and can't be pressed.
        Play.Boot(setup: () => { total = LevelManager.GetLevelProvider().GetTotalLevelCount(); LevelManager.SetLatestLevel(total); });
        StartPlayButton play = Play.Active<StartPlayButton>()[0];
        // Guards against an empty level provider, where total would be 0 and the coming-soon
        // checks would prove nothing.
        Assert.True(total > 30);
        Assert.True(play.comingSoon.activeSelf);
        Assert.False(play.button.interactable);
    }

    [Fact]
    public void PacksAndLevels_ListPacksAndLevelsOpenTheChosenOneAndGoBackUp()
    {
        GameHost h = Close(Play.Boot(setup: () => LevelManager.SetLatestLevel(7)));
        Assert.Contains("scene: Page2", Run(h, "call PreLoading.loadScene Page2"));
        string packs = Run(h, "look");
        Assert.Contains("pack1/title: Sunrise 2", packs);
        Assert.Contains("pack1/guanka: 2/5", packs);
        Assert.Contains("scene: Guan2", Run(h, "call theme_pL[1].selectPage"));
        Assert.Contains("levelT: LEVEL10", Run(h, "look"));
        // At latest level 7 this entry is still locked, so the call only reports that its button
        // is not interactable and no scene loads.
        Assert.Contains("not interactable", Run(h, "call theme_gL[4].ToGame"));
        Assert.Contains("scene: Page2", Run(h, "call theme_Guan.back"));
        Assert.Contains("scene: Start2", Run(h, "key escape"));

        // The classic lists, reached by the theme switch (not Play): Game -> (pause, quit) Guan -> Page -> Guan -> Game.
        Close(h);
        // Choosing theme 0 switches to the classic scenes, whose names lack the "2" suffix, so the
        // later asserts expect "Game", "Guan" and "Page".
        Run(h, "call Theme_start.setbtn", "call theme_Setting.Themebtn", "call ThemesQiehuan.slect 0");
        Assert.Contains("scene: Game", Run(h, "call ThemesQiehuan.Theme_guan"));
        Run(h, "call GameSlect.pausebtn");
        Assert.Contains("scene: Guan", Run(h, "call Pause.quit"));
        string guan = Run(h, "look");
        Assert.Contains("Canvas/title: Sunrise 2", guan);
        Assert.Contains("guanlevel(Clone)/levelT: 5", guan);
        Assert.Contains("not interactable", Run(h, "call Guanlevel[4].ToGame"));
        Assert.Contains("scene: Page", Run(h, "call Guancontrol.back"));
        Assert.Contains("page(Clone)/pack1/title: Sunrise 2", Run(h, "look"));
        Assert.Contains("scene: Guan", Run(h, "call pagelevel[0].selectPage"));
        Assert.Contains("scene: Game", Run(h, "call Guanlevel[2].ToGame"));
        Assert.Contains("Canvas/title: Level3", Run(h, "look"));

        // A language switch in the level: the lists follow it.
        Run(h, "call GameSlect.pausebtn", "call Pause.languebtn", "call Changelange.slect 1", "call Changelange.guan", "call GameSlect.pausebtn");
        // Quitting from pause goes to the level list, not home, and that list now uses the
        // language chosen in the level.
        Assert.Contains("scene: Guan", Run(h, "call Pause.quit"));
        Assert.Contains("Canvas/title: Sonnenaufgang 1", Run(h, "look"));
        Run(h, "call Guancontrol.back");
        Assert.Contains("scene: Start", Run(h, "call PageControl.back"));
    }

    [Fact]
    public void BackKey_ClosesTheTopPopupPausesALevelAndQuitsFromHome()
    {
        GameHost h = Play.Boot();
        Assert.Contains("top: giftPanl", h.StartOutput);
        // The first escape closes the gift panel shown at start.
        Assert.Contains("popups: none", Run(h, "key escape"));
        Run(h, "call Theme_start.play");
        // In a level the first escape only closes the swipe guide; only the next one opens the
        // pause panel, and a third closes it again.
        Assert.Contains("popups: none", Run(h, "key escape"));
        Assert.Contains("top: theme_Pause", Run(h, "key escape"));
        Assert.Contains("popups: none", Run(h, "key escape"));
        Run(h, "call GameSlect.pausebtn");
        Assert.Contains("scene: Start2", Run(h, "call theme_Pause.quit"));
        Close(h);

        // On the home screen, with no popup open, escape opens the quit panel instead of closing
        // something.
        Assert.Contains("top: quitPanl", Run(h, "key escape"));
        Assert.Contains("popups: none", Run(h, "call quitPanl.NO"));
        Assert.Contains("top: quitPanl", Run(h, "key escape"));
        Assert.Contains("popups: none", Run(h, "key escape"));
        // Closing the quit panel with NO or with escape never quits; only Yes does.
        Assert.False(h.Quit);
        Run(h, "key escape");
        Run(h, "call quitPanl.Yes");
        Assert.Contains("quit", EngineHost.Opened);
        Assert.True(h.Quit);
    }

    [Fact]
    public void Settings_SoundThemeLanguageHelpRateMailPrivacyAndSignIn()
    {
        GameHost h = Close(Play.Boot());
        Run(h, "call Theme_start.setbtn", "call theme_Setting.sound", "call theme_Setting.guan");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Run(h, "call Theme_start.setbtn", "call theme_Setting.rate");
        Assert.Contains("market://details?id=com.example.wordgame", EngineHost.Opened);
        Run(h, "call theme_Setting.Connect");
        Assert.Contains(AndroidDevice.Sent, m => m.To.Contains("support@"));
        Run(h, "call Theme_start.setbtn", "call theme_Setting.Privacy");
        Assert.Contains(EngineHost.Opened, u => u.StartsWith("https://privacy."));
        Run(h, "call Theme_start.setbtn");
        Assert.Contains("top: theme_help", Run(h, "call theme_Setting.Help"));
        Run(h, "key escape", "call Theme_start.setbtn");
        Assert.Contains("top: FbSavepanl", Run(h, "call theme_Setting.FBbtn"));
        Assert.Contains("savebtnText: Sign in", Run(h, "look"));

        Run(h, "key escape", "call Theme_start.setbtn");
        Assert.Contains("top: Changelange", Run(h, "call theme_Setting.languebtn"));
        Run(h, "call Changelange.slect 1", "call Changelange.guan", "call Theme_start.setbtn", "call theme_Setting.Themebtn", "call ThemesQiehuan.slect 0");
        Assert.Contains("scene: Game", Run(h, "call ThemesQiehuan.Theme_guan"));
        Assert.Equal(0, PlayerPrefs.GetInt("Themetype"));
        Assert.Contains("Gratis-Münzen", Run(h, "look"));
        Assert.Equal(new[] { "O", "R", "T" }, Keys(h).Split(' ').Skip(1).OrderBy(k => k));
    }

    [Fact]
    public void FirstStart_TakesTheSystemLanguage_ALaterStartKeepsTheChosenOne()
    {
        // The system language is set in setup, before the game reads it at boot.
        GameHost de = Play.Boot(setup: () => Application.systemLanguage = SystemLanguage.German);
        Assert.Equal(1, ShareClass.languageNow);
        Enter(de);
        Assert.Equal(new[] { "O", "R", "T" }, Keys(de).Split(' ').Skip(1).OrderBy(k => k));
        Assert.Contains("Gratis-Münzen", Run(de, "look"));
        Run(de, "call GameSlect.pausebtn");
        Run(de, "call theme_Pause.quit");
        Close(de);
        Run(de, "call Theme_start.setbtn");
        Run(de, "call theme_Setting.languebtn");
        Run(de, "call Changelange.slect 0");
        Run(de, "call Changelange.guan");

        // The system language is still German here, yet language 0 is restored, so a stored choice
        // takes priority over the system language.
        GameHost again = Play.Boot(de.DataDir, setup: () => Application.systemLanguage = SystemLanguage.German);
        Assert.Equal(0, ShareClass.languageNow);
        Enter(again);
        Assert.Contains("Canvas/title: Level1", Run(again, "look"));
        Assert.Equal(new[] { "A", "C", "T" }, Keys(again).Split(' ').Skip(1).OrderBy(k => k));
    }

    [Fact]
    public void SecondStart_ResumesLevelSoundAndClassicTheme_WithoutTheWelcomeGift()
    {
        GameHost h = Play.Boot(setup: () => LevelManager.SetLatestLevel(3));
        Enter(h);
        Run(h, "call GameSlect.pausebtn");
        Run(h, "call theme_Pause.sound");
        Run(h, "call theme_Pause.Themebtn");
        Run(h, "call ThemesQiehuan.slect 0");
        Assert.Contains("scene: Game", Run(h, "call ThemesQiehuan.Theme_guan"));

        GameHost again = Play.Boot(h.DataDir);
        // The newline keeps "Start2" from matching, proving the classic theme chosen before the
        // restart was kept.
        Assert.Contains("scene: Start\n", again.StartOutput);
        Assert.DoesNotContain("GiftPanl", again.StartOutput);
        // The earlier boot counts as the first opening, so this boot makes 2; that is also why the
        // welcome gift is not shown.
        Assert.Equal(2, CommonDataManager.GetGameOpenCount());
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Close(again);
        // Latest level 3 reached before the restart makes play open Level4, as on a first start.
        Assert.Contains("scene: Game", Run(again, "call Startcontrol.play"));
        Assert.Contains("Canvas/title: Level4", Run(again, "look"));
        Assert.Contains("top: Pause", Run(again, "call GameSlect.pausebtn"));
    }

    [Fact]
    public void BrokenServerAnswer_KeepsTheCachedConfig()
    {
        string dir = Play.NewDataDir(), file = Path.Combine(dir, "..", Guid.NewGuid().ToString("N") + ".json");
        using (StandInServer server = Server(file)) {
            Boot(dir, url: server.Url);
            // The served file now holds cut-off JSON, so the next boot gets an answer it cannot
            // parse.
            File.WriteAllText(file, "{ \"Update\": ");
            GameHost h = Boot(dir, url: server.Url);
            // The broken answer neither overwrote the cached WordConfig nor sent the game back to
            // the bundled price.
            Assert.Contains("\"Hint_Price\": 45", File.ReadAllText(Path.Combine(dir, "WordConfig")));
            Enter(h);
            Assert.Contains("hinttext: 45", Run(h, "look"));
        }
    }
}
