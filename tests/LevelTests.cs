/*
 * Scene tests that load a level the way the menu would, through Play.Level, and play it through
 * Play.Do commands: taps, holds, drags, keys, trigger and collision events, and runs of time. They
 * check the intro hand-over, the controls reaching the wheel colliders, the gear lever and
 * cameras, and the pickup-then-drop flow with its saved progress. They also cover damage, the
 * countdown, pause, help notes and night lights. Play.Do also fails a test whenever the host log
 * holds an exception.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    static GameObject Get(string name) { return Play.Get(name); }

    [Fact]
    public void LevelPlacesItsMarksAndVehicleThenHandsOverAfterTheIntro()
    {
        // Level(2, 1) runs only one second, so the intro is still on and the controls are hidden.
        // 1.1 s more ends it, shows the controls, sets camera view 1 and leaves 01:58 on the
        // countdown.
        Play.Level(2, 1);
        Assert.Equal(new Vector3(200, 0, 60), Get("charecter1Out").transform.position);
        Assert.Equal(new Vector3(200, 0, 50), Get("pickup").transform.position);
        Assert.Equal(new Vector3(200, 0, 300), Get("drop").transform.position);
        Assert.Equal(new Vector3(200, 1, 0), Get("truck").transform.position);
        Assert.False(Get("NewPlayareabtns").activeSelf);
        Play.Do("run 1.1");
        Assert.True(Get("NewPlayareabtns").activeSelf);
        Assert.Equal(1, JControlledCar.camview);
        Assert.Contains("text=\"01:58\"", Play.Show("_timer"));
    }

    [Fact]
    public void ATapSkipsTheIntroOnce()
    {
        Play.Level(2, 0.5f);
        // Half a second in, a tap on skip ends the intro at once and hides the skip button.
        Play.Do("tap skip");
        Assert.True(Get("NewPlayareabtns").activeSelf);
        Assert.False(Get("skip").activeSelf);
    }

    [Fact]
    public void DriveAndBrakeButtonsArrowKeysAndTheSteeringWheelReachTheWheels()
    {
        Play.Level(2);
        Play.Do("tap skip");
        // Two frames on the drive button in gear 0 put -1125 on the rear wheels only. The brake
        // button then clears motor torque and puts 100 brake torque on the front wheels.
        Play.Hold("drive", 2);
        Assert.Equal(0, Play.Car.CurrentGear);
        Assert.Equal(-1125, Play.Wheel("wheelRL").motorTorque);
        Assert.Equal(0, Play.Wheel("wheelFL").motorTorque);
        Assert.Contains("Speed 3 -12.5", Play.Show("speedTxt"));
        Play.Hold("brake", 1);
        Assert.Equal(0, Play.Wheel("wheelRL").motorTorque);
        Assert.Equal(100, Play.Wheel("wheelFL").brakeTorque);
        Play.Do("release");
        // The up arrow key gives the same torque as the drive button.
        Host.Key("up", true);
        Host.Frame();
        Assert.Equal(-1125, Play.Wheel("wheelRR").motorTorque);
        Host.Key("up", false);
        // A drag on the steering wheel turns only the front wheels, to about -18 degrees.
        // Releasing it centres them again.
        Play.Do("drag 138.4 216 80 -80");
        Assert.Equal(-18, Play.Wheel("wheelFL").steerAngle, 1);
        Assert.Equal(0, Play.Wheel("wheelRL").steerAngle);
        Play.Do("release");
        Assert.Equal(0, Play.Wheel("wheelFL").steerAngle, 1);
    }

    [Fact]
    public void ReverseLeverDrivesBackWithTheRearCameraAndTheBoxShiftsByRpm()
    {
        Play.Level(2);
        // With the lever dragged to R, driving turns on the rear camera and its border and gives
        // gear 1 with +720 on the rear wheels. The box then shifts up at rpm 1000 and down at rpm
        // 400.
        Play.Do("tap skip", "drag gear 0 -60", "release");
        Assert.Contains("texture=gearR", Play.Show("gear"));
        Play.Hold("drive", 2);
        Assert.True(Get("Rearcamera").activeSelf && Get("cameraborder").activeSelf);
        Assert.Equal(1, Play.Car.CurrentGear);
        Assert.Equal(720, Play.Wheel("wheelRL").motorTorque);
        Play.Do("rpm 1000");
        Play.Hold("drive", 1);
        Assert.Equal(2, Play.Car.CurrentGear);
        Play.Do("rpm 400");
        Play.Hold("drive", 1);
        Assert.Equal(1, Play.Car.CurrentGear);
        // Dragging back to D2 drives forward and hides the rear camera. A tap on the lever shows
        // P.
        Play.Do("drag gear 60 0", "release");
        Assert.Contains("texture=gearD2", Play.Show("gear"));
        Play.Hold("drive", 2);
        Assert.Contains("Speed 2 -9.5", Play.Show("speedTxt"));
        Assert.False(Get("Rearcamera").activeSelf);
        Play.Do("tap gear");
        Assert.Contains("texture=gearP", Play.Show("gear"));
    }

    [Fact]
    public void KeysShiftByHandToggleTheBoxAndTheDrivenWheels()
    {
        Play.Level(2);
        JDisplayGearMode needle = new GameObject("needle").AddComponent<JDisplayGearMode>();
        needle.car = Play.Car;
        // The g key switches to manual, which tilts the needle to 35 degrees. Two page-ups reach
        // gear 3, and four page-downs stop at 0.
        Play.Do("key g", "run 1");
        Assert.True(Play.Same(Quaternion.Euler(35, 0, 0), needle.transform.localRotation));
        Play.Do("key page up", "key page up");
        Assert.False(Play.Car.automatic);
        Assert.Equal(3, Play.Car.CurrentGear);
        Play.Do("key page down", "key page down", "key page down", "key page down");
        Assert.Equal(0, Play.Car.CurrentGear);
        // The t key sets front drive. A second g restores automatic and sets the needle back to
        // rest.
        Play.Do("key t");
        Assert.Equal(JWheelType.Front, Play.Car.wheelDrive);
        Play.Do("key g", "run 1");
        Assert.True(Play.Car.automatic);
        Assert.True(Play.Same(Quaternion.identity, needle.transform.localRotation));
    }

    [Fact]
    public void CameraButtonSwitchesToTheDriverViewAndBack()
    {
        Play.Level(2);
        // The camera button sits at screen point (1170, 670). One tap gives view 2 with the camera
        // at Driverposition, and a second tap gives view 1 with the camera unparented.
        Play.Do("tap skip", "tap 1170 670", "run 0.1");
        Assert.Equal(2, JControlledCar.camview);
        Assert.True(Get("driver").activeSelf);
        Assert.Equal(Get("Driverposition").transform.position, Get("Main Camera").transform.position);
        Play.Do("tap 1170 670", "run 0.1");
        Assert.Equal(1, JControlledCar.camview);
        Assert.False(Get("driver").activeSelf);
        Assert.Null(Get("Main Camera").transform.parent);
    }

    [Fact]
    public void PickupHoldsTheVehicleForFourSecondsOnlyOnce()
    {
        Play.Level(2);
        // The front sensor in the pickup zone holds the vehicle with drag 1000, narrows the camera
        // to fov 15 and hides the controls. After the back sensor and 3 s more (4.4 s in all),
        // charecter1Out is hidden, the siren plays, and drag 0.5, fov 50 and the controls return.
        Play.Do("trigger frontsensor checkfront1", "run 1.4");
        Assert.Contains("fov=15", Play.Show("Main Camera"));
        Assert.Contains("drag=1000", Play.Show("amb1(Clone)"));
        Assert.Contains("alpha=1.00", Play.Show("pickuppopup"));
        Assert.False(Get("NewPlayareabtns").activeSelf);
        Play.Do("leave frontsensor checkfront1", "trigger backsensor checkback1", "run 3");
        Assert.False(Get("charecter1Out").activeSelf);
        Assert.Contains("playing=True", Play.Show("ambsiren"));
        Assert.Contains("fov=50", Play.Show("Main Camera"));
        Assert.Contains("drag=0.5", Play.Show("amb1(Clone)"));
        Assert.True(Get("NewPlayareabtns").activeSelf);
    }

    [Fact]
    public void DropAfterPickupCompletesTheLevelAndSavesProgress()
    {
        // Each index is one case: level, unlocked before, unlocked after. Progress keeps the
        // larger of the level and the stored value, so level 2 with 5 unlocked stays 5. Level 10
        // ends in the win scene rather than the level-complete one.
        int[] level = { 4, 10, 2 }, before = { 1, 9, 5 }, after = { 4, 10, 5 };
        string[] scene = { "LevelcompleteFinal", "GameWinFinal", "LevelcompleteFinal" };
        for (int i = 0; i < 3; i++)
        {
            Play.Level(level[i]);
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, before[i]);
            // The drop zone reached before the pickup does nothing for 4 s. After the pickup, the
            // drop hides the arrow and the next scene loads within 3.1 s.
            Play.Do("trigger frontsensor checkfrontfinal", "run 4");
            Assert.Equal("level", Application.loadedLevelName);
            Play.Do("leave frontsensor checkfrontfinal", "trigger frontsensor checkfront1", "run 4.1");
            Play.Do("leave frontsensor checkfront1", "trigger frontsensor checkfrontfinal");
            Assert.False(Get("Arrow").activeSelf);
            Play.Do("run 3.1");
            Assert.Equal(scene[i], Application.loadedLevelName);
            Assert.Equal(after[i], PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        }
    }

    [Fact]
    public void HitsDamageInStepsOfAThirdAndAnObstacleFailsAtOnce()
    {
        Play.Level(2);
        // Each hit or side hit steps the damage bar up, and the third hit fails the level.
        // BackFire shows until the contact ends. A single obstacle fails the level at once.
        Play.Do("collide truck hitobj");
        Assert.Contains("texture=d2", Play.Show("damagebar"));
        Assert.True(Get("BackFire").activeSelf);
        Play.Do("part truck hitobj");
        Assert.False(Get("BackFire").activeSelf);
        Play.Do("collide truck sideobj");
        Assert.Contains("texture=d3", Play.Show("damagebar"));
        Play.Do("collide truck hitobj");
        Assert.Equal("LevelFailFinal", Application.loadedLevelName);
        Play.Level(2);
        Play.Do("collide truck obstacle");
        Assert.Equal("LevelFailFinal", Application.loadedLevelName);
    }

    [Fact]
    public void CountdownFailsTheLevelAtZeroAndWaitsForTheFirstTapOnLevelOne()
    {
        Play.Level(2);
        // After the 2.1 s intro, 117 s more leave 00:01, and one more second fails the level. On
        // level 1 the clock stays at 02:00 until the first tap.
        Play.Do("run 117");
        Assert.Contains("text=\"00:01\"", Play.Show("_timer"));
        Play.Do("run 1");
        Assert.Equal("LevelFailFinal", Application.loadedLevelName);
        Play.Level(1);
        Play.Do("run 5");
        Assert.Contains("text=\"02:00\"", Play.Show("_timer"));
        Play.Do("tap skip", "run 1");
        Assert.Contains("text=\"01:59\"", Play.Show("_timer"));
    }

    [Fact]
    public void PauseHoldsTheGameAndItsButtonsCloseMuteGoHomeAndRetry()
    {
        Play.Level(2);
        // While paused, the clock stands still and the volume is 0. After mute and close, play
        // resumes but the volume stays 0. From the pause screen, home loads the menu with volume
        // and time scale at 1, and retry reloads the level with cash reset to 0.
        Play.Do("tap skip", "tap pause");
        string time = Play.Show("_timer");
        Play.Do("run 2");
        Assert.Equal(time, Play.Show("_timer"));
        Assert.Equal(0, AudioListener.volume);
        Play.Do("tap mute", "tap close", "run 1");
        Assert.False(Get("pausescreen").activeSelf);
        Assert.NotEqual(time, Play.Show("_timer"));
        Assert.True(mute.mute1);
        Assert.Equal(0, AudioListener.volume);
        Play.Do("tap pause", "tap mute", "tap home");
        Assert.Equal("MENU PAGES", Application.loadedLevelName);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, Time.timeScale);
        Play.Level(2);
        globalVar.totalCash = 5;
        Play.Do("tap skip", "tap pause", "tap retry", "run 0.1");
        Assert.Equal(Loading.levelName, Application.loadedLevelName);
        Assert.False(Get("NewPlayareabtns").activeSelf);
        Assert.Equal(0, globalVar.totalCash);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TriggerZonesShowHelpNotesForThreeSecondsAndGoOnce()
    {
        Play.Level(1);
        // A help zone shows its note for under 3.1 s. bus3trig and bus4trig deactivate when
        // entered. On level 2 the zones show helpNote2 instead.
        Play.Do("trigger truck bus1trig");
        Assert.True(globalVar.helpNote.enabled);
        Play.Do("run 3.1");
        Assert.False(globalVar.helpNote.enabled);
        Play.Do("trigger truck bus3trig", "trigger truck bus4trig");
        Assert.False(Get("bus3trig").activeSelf || Get("bus4trig").activeSelf);
        Play.Level(2);
        Play.Do("trigger truck bus1trig", "trigger truck bus2trig");
        Assert.False(globalVar.helpNote.enabled);
        Assert.True(globalVar.helpNote2.enabled);
    }

    [Fact]
    public void BusLightsAreOnOnlyOnNightLevels()
    {
        // Level 3 turns the bus lights on, while level 2 leaves them off.
        Play.Level(3, 0.1f);
        Assert.True(Get("buslights").activeSelf);
        Play.Level(2, 0.1f);
        Assert.False(Get("buslights").activeSelf);
    }

    [Fact]
    public void ElapsedTimeShowsSinceTheIntroEnded()
    {
        Play.Level(2);
        // After the 2.1 s intro and 5 s more, the label and timeseconds both read 5, so they count
        // from about the end of the intro.
        Play.Do("run 5");
        Assert.Contains("label=\"00:05\"", Play.Show("Main Camera"));
        Assert.Equal(5, JControlledCar.timeseconds);
    }
}
