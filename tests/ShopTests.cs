/*
 * Drives the game through named UI actions passed to Run, then checks saved PlayerPrefs values,
 * on-screen labels, body textures and component states. Every test starts from the constructor's
 * state: a balance of 10000 and level 0 started. The tests cover sound steps and their limits,
 * buying and choosing a tractor or harvester, and a purchase refused for lack of money.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>A saved game with 10000 to spend.</summary>
    public ShopTests()
    {
        // The balance is written before StartLevel so the level starts with it. The purchase tests
        // below count down from 10000.
        PlayerPrefs.SetInt("Money", 10000);
        StartLevel(0);
    }

    [Fact]
    public void SoundStepsAreSavedAppliedAndBounded()
    {
        // One minus step takes SFX from 1 to 0.75, so each step is 0.25. The new value is saved,
        // shown on the gauge and set on every SFX source.
        Run("UIManager.ButtonOption", "UIManager.ButtonSetting", "SettingGame.ButtonMinusSoundSFX");
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("SoundSFX"));
        Assert.Equal(0.75f, Get<Image>("SFXGauge").fillAmount);
        Assert.Equal(0.75f, Get<AudioSource>("TractorEngine").volume);
        Assert.Equal(0.75f, Get<AudioSource>("ButtonClick").volume);
        // Two plus steps from 0.75 would reach 1.25, but the saved value stops at 1.
        Run("SettingGame.ButtonPlusSoundSFX", "SettingGame.ButtonPlusSoundSFX");
        Assert.Equal(1f, PlayerPrefs.GetFloat("SoundSFX"));
        // Five 0.25 steps would go below zero from any level up to 1, so the asserts below check
        // that music stops at 0.
        for (int i = 0; i < 5; i++) Run("SettingGame.ButtonMinusSoundMusic");
        Assert.Equal(0f, PlayerPrefs.GetFloat("SoundMusic"));
        Assert.Equal(0f, Get<Image>("MusicGauge").fillAmount);
        Assert.Equal(0f, Get<AudioSource>("SoundTrack").volume);
        Run("SettingGame.ButtonMPlusSoundMusic");
        Assert.Equal(0.25f, Get<AudioSource>("SoundTrack").volume);
    }

    [Fact]
    public void BuyingTractorTwoTakesMoneyRepaintsAndIsReplayed()
    {
        // Opening the shop makes the tractor kinematic; Shop_Back below releases it.
        Run("UIManager.BtnShop");
        Assert.True(Shown("ShopPanel"));
        Assert.True(Get<Rigidbody>("Tractor").isKinematic);
        // Choosing an unbought tractor keeps texture 1 on the body and only enables its buy
        // button.
        Run("UIManager.ChooseTractor2");
        Assert.Equal("m_TextureTractor1", TextureOf("BodyPart1"));
        Assert.True(Get<Button>("m_buttonBuyTractor2").interactable);
        // Tractor 2 costs 500: 10000 - 500 = 9500, saved and shown. Its flag becomes 1, both body
        // parts are repainted and the lock is hidden.
        Run("UIManager.BuyTractor2");
        Assert.Equal(9500, PlayerPrefs.GetInt("Money"));
        Assert.Equal("9500", Label("MoneyText"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tractor2"));
        Assert.Equal("m_TextureTractor2", TextureOf("BodyPart1"));
        Assert.Equal("m_TextureTractor2", TextureOf("BodyPart2"));
        Assert.False(Shown("lockTractor2"));
        Run("UIManager.Shop_ButtonNext");
        Assert.True(Shown("HarvesterList"));
        Assert.False(Shown("TractorList"));
        Run("UIManager.Shop_ButtonPriviuos", "UIManager.Shop_Back");
        Assert.True(Shown("TractorList"));
        Assert.False(Shown("ShopPanel"));
        Assert.False(Get<Rigidbody>("Tractor").isKinematic);
        // After the R key and a fresh start, the balance, paint and choice marker come back from
        // saved values.
        Run("key R");
        StartLevel(0);
        Assert.Equal("9500", Label("MoneyText"));
        Assert.Equal("m_TextureTractor2", TextureOf("BodyPart1"));
        Assert.True(Shown("imageChoose2"));
    }

    [Fact]
    public void TheHarvesterIsOnlySwappedOnceBoughtForAThousand()
    {
        Run("UIManager.BtnShop", "UIManager.ChoooseHarveter2");
        Assert.True(Shown("Harvester1"));
        Assert.False(Shown("Harvester2"));
        Assert.True(Get<TractorController>("Harvester").enabled);
        // The harvester costs 1000: 10000 - 1000 = 9000.
        Run("UIManager.BuyHarvester");
        Assert.Equal(9000, PlayerPrefs.GetInt("Money"));
        Assert.True(Shown("Harvester2"));
        // At half throttle only the active vehicle's wheel gets 50 torque; ChangeTruck moves that
        // drive to harvester 2.
        Run("UIManager.Shop_Back", "Throttle/SliderCarControl.CheckKeyHold", "slider Throttle 0.5", "wait 0.1");
        Assert.Equal(50f, Get<WheelCollider>("TractorWheelRL").motorTorque);
        Assert.Equal(0f, Get<WheelCollider>("Harvester2WheelRL").motorTorque);
        Run("UIManager.ChangeTruck", "slider Throttle 0.5", "wait 0.1");
        Assert.Equal(50f, Get<WheelCollider>("Harvester2WheelRL").motorTorque);
        Assert.Equal(0f, Get<WheelCollider>("Harvester1WheelRL").motorTorque);
        Run("UIManager.ChoooseHarveter2");
        // Index 0 drives harvester 1 and index 1 drives harvester 2; only the chosen one is
        // enabled.
        Assert.False(Obj("Harvester").GetComponents<TractorController>()[0].enabled);
        Assert.True(Obj("Harvester").GetComponents<TractorController>()[1].enabled);
        Run("UIManager.ChooseHarveter1");
        Assert.True(Shown("Harvester1"));
        Assert.True(Obj("Harvester").GetComponents<TractorController>()[0].enabled);
        Assert.Equal("ChooseHarveter1", PlayerPrefs.GetString("ChooseHarveterId"));
    }

    [Fact]
    public void TractorThreeCostsAThousandAndNeedsTheMoney()
    {
        // At 900, below the 1000 price, the buy button is disabled and BuyTractor3 changes
        // nothing. At 1500, the same purchase leaves 500.
        Run("UIManager.SetMoney 900", "UIManager.ChooseTractor3");
        Assert.False(Get<Button>("m_buttonBuyTractor3").interactable);
        Run("UIManager.BuyTractor3");
        Assert.Equal(900, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("Tractor3"));
        Run("UIManager.SetMoney 1500", "UIManager.BuyTractor3");
        Assert.Equal(500, PlayerPrefs.GetInt("Money"));
        Assert.Equal("m_TextureTractor3", TextureOf("BodyPart2"));
    }
}
