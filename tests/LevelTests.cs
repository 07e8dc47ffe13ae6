/*
 * Plays whole levels from the main menu, through the loading scene, into the game scene. The tests
 * check the briefing, the per-level clock and what happens when it runs out, the options panels
 * and pause, achievements, the money label and the interstitial advert. Clock times are counted
 * from TapTobeContinue, which the tests run before waiting. Advertisement.ready starts true from
 * GameTest, so adverts show until a test turns it off.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void NewGameShowsTheFirstBriefingMoneyClockAndField()
    {
        // New Game with Easy passes through scene 1 and reaches scene 2 within 1.2 s. The clock
        // reads 00:00 while the first briefing is still shown.
        Run("MainMenu.ButtonMainMenu", "MainMenu.ButtonNewGame", "MainMenu.ButtonEasy", "wait 1.2");
        Assert.Equal(2, Engine.SceneIndex);
        Assert.True(Shown("DialogInfo"));
        Assert.Equal(DataInfo.InfomationLevel[0], Label("InfoText"));
        Assert.Equal("100", Label("MoneyText"));
        Assert.Equal(100, PlayerPrefs.GetInt("Money"));
        Assert.Equal("00:00", Label("TimeText"));
        Assert.All(Enumerable.Range(0, 300), i => Assert.Equal("textureground1", TextureOf("Patch" + i)));
    }

    [Theory]
    [InlineData(0, "07:00")]
    [InlineData(1, "05:00")]
    public void TimeLimitFollowsDifficultyAndTheLevelObjectIsShown(int difficulty, string clock)
    {
        // For StartLevel(2) the easy limit is seven minutes and the normal one five.
        StartLevel(2, difficulty);
        Run("UIManager.TapTobeContinue");
        Assert.Equal(clock, Label("TimeText"));
        Assert.True(Shown("CheckLevel3"));
        Assert.True(Shown("CheckIcon"));
        Assert.Equal("textureground2", TextureOf("Patch0"));
    }

    [Fact]
    public void LevelOneCompletesWhenTheClockRunsOutAndLeadsToLevelTwo()
    {
        StartLevel(0);
        // The StartLevel(0) clock counts down from 20 s: after 5.5 s, 14.5 s remain, shown as
        // 00:14 with the part second dropped.
        Run("UIManager.TapTobeContinue", "wait 5.5");
        Assert.Equal("00:14", Label("TimeText"));
        // At 19.9 s the level is not over; at 20.1 s it completes, and completion makes the
        // tractor kinematic.
        Run("wait 14.4");
        Assert.False(Shown("DialogComplete"));
        Run("wait 0.2");
        Assert.True(Shown("DialogComplete"));
        Assert.True(Get<Rigidbody>("Tractor").isKinematic);
        Run("UIManager.TagDialogComplete", "wait 1.1");
        Assert.Equal(2, Engine.SceneIndex);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Run("UIManager.TapTobeContinue");
        Assert.Equal("10:00", Label("TimeText"));
    }

    [Fact]
    public void OtherLevelsFailWhenTheClockRunsOutAndAreReplayed()
    {
        StartLevel(2, 1);
        // Normal difficulty gives 300 s here, so 301 s runs it out, and this level fails where
        // StartLevel(0) completed.
        Run("UIManager.TapTobeContinue", "wait 301");
        Assert.True(Shown("DialogFailed"));
        Assert.False(Shown("DialogComplete"));
        Assert.Equal("00:00", Label("TimeText"));
        Run("UIManager.TagDialogFailed", "wait 1.1");
        Assert.Equal(2, Engine.SceneIndex);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.False(Shown("DialogFailed"));
    }

    [Fact]
    public void OptionsPauseTheGameAndItsPanelsSwitch()
    {
        StartLevel(0);
        Run("UIManager.TapTobeContinue", "UIManager.ButtonOption", "wait 1");
        Assert.True(Shown("OptionsPanel"));
        Assert.True(Get<Rigidbody>("Tractor").isKinematic);
        Assert.True(Get<Rigidbody>("Harvester").isKinematic);
        Assert.False(Get<AudioSource>("TractorEngine").isPlaying);
        // Each tuple names the button that opens a panel, the panel, and its back button. Opening
        // a panel hides the options panel, and going back restores it.
        foreach (var (open, panel, back) in new[] { ("Manual_BtnManual", "ManualPanel", "Manual_BtnBack"),
            ("ButtonSetting", "SettingsPanel", "BtnBackSetting"), ("Achievement", "AchievementsPanel", "CloseAchievemet") })
        {
            Run("UIManager." + open);
            Assert.True(Shown(panel));
            Assert.False(Shown("OptionsPanel"));
            Run("UIManager." + back);
            Assert.False(Shown(panel));
            Assert.True(Shown("OptionsPanel"));
        }
        Run("UIManager.Manual_BtnTag2");
        Assert.True(Shown("Tag2") && Shown("CheckchoseTag2"));
        Assert.False(Shown("Tag1") || Shown("CheckChooseTag1"));
        Run("UIManager.ButtonQuit", "UIManager.Quit_BttonNo");
        Assert.False(Shown("QuitPanel"));
        Run("UIManager.BtnBackOptions", "wait 0.5");
        Assert.False(Shown("OptionsPanel"));
        Assert.False(Get<Rigidbody>("Tractor").isKinematic);
        Assert.True(Get<AudioSource>("TractorEngine").isPlaying);
        // The second spent in options is not counted; only the 0.5 s after closing ran, so 20 −
        // 0.5 = 19.5 shows as 00:19.
        Assert.Equal("00:19", Label("TimeText"));
        Run("UIManager.ButtonQuit", "UIManager.Quit_ButtonYes");
        Assert.Equal(0, Engine.SceneIndex);
    }

    [Fact]
    public void AchievementUnlockedByTheDialogShowsActiveWhenThePanelFirstOpens()
    {
        StartLevel(2);
        Run("UIManager.TapTobeContinue", "enter Tractor ConnectTrailer", "enter Tractor CheckLevel3", "enter Tractor EndLevel3");
        Assert.Equal(1, PlayerPrefs.GetInt("Achie1"));
        Run("UIManager.ButtonOption", "UIManager.Achievement");
        Assert.Equal("AchieActive", Get<Image>("Achievement1").sprite.name);
        Assert.Equal("AchieLock", Get<Image>("Achievement2").sprite.name);
        Run("Achievement1/Achievements.WacthAchie");
        Assert.True(Shown("AchieInfo"));
        Run("Achievement1/Achievements.CloseWatchAchie");
        Assert.False(Shown("AchieInfo"));
    }

    [Fact]
    public void AchievementsNeedEnoughTimeLeft()
    {
        StartLevel(3);
        // UnLockArchiement 3 stores Achie2 right after the start, but once 121 s have passed,
        // UnLockArchiement 6 leaves Achie4 at 0.
        Run("UIManager.TapTobeContinue", "UIManager.UnLockArchiement 3");
        Assert.Equal(1, PlayerPrefs.GetInt("Achie2"));
        Run("wait 121", "UIManager.UnLockArchiement 6");
        Assert.Equal(0, PlayerPrefs.GetInt("Achie4"));
    }

    [Fact]
    public void MoneyIsStoredShownAndTheLabelPunches()
    {
        StartLevel(0);
        Run("UIManager.PlusMoney 100");
        Assert.Equal(200, PlayerPrefs.GetInt("Money"));
        Assert.Equal("200", Label("MoneyText"));
        Run("wait 0.3");
        Assert.NotEqual(Vector3.one, Obj("MoneyText").transform.localScale);
        // The second punch starts from the first punch's rest scale, so once it ends within 1.6 s
        // the label is exactly Vector3.one again.
        Run("UIManager.PlusMoney 50", "wait 1.6");
        Assert.Equal("250", Label("MoneyText"));
        Assert.Equal(Vector3.one, Obj("MoneyText").transform.localScale);
        Run("UIManager.SetMoney 700");
        Assert.Equal(700, PlayerPrefs.GetInt("Money"));
        Assert.Equal("700", Label("MoneyText"));
        Assert.Equal("700", Label("ShopMoney"));
    }

    [Fact]
    public void InterstitialIsShownAndTrackedWhenReadyElseTheFailureIsTracked()
    {
        StartLevel(0);
        Run("UIManager.TapTobeContinue");
        Assert.Contains("Advertisement shown", log.ToString());
        Assert.Contains("trackEvent: unity_ad_shown", log.ToString());
        Advertisement.ready = false;
        Run("UIManager.ButtonOption");
        Assert.Contains("trackEvent: unity_ad_failed", log.ToString());
        // With ready off, the options button logs a failure event, and the shown line still
        // appears only once.
        Assert.Single(Regex.Matches(log.ToString(), "Advertisement shown"));
    }
}
