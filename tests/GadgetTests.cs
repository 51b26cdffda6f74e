/*
 * Drives the game's gadget, mission and helper scripts through the player loop. Each test builds
 * objects in code, steps frames, feeds keys, mouse clicks and GUI clicks, then checks positions,
 * active flags, drawn GUI lines and log lines. A script added with AddComponent gets Awake and
 * Start only on the next Step, so values those messages set are asserted after a Step. Run
 * advances scaled time in 0.02-second frames, and the timing checks count on that frame size.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class GadgetTests : Scene
{
    [Fact]
    public void TheKeyPadTakesTheCodeAndMovesWhileEnterIsHeld()
    {
        KeyPad pad = Make("Key Pad").AddComponent<KeyPad>();
        pad.icon = new Texture2D("keypad");
        // The x and the backspace must leave no trace, since the expected password is the four
        // digits plus the 5.
        Input.inputString = "1234x\b5";
        PlayerLoop.Step();
        Assert.Equal("12345", pad.playerPassword);
        Assert.Contains("Box (10, 10, 300, 300) keypad", GUI.Drawn);
        // The password field is masked with one star per character typed.
        Assert.Contains("PasswordField (512, 384, 200, 35) *****", GUI.Drawn);
        Input.HoldKey(KeyCode.KeypadEnter, true);
        // With Enter held for one second, the pad ends about 2 units left on x; precision 1
        // compares to one decimal.
        PlayerLoop.Run(1);
        Assert.Equal(-2, pad.transform.position.x, 1);
        Input.inputString = "6";
        // Another second with Enter still held and a digit typed leaves x at -2, so the move stops
        // there.
        PlayerLoop.Run(1);
        Assert.Equal(-2, pad.transform.position.x, 1);
    }

    [Fact]
    public void TheFinalKeyPadGivesTheForestInteractionBackAfterTwoSeconds()
    {
        GameObject eye = Eye();
        Interaction forest = eye.AddComponent<Interaction>();
        forest.canUse = false;
        KeyPad_ScriptFinal pad = Make("Key Pad").AddComponent<KeyPad_ScriptFinal>();
        pad.mainCamera = eye;
        forest.keyPad = pad.gameObject;
        // This first Step runs Awake and Start, after which the forest script holds the pad's
        // script.
        PlayerLoop.Step();
        Assert.Same(pad, forest.keyPadScript);
        pad.gameObject.SendMessage("Wait");
        // After Wait, canUse is still false at 1.9 s and turns true by 2.1 s.
        PlayerLoop.Run(1.9f);
        Assert.False(forest.canUse);
        PlayerLoop.Run(0.2f);
        Assert.True(forest.canUse);
    }

    [Fact]
    public void ABatteryUnderTheCrosshairShowsItsTipAndAClickChargesTheTorch()
    {
        Eye();
        TorchController torch = Make("Torch").AddComponent<TorchController>();
        torch.flashLight = torch.gameObject.AddComponent<Light>();
        GameObject battery = Ahead("Untagged", "Battery");
        battery.AddComponent<BatteryPickup>();
        PlayerLoop.Step();
        // The battery starts on the camera's forward ray, so its tip covers the whole 1024 by 768
        // screen.
        Assert.Contains("Box (0, 0, 1024, 768) Pick up batteries!", GUI.Drawn);
        battery.transform.position = V(3, 1.6f, 2);
        PlayerLoop.Step();
        // Three units to the side the battery is off the ray, so nothing is drawn.
        Assert.Empty(GUI.Drawn);
        battery.transform.position = V(0, 1.6f, 2);
        // The next Step's mouse pass sends OnMouseDown to the collider under the ray while
        // GetMouseButtonDown(0) holds.
        Input.PressMouseButton(0);
        PlayerLoop.Step();
        Assert.Equal(1.5f, torch.flashLight.intensity);
        // Assert.False uses Object's bool operator, so this checks the battery was destroyed by
        // the end of that frame.
        Assert.False(battery);
    }

    [Fact]
    public void RaysFromTheCameraPickUpClimbCollectAndFindWood()
    {
        GameObject eye = Eye();
        Raycast pick = eye.AddComponent<Raycast>();
        pick.testObj = Make("Apple");
        eye.AddComponent<RayCastJava>();
        FPSInputController input = Player().gameObject.AddComponent<FPSInputController>();
        eye.AddComponent<RaycastLadder>();
        Raycast_KeyCardMission card = Add<Raycast_KeyCardMission>(eye);
        card.keyCard.SetActive(true);
        GameObject thing = Ahead("pickup", "Thing");
        PlayerLoop.Step();
        Assert.Contains("Box (412, 284, 150, 20) Pick me up!", GUI.Drawn);
        Press(KeyCode.E, 0.04f);
        Assert.False(pick.testObj);
        // One target stays ahead of the camera, and retagging it picks which ray script reacts to
        // it.
        thing.tag = "Ladder";
        Press(KeyCode.E);
        // E on the ladder turns the player's input controller off, and a second E turns it back
        // on.
        Assert.False(input.enabled);
        Press(KeyCode.E);
        Assert.True(input.enabled);
        thing.tag = "KeyCard";
        PlayerLoop.Step();
        Assert.True(card.hasKeyCard);
        // Finding the key card flags it as held and hides the card object.
        Assert.False(card.keyCard.activeSelf);
        thing.tag = "Wood";
        PlayerLoop.Step();
        Assert.Contains("We have wood!", Log);
    }

    [Fact]
    public void TheLighterMissionHandsOverToTheFuelMissionAndTheGymDoorIsTaggedAfterTheUnlock()
    {
        GameObject eye = Eye();
        // A small trigger box at the camera lets trigger messages reach the camera's scripts.
        Box(eye, 0, 1.6f, 0, trigger: true, size: 0.2f);
        Raycast_LighterMission lighter = Add<Raycast_LighterMission>(eye);
        lighter.mCamera = eye;
        lighter.lighterFuel.SetActive(true);
        Raycast_FuelMission fuel = eye.AddComponent<Raycast_FuelMission>();
        fuel.enabled = false;
        GameObject thing = Ahead("Lighter");
        PlayerLoop.Step();
        Assert.True(lighter.lightFuelGUI.activeSelf);
        Press(KeyCode.E);
        Assert.True(lighter.hasLighterFuel);
        Assert.False(lighter.lighterFuel.activeSelf || lighter.lightFuelGUI.activeSelf);
        thing.tag = "OilSpill";
        PlayerLoop.Run(1);
        Assert.True(lighter.hasLooked);
        // After this one-second run the timer is expected at 29, to one decimal.
        Assert.Equal(29, lighter.timer, 1);

        GameObject enemy = Make("Enemy", "EnemyDis");
        // The kinematic Rigidbody makes the enemy box count as a solid for Triggers without Step
        // moving it. At y 1.6 it overlaps the camera's trigger box, so OnTriggerEnter reaches the
        // lighter script on the next Step.
        Box(enemy, 0, 1.6f, 0).gameObject.AddComponent<Rigidbody>().isKinematic = true;
        PlayerLoop.Step();
        Assert.True(lighter.objective2.activeSelf);
        PlayerLoop.Run(20);
        // Twenty seconds later objective2 is hidden, and the lighter script has disabled itself
        // and enabled the fuel script.
        Assert.False(lighter.objective2.activeSelf || lighter.enabled);
        Assert.True(fuel.enabled);

        GameObject gym = Make("Gym");
        gym.AddComponent<AudioSource>();
        SoundController sounds = Add<SoundController>(gym);
        Raycast_GymDoor door = Add<Raycast_GymDoor>(gym);
        PlayerLoop.Step();
        Start(door, door.ComputerRoomTag());
        Assert.True(sounds.doorUnlockSound.activeSelf);
        // The extra 0.02 s is one more frame, so a coroutine waiting exactly one second has surely
        // resumed.
        PlayerLoop.Run(1.02f);
        Assert.Equal("Door", door.computerDoor.tag);
    }

    [Fact]
    public void ThePlayerPushesLooseBodiesButNotFixedOnes()
    {
        CharacterController player = Player();
        player.gameObject.AddComponent<ObjectPush>();
        Rigidbody body = Make("Body").AddComponent<Rigidbody>();
        Box(body.gameObject, 1.2f, 1, 0);
        Rigidbody crate = Make("Crate").AddComponent<Rigidbody>();
        crate.isKinematic = true;
        Box(crate.gameObject, -1.2f, 1, 0);
        // Move sends OnControllerColliderHit for each solid collider it overlaps, so the push
        // happens inside Move, before any frame runs.
        player.Move(V(0.3f, 0, 0));
        Assert.Equal(V(2, 0, 0), body.velocity);
        player.Move(V(-0.6f, 0, 0));
        // The kinematic crate is hit as well, but its velocity stays zero.
        Assert.Equal(Vector3.zero, crate.velocity);

        CharacterController other = Player(10, 1, 0);
        other.gameObject.AddComponent<ObjectPhysics>();
        Rigidbody pile = Make("Pile").AddComponent<Rigidbody>();
        Box(pile.gameObject, 10, 0, 0.8f);
        // A mostly downward move leaves the pile still.
        other.Move(V(0, -0.2f, 0.05f));
        Assert.Equal(Vector3.zero, pile.velocity);
        other.Move(V(0, 0.1f, 0.2f));
        // Expected velocity is 2 times the z of the normalized move. The length of (0, 0.1, 0.2)
        // is about 0.2236, so z is 2 × 0.2 / 0.2236 ≈ 1.789.
        Assert.Equal(V(0, 0, 2 * 0.2f / V(0, 0.1f, 0.2f).magnitude), pile.velocity);
        PlayerLoop.Step();
        // Step moves a non-kinematic body by velocity times deltaTime, 1.789 × 0.02 ≈ 0.036, which
        // takes z past 0.8.
        Assert.True(pile.transform.position.z > 0.8f);
    }

    [Fact]
    public void TheSafeDialTurnsTenDegreesEachWay()
    {
        SafeDial_Lock dial = Make("Dial").AddComponent<SafeDial_Lock>();
        dial.RotateRight();
        dial.RotateRight();
        // Two right turns of 10 degrees take y from 0 to -20, read back as 340.
        Assert.Equal(340, dial.transform.eulerAngles.y, 3);
        dial.RotateLeft();
        // One left turn adds 10, giving 350.
        Assert.Equal(350, dial.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void EscapePausesTheGameAndTheExitButtonQuits()
    {
        SimplePause pause = Make("Pause").AddComponent<SimplePause>();
        pause.pauseScreen = new Texture2D("pause screen");
        Timer timer = Make("Timer").AddComponent<Timer>();
        PlayerLoop.Step();
        Assert.DoesNotContain("Button (500, 700, 100, 30) Exit Game", GUI.Drawn);
        Input.PressKey(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("DrawTexture (0, 0, 1024, 768) pause screen", GUI.Drawn);
        Assert.Contains("Button (500, 700, 100, 30) Exit Game", GUI.Drawn);
        float left = timer.timer;
        PlayerLoop.Step();
        // With the time scale at 0, Step's deltaTime is 0, so the timer cannot change.
        Assert.Equal(left, timer.timer);
        Input.PressKey(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("Button (500, 700, 100, 30) Exit Game", GUI.Drawn);
        GUI.Click("Exit Game");
        PlayerLoop.Step();
        // The Exit button is not drawn while unpaused, so clicking it does nothing.
        Assert.DoesNotContain("[quit]", Log);
        Input.PressKey(KeyCode.Escape);
        PlayerLoop.Step();
        GUI.Click("Exit Game");
        PlayerLoop.Step();
        Assert.Contains("[quit]", Log);
    }

    [Fact]
    public void TheForestHelpersShowAndHideTheirSoundsAndPrompts()
    {
        Interaction forest = Add<Interaction>(Make("Forest"));
        Animated(forest.outerBox, "Openboxhandle");
        Animated(forest.handle, "SwitchPullDown");
        Animated(forest.leftGate, "OpenGate1");
        Animated(forest.rightGate, "OpenGate2");
        Speaker(forest.gateSound);
        forest.redLight.SetActive(true);
        forest.keyCollectedGUI.SetActive(true);
        // The assertions right after this loop show that each helper's first part, up to its first
        // wait, runs as soon as it is started.
        foreach (IEnumerator helper in new[] { forest.CollectNote(), forest.PickupSound(), forest.GeneratorAudio(), forest.WoodPlace(),
            forest.WoodPickup(), forest.Rummage(), forest.MapSound(), forest.NothingFound(), forest.CollectBattery(), forest.KeyPickupSound(),
            forest.Timer(), forest.MapCollected(), forest.Fade(), forest.SchoolPowerUp(), forest.ElectricBox() })
            Start(forest, helper);
        GameObject[] shown = { forest.noteSound, forest.normalPickup, forest.generatorpowerupSound, forest.woodPlaceSound, forest.woodPickupSound,
            forest.rummageSound, forest.mapPickupSound, forest.nothingfoundGUI, forest.collectedBatteriesGUI, forest.keyPickup, forest.mapAcquired, forest.switchSound };
        Assert.All(shown, shownObject => Assert.True(shownObject.activeSelf));
        Assert.False(forest.canPull || forest.gateOpen);
        Assert.Contains("[animation] outerBox: Openboxhandle", Log);
        // At just over one second the short pickup sounds have switched off.
        PlayerLoop.Run(1.02f);
        Assert.False(forest.noteSound.activeSelf || forest.normalPickup.activeSelf || forest.woodPickupSound.activeSelf || forest.mapPickupSound.activeSelf);
        PlayerLoop.Run(1);
        Assert.True(forest.gateOpen && forest.canPull && forest.greenLight.activeSelf && forest.schoolPowerUpSound.activeSelf);
        Assert.False(forest.redLight.activeSelf || forest.rummageSound.activeSelf || forest.keyPickup.activeSelf || forest.woodPlaceSound.activeSelf);
        Assert.Contains("[animation] handle: SwitchPullDown", Log);
        // Each later Run adds to the elapsed time: about 2.02 s so far, then 5.62 s, then 16.12 s.
        PlayerLoop.Run(3.6f);
        Assert.False(forest.mapAcquired.activeSelf || forest.keyCollectedGUI.activeSelf || forest.schoolPowerUpSound.activeSelf);
        PlayerLoop.Run(10.5f);
        Assert.True(forest.generatorHum.activeSelf);
        Assert.False(forest.generatorpowerupSound.activeSelf);
        forest.OpenGate();
        Assert.Contains("[sound] gateSound: gateSound", Log);
        Assert.Contains("[animation] rightGate: OpenGate2", Log);
        forest.CrosshairHighlight();
        Assert.True(forest.crosshairHigh.activeSelf);
        forest.CrosshairNormal();
        Assert.True(forest.crosshairNorm.activeSelf);
        Assert.False(forest.crosshairHigh.activeSelf);
    }

    [Fact]
    public void TheStoryHidesTheFirstObjectiveAfterThreeSeconds()
    {
        StoryController story = Add<StoryController>(Eye());
        story.objective1.SetActive(true);
        PlayerLoop.Run(2.9f);
        Assert.True(story.objective1.activeSelf);
        // The first objective is still shown at 2.9 s and hidden by 3.1 s.
        PlayerLoop.Run(0.2f);
        Assert.False(story.objective1.activeSelf);
    }

    [Fact]
    public void TimedSoundObjectsSwitchOffAfterTheirClip()
    {
        SoundController sounds = Sounds();
        Start(sounds, sounds.LockerClose());
        Start(sounds, sounds.ProjectorStart());
        Start(sounds, sounds.SuspenseSound());
        Assert.False(sounds.lockerClose.activeSelf);
        Assert.True(sounds.projectorSound.activeSelf && sounds.suspenseSound.activeSelf);
        sounds.SuspenseSoundStop();
        Assert.False(sounds.suspenseSound.activeSelf);
        // LockerClose hides lockerClose at once, shows it again by 0.52 s, and hides it within one
        // more second.
        PlayerLoop.Run(0.52f);
        Assert.True(sounds.lockerClose.activeSelf);
        PlayerLoop.Run(1);
        Assert.False(sounds.lockerClose.activeSelf);
        PlayerLoop.Run(2.5f);
        // By about 4 s both projector objects are shown. One more second switches off
        // projectorSound but leaves projectWur on.
        Assert.True(sounds.projectWur.activeSelf && sounds.projectorSound.activeSelf);
        PlayerLoop.Run(1);
        Assert.False(sounds.projectorSound.activeSelf);
        Assert.True(sounds.projectWur.activeSelf);
        sounds.DeskPhone();
        sounds.ElevAlarm();
        PlayerLoop.Run(30);
        // Thirty seconds on, phone and alarm are still shown, so they stay on until switched off.
        Assert.True(sounds.deskPhone.activeSelf && sounds.alarmElevSound.activeSelf);
        sounds.DeskPhoneOff();
        Assert.False(sounds.deskPhone.activeSelf);
        sounds.MetalHit();
        sounds.PryOpen();
        // These lines use the sound log format, source name then clip name, on the Sound
        // Controller object.
        Assert.Contains("[sound] Sound Controller: metalHit", Log);
        Assert.Contains("[sound] Sound Controller: pryOpen", Log);
    }
}
