/*
 * Runs each mission with enter and exit commands that move one object into another's trigger. The
 * tests check hitching and unhitching of implements, field patches counted once, trailer loads and
 * sales, and the dialog that marks a level complete. Money checks start from the 100 written on
 * launch, so each sale shows as 100 plus its price.
 */
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    [Fact]
    public void HitchAndUnhitchThePlow()
    {
        StartLevel(1);
        // Entering the hitch point swaps the free plow for the attached one, shows its panel and
        // sets the tractor's plow flag.
        Run("enter Tractor ConnectPlow");
        Assert.False(Shown("FreePlow"));
        Assert.True(Shown("TrailerPlow"));
        Assert.True(Shown("PlowPanel") && Shown("DisconnectButton"));
        Assert.True(Get<CheckTrailerTractor>("Tractor").keyTrailerPlow);
        // A 450 pixel drag turns the tractor 90 degrees, at 20 degrees per 100 pixels. Unhitching
        // drops the free plow one unit behind the attached plow along its own forward, at that 90
        // degree yaw.
        Run("touch 0 0", "drag 450 0", "lift", "ConectTrailer.CloseConnectTrailer");
        Transform plow = Obj("TrailerPlow").transform;
        Near(plow.position - plow.forward, Obj("FreePlow").transform.position);
        Assert.Equal(90f, Obj("FreePlow").transform.eulerAngles.y, 3);
        Assert.True(Shown("FreePlow"));
        Assert.False(Shown("TrailerPlow") || Shown("PlowPanel") || Shown("DisconnectButton"));
        Assert.False(Get<CheckTrailerTractor>("Tractor").keyTrailerPlow);
    }

    /// <summary>
    /// Each row gives the hitch trigger, the free implement, the attached one and its panel. The
    /// tractor is not turned here, so the drop spot is one unit back along world z.
    /// </summary>
    [Theory]
    [InlineData("ConnectTrailer", "FreeTrailer", "Trailer", "TrailerPanel")]
    [InlineData("ConnectWater", "FreeWater", "TrailerWater", "WaterPanel")]
    [InlineData("ConnectSowing", "FreeSowing", "TrailerSowing", "SowingPanel")]
    public void EachImplementSwapsInWithItsOwnPanel(string hitch, string free, string attached, string panel)
    {
        StartLevel(1);
        Run("enter Tractor " + hitch);
        Assert.False(Shown(free));
        Assert.True(Shown(attached) && Shown(panel));
        Run("ConectTrailer.CloseConnectTrailer");
        Near(Obj(attached).transform.position - Vector3.forward, Obj(free).transform.position);
        Assert.False(Shown(attached) || Shown(panel));
        CheckTrailerTractor keys = Get<CheckTrailerTractor>("Tractor");
        Assert.False(keys.keyTrailer || keys.keyTrailerWater || keys.keyTrailerSowing);
    }

    [Fact]
    public void PlowingCountsEachPatchOnceAndCompletesLevelOne()
    {
        StartLevel(1);
        Run("UIManager.TapTobeContinue", "enter Tractor ConnectPlow", "UIManager.PlowActive");
        Assert.Contains("ActivePlow", Get<Animator>("PlowControl").triggers);
        // EnterEach covers Patch0 to Patch289, 290 patches. Entering Patch5 again adds nothing,
        // and Patch290, the 291st distinct patch, completes the level.
        EnterEach("TrailerPlow", "Patch", 0, 290);
        Run("enter TrailerPlow Patch5");
        Assert.False(Shown("DialogComplete"));
        // A plowed patch gets the m_texture texture with the Mobile/VertexLit shader, while
        // unplowed Patch290 keeps the ground texture.
        Assert.Equal("m_texture", TextureOf("Patch5"));
        Assert.Equal("Mobile/VertexLit", Get<MeshRenderer>("Patch5").sharedMaterial.shader.name);
        Assert.Equal("textureground1", TextureOf("Patch290"));
        Run("enter TrailerPlow Patch290");
        Assert.True(Shown("DialogComplete"));
        Run("UIManager.PlowDisable");
        Assert.Contains("StopPlow", Get<Animator>("PlowControl").triggers);
    }

    [Fact]
    public void PlowClearsCutRiceAndCompletesLevelEight()
    {
        StartLevel(8);
        Assert.False(Shown("Field"));
        Assert.True(Shown("FieldRiceCut") && Shown("FieldExtra"));
        Run("UIManager.TapTobeContinue", "enter Tractor ConnectPlow");
        // Plowing hides each cut-rice piece: 129 distinct pieces and a repeat are not enough, and
        // RiceCut129, the 130th, completes the level.
        EnterEach("TrailerPlow", "RiceCut", 0, 129);
        Assert.False(Shown("RiceCut0"));
        Run("enter TrailerPlow RiceCut0");
        Assert.False(Shown("DialogComplete"));
        Run("enter TrailerPlow RiceCut129");
        Assert.True(Shown("DialogComplete"));
    }

    [Fact]
    public void SowingCountsOnlyWhileActiveAndCompletesLevelThree()
    {
        StartLevel(3);
        // Sowing before SowingActive leaves Patch0 unmarked, so the later pass over Patch0 still
        // counts.
        Run("UIManager.TapTobeContinue", "enter Tractor ConnectSowing", "enter TrailerSowing Patch0");
        Assert.False(Get<FieldMesh>("Patch0").keyActive);
        Run("UIManager.SowingActive");
        EnterEach("TrailerSowing", "Patch", 0, 290);
        Assert.False(Shown("DialogComplete"));
        Run("enter TrailerSowing Patch290");
        Assert.True(Shown("DialogComplete"));
        Run("UIManager.SowingClose");
        Assert.False(Get<TrailerSowing>("TrailerSowing").KeyActive);
    }

    [Fact]
    public void WateringCountsOnlyWhileEnabledAndCompletesLevelFive()
    {
        StartLevel(5);
        Assert.True(Shown("FieldRiceYoung"));
        Run("UIManager.TapTobeContinue", "enter Tractor ConnectWater", "enter TrailerWater Patch0");
        // Watering also counts nothing until WaterEnable, which shows the water flow.
        Assert.False(Get<FieldMesh>("Patch0").keyActive || Shown("WaterFlow"));
        Run("UIManager.WaterEnable");
        Assert.True(Shown("WaterFlow"));
        EnterEach("TrailerWater", "Patch", 0, 290);
        Assert.False(Shown("DialogComplete"));
        Run("enter TrailerWater Patch290");
        Assert.True(Shown("DialogComplete"));
        Run("UIManager.WaterDisable");
        Assert.False(Get<TrailerWater>("TrailerWater").KeyActive);
    }

    [Fact]
    public void HarvestDeliverAndSellTheWheatToCompleteLevelSeven()
    {
        StartLevel(7);
        Assert.True(Shown("HarvestRice") && Shown("FieldRice"));
        Assert.False(Shown("Field"));
        Run("UIManager.TapTobeContinue");
        EnterEach("Harvester", "Wheat", 0, 130);
        Assert.Equal("130", Label("WheatText"));
        Assert.True(Shown("TrashEffect"));
        // By 32 s at the harvester the tipper has opened with nothing moved; by 33 s all 130
        // grains are on the trailer and the harvester shows 0.
        Run("enter Tractor ConnectTrailer", "UIManager.TrailerActive", "enter Trailer Harvester", "wait 32");
        Assert.Contains("open", Get<Animator>("TrailerTipper").triggers);
        Assert.Equal(0, Get<Trailer>("Trailer").countRice);
        Run("wait 1");
        Assert.Equal(130, Get<Trailer>("Trailer").countRice);
        Assert.Equal("0", Label("WheatText"));
        Assert.True(Shown("RiceOnTrailer"));
        // Selling at the granary adds 130, one per grain, to the starting 100.
        Run("enter Trailer Granary");
        Assert.Equal(230, PlayerPrefs.GetInt("Money"));
        Assert.Equal("230", Label("MoneyText"));
        Assert.False(Shown("RiceOnTrailer"));
        Assert.True(Shown("DialogComplete"));
    }

    [Fact]
    public void ClosingThePipeEarlyDeliversPartOfTheLoad()
    {
        StartLevel(7);
        EnterEach("Harvester", "Wheat", 0, 10);
        // Leaving the harvester after 1 s closes its pipe with 4 of the 10 grains moved and 6
        // left.
        Run("enter Tractor ConnectTrailer", "enter Trailer Harvester", "wait 1", "exit Trailer Harvester");
        Assert.Equal(4, Get<Trailer>("Trailer").countRice);
        Assert.Equal("6", Label("WheatText"));
        Assert.Equal("close", Get<Animator>("Pipe2").triggers[^1]);
        Run("enter Harvester Wheat10");
        Assert.Equal("7", Label("WheatText"));
        // One more harvest makes 7. A second visit moves all of them for 4 + 7 = 11, which sells
        // for 111 − 100 = 11 and does not finish the level.
        Run("enter Trailer Harvester", "wait 2");
        Assert.Equal(11, Get<Trailer>("Trailer").countRice);
        Run("enter Trailer Granary");
        Assert.Equal(111, PlayerPrefs.GetInt("Money"));
        Assert.False(Shown("DialogComplete"));
    }

    [Fact]
    public void TrashEffectLastsPointSevenSecondsAWheat()
    {
        StartLevel(7);
        // Three wheats keep the effect for 3 × 0.7 = 2.1 s: it is shown at 1.9 s and gone by 2.2
        // s.
        EnterEach("Harvester", "Wheat", 0, 3);
        Run("wait 1.9");
        Assert.True(Shown("TrashEffect"));
        Run("wait 0.3");
        Assert.False(Shown("TrashEffect"));
    }

    [Fact]
    public void LevelTwoCarriesTheSeedsBetweenCheckpoints()
    {
        StartLevel(2);
        // Without a trailer the checkpoint does nothing. With the trailer hitched, it loads the
        // seeds, hides itself, shows the end point and moves the minimap check icon.
        Run("UIManager.TapTobeContinue", "enter Tractor CheckLevel3");
        Assert.True(Shown("CheckLevel3"));
        Assert.False(Shown("EndLevel3"));
        Run("enter Tractor ConnectTrailer", "enter Tractor CheckLevel3");
        Assert.True(Shown("SowOnTrailer") && Shown("EndLevel3"));
        Assert.False(Shown("CheckLevel3"));
        Near(new Vector3(-20, -80, 0), Obj("CheckIcon").transform.localPosition);
        // Unhitching before the end point still completes the delivery.
        Run("ConectTrailer.CloseConnectTrailer", "enter Tractor EndLevel3");
        Assert.False(Shown("SowOnTrailer") || Shown("EndLevel3"));
        Assert.True(Shown("DialogComplete"));
    }

    [Fact]
    public void LevelFourTakesThePigsToTheCage()
    {
        StartLevel(4);
        Assert.True(Shown("CheckPig"));
        Run("UIManager.TapTobeContinue", "enter Tractor ConnectTrailer", "enter Tractor CheckPig");
        Assert.True(Shown("PigOnTrailer") && Shown("EndLevel5"));
        Run("enter Tractor EndLevel5");
        Assert.True(Shown("PigInCage") && Shown("DialogComplete"));
        Assert.False(Shown("PigOnTrailer"));
    }

    [Fact]
    public void LevelSixSellsThePigsFor150()
    {
        StartLevel(6);
        Assert.True(Shown("PigInCage") && Shown("CheckLevel7"));
        Run("UIManager.TapTobeContinue", "enter Tractor ConnectTrailer", "enter Tractor CheckLevel7");
        Assert.False(Shown("PigInCage"));
        Assert.True(Shown("PigOnTrailer") && Shown("EndLevel7"));
        Run("enter Tractor EndLevel7");
        // Selling the pigs takes the money from 100 to 250.
        Assert.Equal("250", Label("MoneyText"));
        Assert.True(Shown("DialogComplete"));
    }

    [Fact]
    public void LevelNineSellsTheWheatEndsTheGameAndReturnsToTheMenu()
    {
        StartLevel(9);
        Run("UIManager.TapTobeContinue", "enter Tractor ConnectTrailer", "enter Tractor CheckLevel10");
        Assert.True(Shown("WheatOnTrailer") && Shown("EndLevel10"));
        Run("enter Tractor EndLevel10");
        // The last level pays 100 and sets the final text, and confirming it returns to the menu
        // with the level reset to 0.
        Assert.Equal(200, PlayerPrefs.GetInt("Money"));
        Assert.StartsWith("After completing all missions", Label("FinalText"));
        Assert.True(Shown("DialogComplete"));
        Run("UIManager.TagDialogComplete");
        Assert.Equal(0, Engine.SceneIndex);
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
    }
}
