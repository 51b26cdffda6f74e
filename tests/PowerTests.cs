/*
 * Tests the power puzzles: fuelling the generator, the lever code, the easel switches that end the
 * level, and the security grid's zones, power level and screen textures. Each test gets a fresh
 * instance, so the constructor builds the eye, the sounds and the raycaster again for every test.
 * Helper methods then wire mission components to those shared fields. Most steps retag the object
 * ahead and press E, then assert on the objects, flags, tags and Log text the missions change. The
 * last test also runs PlayerLoop.Reset and rebuilds these fields so that it can check that saved
 * batteries carry across.
 */
using UnityEngine;
using Xunit;

public class PowerTests : Scene
{
    GameObject eye;
    SoundController sounds;
    PersistentRaycast_Interaction look;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts with its own eye, sounds and
    /// raycaster.
    /// </summary>
    public PowerTests()
    {
        eye = Eye();
        sounds = Sounds();
        look = Add<PersistentRaycast_Interaction>(eye);
        look.soundController = sounds;
    }

    PowerMissionSchool_Old Levers(string code)
    {
        PowerMissionSchool_Old levers = Add<PowerMissionSchool_Old>(eye);
        // A one-element randomCode fixes the lever code that the test expects.
        levers.randomCode = new[] { code };
        levers.canPull = true;
        levers.soundController = sounds;
        levers.rayCastController = look;
        levers.powerController = eye.AddComponent<PowerController>();
        levers.powerController.basicPowerObjects = new[] { Make("Corridor Light", active: false) };
        levers.basementDoor = Door("Basement Door").gameObject;
        // The escape component starts disabled. It is only checked later, where it must be enabled
        // by the levers after the power comes on.
        PowerOffSave_Ray escape = Add<PowerOffSave_Ray>(eye);
        escape.enabled = false;
        escape.soundController = sounds;
        escape.storeRoomDoor = Door("Store Room Door").gameObject;
        return levers;
    }

    Raycast_FuelMission Fuel()
    {
        Raycast_FuelMission fuel = Add<Raycast_FuelMission>(eye);
        fuel.rayCastController = look;
        fuel.soundController = sounds;
        // Each Fuel call makes its own Lights object and adds another PowerController to the eye.
        fuel.lightController = Add<LightsOffController>(Make("Lights"));
        fuel.powerController = eye.AddComponent<PowerController>();
        return fuel;
    }

    /// <summary>A lever ahead; its tag says which switch it is.</summary>
    static GameObject Lever()
    {
        GameObject lever = Ahead("Switch1", "Lever");
        Animated(lever, "Pull");
        return lever;
    }

    static void Pull(GameObject lever, string tag)
    {
        lever.tag = tag;
        // The 2.1 passed with each pull is the same for every lever, so the sequence tests treat
        // all pulls alike.
        Press(KeyCode.E, 2.1f);
    }

    SecurityMission Grid()
    {
        SecurityMission grid = Add<SecurityMission>(eye);
        grid.soundController = sounds;
        grid.rayCastController = look;
        grid.lightController = Add<LightsOffController>(Make("Lights"));
        grid.powerScreen.AddComponent<MeshRenderer>();
        grid.keycardDoor = Door("Keycard Door").gameObject;
        grid.scienceDoor = Door("Science Door").gameObject;
        GasMaskController gasMask = eye.AddComponent<GasMaskController>();
        gasMask.soundController = sounds;
        // The gas mask starts disabled. A filter that is used before the mask is collected must
        // leave it that way.
        gasMask.enabled = false;
        return grid;
    }

    [Fact]
    public void TheGeneratorRunsOnceTheJerryCanIsFilledAndPouredIn()
    {
        Raycast_FuelMission fuel = Fuel();
        fuel.basementDoor = Door("Basement Door").gameObject;
        fuel.bathroomScareDoor = Door("Bathroom Door").gameObject;
        PowerMissionSchool_Old levers = Levers("12341");
        levers.enabled = false;
        GameObject target = Ahead("Generator");

        // The first press at the generator without fuel shows the prompt, blocks the basement
        // door, opens the bathroom door and lights the torch.
        Press(KeyCode.E);
        Assert.True(fuel.needsFuelGUI.activeSelf);
        Assert.Equal("BlockedDoor", fuel.basementDoor.tag);
        Assert.True(fuel.bathroomScareDoor.GetComponent<DoorOpen>().open);
        Assert.True(fuel.torchLight.activeSelf);
        // The basement tag is reset and the test presses again. Because the tag stays Door, the
        // blocking happens only on the first visit.
        fuel.basementDoor.tag = "Door";
        Press(KeyCode.E);
        Assert.Equal("Door", fuel.basementDoor.tag);

        target.tag = "Fuel";
        // Fuel cannot be taken without the jerry can, so hasFuel stays false.
        Press(KeyCode.E);
        Assert.False(fuel.hasFuel);
        target.tag = "JerryCan";
        Press(KeyCode.E);
        Assert.True(fuel.hasJerry && fuel.lockerScare.activeSelf);
        target.tag = "Fuel";
        // The fill prompt follows the ray each frame: it shows while the Fuel target is ahead and
        // clears once the target is untagged.
        PlayerLoop.Step();
        Assert.True(fuel.fillJerryGUI.activeSelf);
        target.tag = "Untagged";
        PlayerLoop.Step();
        Assert.False(fuel.fillJerryGUI.activeSelf);
        target.tag = "Fuel";
        Press(KeyCode.E);
        target.tag = "Generator";
        Press(KeyCode.E);
        Assert.True(fuel.powerOn && sounds.pourFuelSound.activeSelf);
        Assert.Equal("Untagged", target.tag);
        // After 25 seconds the fuel mission hands control to the levers. It disables itself and
        // enables the lever component that was turned off earlier.
        PlayerLoop.Run(25);
        Assert.True(levers.enabled);
        Assert.False(fuel.enabled);
    }

    [Fact]
    public void TheBulbTheUvLightAndTheEaselScareOnce()
    {
        Raycast_FuelMission fuel = Fuel();
        GameObject bulb = Ahead("GateButton", "Bulb Box");
        Press(KeyCode.E);
        Assert.True(look.hasBulb);
        Assert.False(bulb.activeSelf);

        GameObject campfire = Ahead("Campfire", "Campfire");
        Press(KeyCode.E);
        Assert.True(fuel.uvBulb.activeSelf && fuel.uvBulbCollider.activeSelf && fuel.petEasel.activeSelf && sounds.bulbInSound.activeSelf);
        Assert.Equal("Untagged", campfire.tag);

        // The object with this name is expected to be deactivated by the easel scare. The scare
        // flag is cleared so that it fires only once.
        GameObject easelParent = Make("Easel_Scare_Collider1");
        campfire.tag = "EaselScare";
        fuel.easelScare1 = true;
        PlayerLoop.Run(0.1f);
        Assert.True(sounds.paintingScare.activeSelf);
        Assert.False(easelParent.activeSelf);
        Assert.False(fuel.easelScare1);
        Assert.DoesNotContain("[error]", Log);
    }

    [Fact]
    public void TheRightLeverCodeTurnsThePowerOnAndOpensTheEscape()
    {
        PowerMissionSchool_Old levers = Levers("21433");
        GameObject lever = Lever();
        // The levers are pulled in the order 2, 1, 4, 3, 5 against code "21433". The test expects
        // switches 1, 3 and 5 lit green, the power on and the lever component disabled.
        foreach (string tag in new[] { "Switch2", "Switch1", "Switch4", "Switch3", "Switch5" }) Pull(lever, tag);
        Assert.True(levers.switch1Green.activeSelf && levers.switch3Green.activeSelf && levers.switch5Green.activeSelf);
        Assert.False(levers.enabled);
        Assert.True(levers.powerController.basicPowerObjects[0].activeSelf);
        Assert.True(sounds.generatorIdleSound.activeSelf);
        Assert.Equal("BlockedDoor", levers.basementDoor.tag);
        Assert.True(levers.easelChair.activeSelf);
        // After 30 seconds the escape is enabled and the basement door is shut and untagged.
        PlayerLoop.Run(30);
        Assert.True(eye.GetComponent<PowerOffSave_Ray>().enabled);
        Assert.False(levers.basementDoor.GetComponent<DoorOpen>().open);
        Assert.Equal("Untagged", levers.basementDoor.tag);
        Assert.Contains("[animation] Lever: Pull", Log);
    }

    [Fact]
    public void AWrongCodeLightsTheRightPullsThenResetsTheLevers()
    {
        PowerMissionSchool_Old levers = Levers("12344");
        GameObject lever = Lever();
        // Switch2 stays unlit on the first pull but lights on the second. This shows that a
        // lever's light depends on where the pull falls in the sequence, not only on which lever
        // it is.
        Pull(lever, "Switch2");
        Assert.False(levers.switch2Green.activeSelf);
        Pull(lever, "Switch2");
        Assert.True(levers.switch2Green.activeSelf);
        Pull(lever, "Switch1");
        Assert.False(levers.switch1Green.activeSelf);
        Pull(lever, "Switch4");
        Assert.True(levers.switch4Green.activeSelf);
        lever.tag = "Switch5";
        // The fifth pull uses Input.PressKey and two single frames instead of Pull. After those
        // two frames the entered code and the pull count are already reset.
        Input.PressKey(KeyCode.E);
        PlayerLoop.Step();
        PlayerLoop.Step();
        Assert.Equal("", levers.stringToEdit);
        Assert.Equal(0, levers.usedLevers);
        // On reset, the levers that had lit green turn red and the powerdown sound plays. The
        // mission stays enabled for another try.
        Assert.True(levers.switch2Red.activeSelf && levers.switch4Red.activeSelf);
        Assert.False(levers.switch2Green.activeSelf || levers.switch4Green.activeSelf);
        Assert.True(sounds.powerdownSound.activeSelf);
        Assert.True(levers.enabled);
        Assert.DoesNotContain("[error]", Log);
    }

    [Fact]
    public void TheEaselSwitchesInOrderSaveTheBatteriesAndLeave()
    {
        Make("First Person Controller");
        PowerOffSave_Ray escape = Add<PowerOffSave_Ray>(eye);
        escape.soundController = sounds;
        // The store room door starts Untagged, and the first frame retags it Door.
        escape.storeRoomDoor = Door("Store Room Door", "Untagged").gameObject;
        escape.level = "Ending";
        escape.batteryManager.AddComponent<Inventory>().batteries = 3;
        GameObject easel = Ahead("Switch2", "Easel");
        // The first frame meets Switch2 before Switch1, and easel3 stays hidden. A switch taken
        // out of order is therefore not counted.
        PlayerLoop.Step();
        Assert.Equal("Door", escape.storeRoomDoor.tag);
        Assert.False(escape.easel3Obj.activeSelf);
        easel.tag = "Switch1";
        PlayerLoop.Step();
        Assert.True(escape.easel2Obj.activeSelf);
        easel.tag = "Switch2";
        PlayerLoop.Step();
        Assert.True(escape.easel3Obj.activeSelf);
        Assert.False(escape.easel1Obj.activeSelf);
        easel.tag = "Switch3";
        PlayerLoop.Step();
        Assert.True(escape.easel4Collider.activeSelf);
        easel.tag = "Switch4";
        PlayerLoop.Step();
        easel.tag = "Untagged";
        Assert.True(escape.blackPlane.activeSelf && escape.destuctSound.activeSelf);
        // The battery count of 3 from the Inventory is written to ES2 under "batteries" when the
        // last switch is met.
        Assert.Equal(3, ES2.Load<int>("batteries"));
        // Just over 3 seconds after the self-destruct, the "Ending" level is loaded.
        PlayerLoop.Run(3.1f);
        Assert.Equal("Ending", Application.loadedLevelName);
    }

    [Fact]
    public void TheGridStartsOnZoneOneAndItsScreenFollowsThePowerLevel()
    {
        SecurityMission grid = Grid();
        GameObject box = Ahead("Respawn", "Fuse Box");
        PlayerLoop.Step();
        // The grid starts with zone one on at power level 1 and the matching screen texture.
        Assert.True(grid.zoneoneOn);
        Assert.Equal(1, grid.powerLevel);
        Assert.Same(grid.oneRedNorm, grid.powerScreen.renderer.material.mainTexture);
        Press(KeyCode.E);
        Assert.True(grid.zonetwoOn && grid.greenZone2.activeSelf && grid.lowerventZone2.activeSelf);
        Assert.Same(grid.twoRedNormIllum, grid.powerScreen.renderer.material.GetTexture("_Illum"));
        box.tag = "Campfire";
        // Zone one, zone two and the lights together give level 3. Turning the lights off drops
        // the level to 2.
        Press(KeyCode.E);
        Assert.True(grid.lightsOn && grid.lightController.pointLights.activeSelf && grid.normalScreens.activeSelf);
        Assert.Equal(3, grid.powerLevel);
        Assert.Same(grid.threeRedNorm, grid.powerScreen.renderer.material.mainTexture);
        Press(KeyCode.E);
        Assert.False(grid.lightsOn || grid.lightController.pointLights.activeSelf);
        Assert.Equal(2, grid.powerLevel);
    }

    [Fact]
    public void TheGridHoldsThreeLoadsAndZoneOneOffCutsEverything()
    {
        SecurityMission grid = Grid();
        GameObject box = Ahead("Respawn", "Fuse Box");
        Press(KeyCode.E);
        box.tag = "GameController";
        Press(KeyCode.E);
        Assert.True(grid.zonethreeOn && grid.greenStrip.activeSelf);
        box.tag = "Rucksack";
        // With zones one, two and three on, zone four is refused with the overpower sound. Zone
        // two must be turned off before zone four takes, which brings the level back to 3.
        Press(KeyCode.E);
        Assert.False(grid.zoneFourOn);
        Assert.True(sounds.overpowerSound.activeSelf);
        box.tag = "Respawn";
        Press(KeyCode.E);
        box.tag = "Rucksack";
        Press(KeyCode.E);
        Assert.True(grid.zoneFourOn && look.powerOn && look.keycardGreen.activeSelf && grid.electricWater.activeSelf);
        Assert.Equal(3, grid.powerLevel);

        box.tag = "Finish";
        // Turning zone one off cuts every zone and the keycard power, and sets level 0.
        Press(KeyCode.E);
        Assert.False(grid.zoneoneOn || grid.zonethreeOn || grid.zoneFourOn || look.powerOn || grid.electricWater.activeSelf);
        Assert.Equal(0, grid.powerLevel);
        Assert.True(grid.redZone3.activeSelf && grid.blackScreen.activeSelf && grid.redStrip.activeSelf && grid.waterNorm.activeSelf && look.keycardRed.activeSelf);
        Assert.False(grid.greenStrip.activeSelf || grid.upperventZone3.activeSelf || grid.waterHigh.activeSelf || look.keycardGreen.activeSelf);
        Assert.Same(grid.zeroRedNorm, grid.powerScreen.renderer.material.mainTexture);
        box.tag = "Respawn";
        // With zone one off, zone two will not start. Zone one has to come back first, at level 1.
        Press(KeyCode.E);
        Assert.False(grid.zonetwoOn);
        box.tag = "Finish";
        Press(KeyCode.E);
        Assert.True(grid.zoneoneOn && grid.greenZone1.activeSelf);
        Assert.Equal(1, grid.powerLevel);

        box.tag = "Respawn";
        Press(KeyCode.E);
        box.tag = "Campfire";
        Press(KeyCode.E);
        Assert.True(grid.zonetwoOn && grid.lightsOn && grid.normalScreens.activeSelf);
        box.tag = "Finish";
        // Turning zone one off while the lights are on shows the lower gas and the blank screens.
        Press(KeyCode.E);
        Assert.True(grid.lowerGas.activeSelf && grid.blankScreens.activeSelf);
    }

    [Fact]
    public void TheGasMaskFilterStoreKeycardAndScaresOfTheSecurityMission()
    {
        SecurityMission grid = Grid();
        GameObject thing = Ahead("GasMask", "Thing");
        Press(KeyCode.E);
        Assert.True(grid.objective3Filter.activeSelf && grid.cameradragCollider.activeSelf);
        thing.tag = "MaskFilter";
        Press(KeyCode.E);
        Assert.False(eye.GetComponent<GasMaskController>().enabled);
        Assert.False(sounds.gasmaskBreath.activeSelf);
        // Once gasmaskCollected is set, the filter press takes effect. After the next frame the
        // mask is on and the breath sound plays.
        grid.gasmaskCollected = true;
        Press(KeyCode.E);
        PlayerLoop.Step();
        Assert.True(eye.GetComponent<GasMaskController>().gasmaskOn && sounds.gasmaskBreath.activeSelf);

        thing.tag = "KeyCardStore";
        Press(KeyCode.E);
        Assert.True(grid.hasStoreKeycard && grid.easelScienceCollider.activeSelf && grid.storeKeycardGUI.activeSelf);
        grid.keycardScanner = thing;
        thing.tag = "KeyCardScannerStore";
        // The store scanner refuses without zone three and shows the need-power prompt. With zone
        // three set it opens the keycard door, uses up the store keycard and untags the scanner.
        Press(KeyCode.E);
        Assert.True(grid.needpowerGUI.activeSelf);
        grid.zonethreeOn = true;
        Press(KeyCode.E);
        Assert.True(grid.keycardDoor.GetComponent<DoorOpen>().open);
        Assert.False(grid.hasStoreKeycard);
        Assert.Equal("Untagged", thing.tag);

        thing.tag = "OilSpill";
        Press(KeyCode.E);
        Assert.True(grid.artEasel.activeSelf && grid.scareCollider.activeSelf);
        Assert.False(grid.radioAudio.activeSelf);
        thing.tag = "EaselScare";
        PlayerLoop.Step();
        Assert.True(sounds.paintingScare.activeSelf);
        Assert.False(grid.scareCollider.activeSelf);
        // The scream clip gives the science scare something to play.
        sounds.scienceScare.AddComponent<AudioSource>().clip = new AudioClip("scream", 1);
        thing.tag = "EaselSci";
        PlayerLoop.Run(3.1f);
        Assert.True(sounds.scienceScare.activeSelf);
        Assert.Equal("Door", grid.scienceDoor.tag);
        Assert.False(grid.easelScienceCollider.activeSelf);
        PlayerLoop.Run(26);
        // A split that yields two parts means the scienceScare sound was logged exactly once
        // across the 29.1 seconds run so far.
        Assert.Equal(2, Log.Split("[sound] scienceScare").Length);
    }

    [Fact]
    public void TheUpperSchoolStartsDarkOnBasicPowerWithTheSavedBatteries()
    {
        CharacterController player = Player();
        GameObject savePoint = Make("Save Point");
        Box(savePoint, 0, 1, 0, trigger: true);
        SaveController_SaveBattery save = savePoint.AddComponent<SaveController_SaveBattery>();
        save.batteryManager = Make("Manager");
        save.batteryManager.AddComponent<Inventory>().batteries = 4;
        // One frame at the save point stores the 4 batteries before the scene is reset.
        PlayerLoop.Step();

        // After the reset the shared fields are built again. The test relies on the battery count
        // crossing the reset through saved data alone.
        PlayerLoop.Reset();
        eye = Eye();
        sounds = Sounds();
        look = Add<PersistentRaycast_Interaction>(eye);
        look.soundController = sounds;
        SecurityMission grid = Grid();
        grid.enabled = false;
        GameObject school = Make("School Power");
        LightsOffController lights = Add<LightsOffController>(school);
        lights.pointLights.SetActive(true);
        PowerController power = school.AddComponent<PowerController>();
        power.basicPowerObjects = new[] { Make("Emergency Light") };
        power.poweredObjects = new[] { Make("Hall Light") };
        SchoolUpperPower upper = school.AddComponent<SchoolUpperPower>();
        upper.mainCamera = eye;
        upper.batteryManager = Make("Manager");
        Inventory batteries = upper.batteryManager.AddComponent<Inventory>();
        // On the first frame the upper school loads the 4 saved batteries while the grid is still
        // disabled.
        PlayerLoop.Step();
        Assert.Equal(4, batteries.batteries);
        Assert.False(grid.enabled);
        // After 0.2 seconds the lights are off and the fluorescent material uses Diffuse. Only
        // basic power is on, and the grid is enabled at level 1.
        PlayerLoop.Run(0.2f);
        Assert.False(lights.pointLights.activeSelf);
        Assert.Same(Shader.Find("Diffuse"), lights.flouresantMat.shader);
        Assert.True(power.basicPowerObjects[0].activeSelf);
        Assert.False(power.poweredObjects[0].activeSelf);
        Assert.True(grid.enabled);
        Assert.Equal(1, grid.powerLevel);
    }
}
