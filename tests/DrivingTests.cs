/*
 * Drives the tractor, car and harvester of the first level with slider, axis, tilt, touch and key
 * commands, and checks wheel torques, steer angles, camera placement, minimap icons and the day
 * cycle. GameTest's constructor clears PlayerPrefs before this class's constructor loads level 0,
 * so every test begins in the game scene with default values. Tests that need a stored choice
 * press R to return to the menu, write PlayerPrefs, then call StartLevel again so the reloaded
 * scene reads them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : GameTest
{
    public DrivingTests() => StartLevel(0);

    static WheelCollider Wheel(string name) => Get<WheelCollider>(name);

    [Fact]
    public void SlidersDriveTheTractor()
    {
        // CheckKeyHold marks the slider as held, so the value set stays put instead of drifting
        // back as in the released-throttle test; half throttle is expected to give 50 torque front
        // and rear with no brake.
        Run("Throttle/SliderCarControl.CheckKeyHold", "slider Throttle 0.5", "wait 0.1");
        Assert.Equal(50f, Wheel("TractorWheelFL").motorTorque);
        Assert.Equal(50f, Wheel("TractorWheelRR").motorTorque);
        Assert.Equal(0f, Wheel("TractorWheelFL").brakeTorque);
        Assert.Equal("10", Label("ThrottleNumber"));
        Assert.Equal(0.5f, Get<Image>("ThrottleGauge").fillAmount);
        Assert.Equal(1.75f, Get<AudioSource>("TractorEngine").pitch);
        Run("Steering/SliderStear.CheckKeyHold", "slider Steering 0.5", "wait 0.1");
        Assert.Equal(20f, Wheel("TractorWheelFR").steerAngle);
        // The wheel mesh yaw must match the collider's 20 degree steer angle to three decimals, so
        // the visible wheel follows the steering.
        Assert.Equal(20f, Obj("TractorWheelMeshFR").transform.eulerAngles.y, 3);
        // UnHold releases both sliders: within the second waited the throttle falls to 0, the
        // stopped tractor brakes with 700 torque and the steering recentres.
        Run("Throttle/SliderCarControl.UnHold", "Steering/SliderStear.UnHold", "wait 1");
        Assert.Equal(0f, Get<Slider>("Throttle").value);
        Assert.Equal(700f, Wheel("TractorWheelFL").brakeTorque);
        Assert.Equal(0f, Wheel("TractorWheelFR").steerAngle);
        Run("Throttle/SliderCarControl.CheckKeyHold", "slider Throttle 1", "wait 0.1");
        Assert.Equal(100f, Wheel("TractorWheelRL").motorTorque);
        Get<Rigidbody>("Tractor").velocity = new Vector3(0, 0, 10);
        Run("slider Throttle 0", "wait 0.1");
        Assert.Equal(0f, Wheel("TractorWheelRL").motorTorque);
    }

    [Fact]
    public void ReleasedThrottleDecaysSnapsToFullAndReverseClimbsBack()
    {
        // With no CheckKeyHold the throttle drifts back toward 0, from 0.5 to about 0.3 in 0.2 s,
        // roughly one unit per second.
        Run("slider Throttle 0.5", "wait 0.2");
        Assert.InRange(Get<Slider>("Throttle").value, 0.25f, 0.35f);
        Run("slider Throttle 0.95");
        Assert.Equal(1f, Get<Slider>("Throttle").value);
        Run("slider Throttle -0.5", "wait 0.2");
        Assert.InRange(Get<Slider>("Throttle").value, -0.35f, -0.25f);
        Assert.Equal(0f, Wheel("TractorWheelFL").brakeTorque);
        // At that rate -0.3 would pass zero within the next 0.3 s, yet the value is expected to be
        // exactly 0, with no overshoot into forward throttle; the 0.95 above snaps straight to 1
        // instead.
        Run("wait 0.5");
        Assert.Equal(0f, Get<Slider>("Throttle").value);
    }

    [Fact]
    public void TiltSteersInsteadOfTheSliderAndRollsTheCamera()
    {
        Run("UIManager.ButtonOption", "UIManager.ButtonSetting", "SettingGame.ClickGiroscope");
        Assert.False(Shown("Steering"));
        Assert.Equal(1, PlayerPrefs.GetInt("UseGiroscope"));
        Run("tilt 0.3", "wait 0.1");
        // Tilt 0.3 gives 12 degrees and slider 0.5 gave 20, both 40 degrees per unit of input.
        Assert.Equal(12f, Wheel("TractorWheelFL").steerAngle, 3);
        float roll = Obj("MainCamera").transform.localEulerAngles.z;
        // localEulerAngles wraps negative angles into 0 to 360, so 352.5 to 358 is a roll of -7.5
        // to -2 degrees.
        Assert.InRange(roll, 352.5f, 358f);
        // The first ClickHorizontilt holds the roll where it is: with the tilt back at 0, the roll
        // after one second is unchanged. The second click levels the camera to within 0.1 degree
        // on either side of 0 and 360.
        Run("SettingGame.ClickHorizontilt", "tilt 0", "wait 1");
        Assert.Equal(roll, Obj("MainCamera").transform.localEulerAngles.z, 3);
        Run("SettingGame.ClickHorizontilt", "wait 2");
        float level = Obj("MainCamera").transform.localEulerAngles.z;
        Assert.True(level < 0.1f || level > 359.9f);
        Run("SettingGame.ClickGiroscope");
        Assert.True(Shown("Steering"));
        Assert.Equal(0, PlayerPrefs.GetInt("UseGiroscope"));
    }

    [Fact]
    public void SavedTiltChoiceIsAppliedOnLoad()
    {
        Run("key R");
        PlayerPrefs.SetInt("UseGiroscope", 1);
        StartLevel(0);
        Assert.False(Shown("Steering"));
        Assert.True(Get<SliderCarControl>("Throttle").KeyGiroscope);
    }

    [Fact]
    public void KeyboardAxesDriveTheCar()
    {
        // Keyboard axes steer and drive the car, not the tractor: 0.5 horizontal gives the same 20
        // degrees as the steering slider, and full vertical gives 100 torque.
        Run("axis Horizontal 0.5", "axis Vertical 1", "wait 0.1");
        Assert.Equal(20f, Wheel("CarWheelFL").steerAngle);
        Assert.Equal(100f, Wheel("CarWheelFL").motorTorque);
        Assert.Equal(100f, Wheel("CarWheelRR").motorTorque);
        Assert.Equal(0f, Wheel("CarWheelFL").brakeTorque);
        Assert.Equal(0f, Wheel("TractorWheelFL").motorTorque);
        Run("axis Horizontal 0", "axis Vertical 0", "wait 0.1");
        Assert.Equal(0f, Wheel("CarWheelFL").steerAngle);
        Assert.Equal(700f, Wheel("CarWheelFL").brakeTorque);
    }

    [Fact]
    public void CameraFollowsBehindAndADragTurnsTheTractor()
    {
        Transform rig = Obj("CameraRig").transform, tractor = Obj("Tractor").transform;
        Near(tractor.position + new Vector3(0, 5, -10), rig.position);
        // The 100 pixel horizontal drag turns the tractor 20 degrees, the ratio the minimap and
        // plow tests also rely on; the three seconds let the rig catch up to the same yaw.
        Run("touch 100 100", "drag 200 100", "lift", "wait 3");
        Assert.Equal(20f, tractor.eulerAngles.y, 3);
        Assert.Equal(20f, rig.eulerAngles.y, 1);
        // The expected rig spot is 10 units back along the tractor's turned forward, with the
        // height compared as an absolute 5 rather than relative to the tractor.
        Vector3 behind = tractor.position - Quaternion.Euler(0, 20, 0) * Vector3.forward * 10;
        Assert.True((new Vector3(behind.x, 5, behind.z) - rig.position).magnitude < 0.01f);
    }

    [Fact]
    public void KeysCycleCameraTargetsQuitAndLoadTheMenu()
    {
        Transform camera = Obj("CarCamera").transform;
        Run("wait 3");
        Assert.True((camera.position - Obj("CarCameraTarget1").transform.position).magnitude < 0.1f);
        // Each Space press moves the car camera to the other of the two targets, wrapping back to
        // the first; three seconds let it arrive within 0.1.
        Run("key Space", "wait 3");
        Assert.True((camera.position - Obj("CarCameraTarget2").transform.position).magnitude < 0.1f);
        Run("key Space", "wait 3");
        Assert.True((camera.position - Obj("CarCameraTarget1").transform.position).magnitude < 0.1f);
        Run("key Escape");
        Assert.True(Engine.QuitRequested);
        Run("key R");
        Assert.Equal(0, Engine.SceneIndex);
    }

    [Fact]
    public void ChangeTruckMovesCameraAndSlidersToTheHarvesterAndBack()
    {
        // ChangeTruck hands the camera and throttle to the harvester, whose wheels get the 50
        // torque while the tractor's get none. The second ChangeTruck hands them back without
        // another CheckKeyHold.
        Run("UIManager.ChangeTruck", "Throttle/SliderCarControl.CheckKeyHold", "slider Throttle 0.5", "wait 0.1");
        Assert.Same(Obj("Harvester").transform, Get<CameraFollow>("CameraRig").target);
        Assert.Equal(50f, Wheel("Harvester1WheelRL").motorTorque);
        Assert.Equal(0f, Wheel("TractorWheelRL").motorTorque);
        Assert.True(Shown("HarvesterControls"));
        Assert.False(Shown("TractorControls"));
        Run("UIManager.ActionHarvest");
        Assert.Equal(0.2f, Get<Rigidbody>("Harvester").drag);
        Run("UIManager.StopHarvest");
        Assert.Equal(0.1f, Get<Rigidbody>("Harvester").drag);
        Run("UIManager.ChangeTruck", "slider Throttle 0.5", "wait 0.1");
        Assert.Same(Obj("Tractor").transform, Get<CameraFollow>("CameraRig").target);
        Assert.Equal(50f, Wheel("TractorWheelRL").motorTorque);
        Assert.Equal(0f, Wheel("Harvester1WheelRL").motorTorque);
        Assert.True(Shown("TractorControls"));
    }

    [Fact]
    public void SavedSecondHarvesterIsReplayedAndDriven()
    {
        // R returns to the menu; the stored harvester choice then makes the reload show Harvester2
        // in place of Harvester1.
        Run("key R");
        PlayerPrefs.SetInt("Harvester", 1);
        PlayerPrefs.SetString("ChooseHarveterId", "ChoooseHarveter2");
        StartLevel(0);
        Assert.False(Shown("Harvester1"));
        Assert.True(Shown("Harvester2"));
        Run("UIManager.ChangeTruck", "Throttle/SliderCarControl.CheckKeyHold", "slider Throttle 0.5", "wait 0.1");
        Assert.Equal(50f, Wheel("Harvester2WheelRL").motorTorque);
        Assert.Equal(0f, Wheel("Harvester1WheelRL").motorTorque);
        Run("UIManager.ChangeTruck", "wait 0.1");
        Assert.Equal(0f, Wheel("Harvester2WheelRL").motorTorque);
    }

    [Fact]
    public void MinimapPlacesAndTurnsIconsAndTheMapPanelOpensAndCloses()
    {
        Near(new Vector3(-80, -60, 0), Obj("TractorIcon").transform.localPosition);
        Near(new Vector3(-68, -56, 0), Obj("HarvesterIcon").transform.localPosition);
        Near(new Vector3(-72, -64, 0), Obj("PlowIcon").transform.localPosition);
        // A 100 pixel drag turns the tractor 20 degrees, and its icon rolls to 340, that is -20,
        // on the map.
        Run("touch 0 0", "drag 100 0", "lift");
        Assert.Equal(340f, Obj("TractorIcon").transform.localEulerAngles.z, 2);
        Run("enter Tractor ConnectPlow");
        Assert.False(Shown("PlowIcon"));
        Run("UIManager.Maps_CloseMap");
        Assert.Equal("Close", Get<Animator>("m_Maps").triggers.Last());
        Assert.True(Shown("buttonOpenMap"));
        Assert.False(Shown("buttonCloseMap"));
        Run("UIManager.Mas_OpenMap");
        Assert.Equal("Open", Get<Animator>("m_Maps").triggers.Last());
        Assert.True(Shown("buttonCloseMap"));
    }

    [Fact]
    public void DayFallsFromItsStartAndTheLightsComeOnAtNight()
    {
        RealTimeManager day = Get<RealTimeManager>("DayNight");
        Assert.InRange(day.RealTimeValue, 0.55f, 0.6f);
        Assert.Equal(day.RealTimeValue, Get<Light>("Sun").intensity);
        Assert.False(Shown("TractorLights"));
        Run("wait 30");
        Assert.True(day.RealTimeValue < 0.4f);
        Assert.True(Shown("TractorLights") && Shown("HarvesterLights"));
        // After 44 s in total the value is expected between 0.2 and 0.21, and after 90 s above 0.4
        // with the lights off, so the cycle falls and then climbs back.
        Run("wait 14");
        Assert.InRange(day.RealTimeValue, 0.2f, 0.21f);
        Run("wait 46");
        Assert.True(day.RealTimeValue > 0.4f);
        Assert.False(Shown("TractorLights") || Shown("HarvesterLights"));
    }
}
