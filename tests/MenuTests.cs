/*
 * Checks the main menu scene that each new Player starts in: the values a first launch writes to
 * PlayerPrefs, panel switching, New Game and Continue, and the timed scene load. It also checks
 * the loading menu that creates the level objects and the objects that play each sound clip. No
 * level is started, so scene indexes and PlayerPrefs are read straight after the menu commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchSeedsKeysPlaysTheSoundtrackAndSwitchesPanels()
    {
        Assert.Equal(1f, PlayerPrefs.GetFloat("SoundSFX"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("SoundMusic"));
        Assert.Equal(100, PlayerPrefs.GetInt("Money"));
        // Reading with a default of -1 and getting 0 proves each key was written on launch rather
        // than merely absent.
        foreach (string key in new[] { "CurrentLevel", "MaxLevel", "Tractor2", "Tractor3", "Harvester", "Achie1", "Achie5" })
            Assert.Equal(0, PlayerPrefs.GetInt(key, -1));
        Assert.True(Get<AudioSource>("SoundTrack").isPlaying);
        Run("MainMenu.ButtonMainMenu");
        Assert.False(Shown("MainPanel"));
        Assert.True(Shown("LevelPanel"));
        Assert.True(Get<AudioSource>("ButtonClick").isPlaying);
        Run("MainMenu.ButtonNewGame");
        Assert.True(Shown("DifficultyPanel"));
        Run("MainMenu.ButtonBackDifficulty");
        Assert.False(Shown("DifficultyPanel"));
        Assert.True(Shown("LevelPanel"));
        Run("MainMenu.ButtonBackNewGame");
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("LevelPanel"));
    }

    [Fact]
    public void SavedValuesAreKeptAndApplied()
    {
        PlayerPrefs.SetInt("Money", 5000);
        PlayerPrefs.SetFloat("SoundMusic", 0.25f);
        // A second Player starts over the stored values: the money stays 5000 instead of the 100 a
        // first launch writes, and the 0.25 music volume is applied.
        new Player(log);
        Assert.Equal(5000, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0.25f, Get<AudioSource>("SoundTrack").volume);
    }

    [Theory]
    [InlineData("MainMenu.ButtonEasy", 0)]
    [InlineData("MainMenu.ButtonNomal", 1)]
    public void NewGameStoresTheDifficultyAndLoadsSceneOne(string button, int difficulty)
    {
        // CurrentLevel is set to 4 first so that New Game can be seen resetting it to 0, while
        // Continue keeps it.
        PlayerPrefs.SetInt("CurrentLevel", 4);
        Run("MainMenu.ButtonMainMenu", "MainMenu.ButtonNewGame", button);
        Assert.Equal(difficulty, PlayerPrefs.GetInt("Difficult"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, Engine.SceneIndex);
    }

    [Fact]
    public void ContinueKeepsTheStoredLevel()
    {
        PlayerPrefs.SetInt("CurrentLevel", 4);
        Run("MainMenu.ButtonMainMenu", "MainMenu.ButtonContinue");
        Assert.Equal(1, Engine.SceneIndex);
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevel"));
    }

    [Fact]
    public void LoadingLoadsTheGameSceneAfterOneSecond()
    {
        // The loading scene switches to scene 2 between 0.9 and 1.1 s.
        Run("MainMenu.ButtonMainMenu", "MainMenu.ButtonNewGame", "MainMenu.ButtonEasy", "wait 0.9");
        Assert.Equal(1, Engine.SceneIndex);
        Run("wait 0.2");
        Assert.Equal(2, Engine.SceneIndex);
    }

    [Fact]
    public void LoadingMenuInstantiatesTheMissionsThenShowsTheGamingMenu()
    {
        Run("Farming_UI.Active 1");
        Assert.True(Shown("LoadingMenu"));
        Assert.False(Shown("MainMenuList"));
        // The loading bar slides from x -1152 to 0 over the two seconds before the gaming menu
        // replaces it, with ten level clones created.
        Assert.Equal(-1152f, Obj("LoadingBar").transform.localPosition.x);
        Run("wait 2");
        Assert.Equal(0f, Obj("LoadingBar").transform.localPosition.x);
        Assert.True(Shown("GamingMenu"));
        Assert.False(Shown("LoadingMenu"));
        Assert.NotNull(Obj("FarmingGameSystem"));
        Assert.Equal(10, Engine.Objects.Count(o => o.name.StartsWith("level") && o.name.EndsWith("(Clone)")));
        Run("Farming_UI.Active 0");
        Assert.True(Shown("MainMenuList"));
        Assert.False(Shown("GamingMenu"));
    }

    [Fact]
    public void EachClipPlaysOnANamedObject()
    {
        Run("Farming_Sound.BackgroundMusicPlay", "Farming_Sound.MissionFailPlay");
        AudioSource music = Get<AudioSource>("background music");
        Assert.True(music.isPlaying);
        Assert.True(music.loop);
        Assert.Equal("backgroundmusic", music.clip.name);
        Assert.Equal("missionfail", Get<AudioSource>("mission fail").oneShotClip.name);
        Run("Farming_Sound.BackgroundMusicPlay", "Farming_Sound.ButtonClickPlay");
        // Playing the background music again reuses its object, leaving exactly one, while the
        // one-shot objects are gone within a second.
        Assert.Single(Engine.Objects, o => o.name == "background music");
        Run("wait 1");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "mission fail" || o.name == "button click");
    }
}
