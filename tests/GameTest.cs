using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts the example player anew with PlayerPrefs cleared and drives it with the commands a
/// player types. Whatever a script throws is logged, so a test also fails on a logged exception.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    protected readonly Player player;

    protected GameTest()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Advertisement.ready = true;
        player = new Player(log);
    }

    public void Dispose() => Assert.DoesNotContain("Exception", log.ToString());

    protected void Run(params string[] lines) => player.Run(lines);

    /// <summary>From the main menu, Continue with the stored level and difficulty, through scene 1 to scene 2.</summary>
    protected void StartLevel(int level, int difficulty = 0)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        PlayerPrefs.SetInt("Difficult", difficulty);
        Run("MainMenu.ButtonMainMenu", "MainMenu.ButtonContinue", "wait 1.1");
        Assert.Equal(2, Engine.SceneIndex);
    }

    protected static GameObject Obj(string name) => Player.Find(name);
    protected static T Get<T>(string name) => Player.Find(name).GetComponent<T>();
    protected static string Label(string name) => Get<Text>(name).text;
    protected static bool Shown(string name) => Player.Find(name).activeSelf;
    protected static string TextureOf(string name) => Get<MeshRenderer>(name).sharedMaterial.mainTexture.name;

    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, got {actual}");

    /// <summary>One enter command for each of count objects named prefix0, prefix1, ...</summary>
    protected void EnterEach(string mover, string prefix, int from, int count)
    {
        for (int i = from; i < from + count; i++) Run($"enter {mover} {prefix}{i}");
    }
}
