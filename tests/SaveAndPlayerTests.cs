/*
 * Checks the save controllers, player footsteps and stamina, fade timelines and scene changes.
 * Save tests write during one run, call PlayerLoop.Reset, rebuild the same objects and assert that
 * the written values come back, so stored values outlast the reset while scene objects do not.
 * Forest builds the forest save setup and Walker builds a tagged floor with a walking player; both
 * are called more than once. The later tests advance loop time in steps and check each stage of a
 * fade or scene timeline against the running total.
 */
using UnityEngine;
using Xunit;

public class SaveAndPlayerTests : Scene
{
    /// <summary>
    /// Links the forest save controller to a disabled Interaction, a disabled wake-up fade and a
    /// player at (5, 1, 7), so only the save controller changes them.
    /// </summary>
    static Interaction Forest(out FadeInScriptWakeup_School fade, out CharacterController player)
    {
        player = Player(5, 1, 7);
        Interaction forest = Make("Interaction").AddComponent<Interaction>();
        forest.enabled = false;
        fade = Make("Fade In").AddComponent<FadeInScriptWakeup_School>();
        fade.enabled = false;
        SaveController_Forest_JS save = Make("Save").AddComponent<SaveController_Forest_JS>();
        save.interactionScript = forest.gameObject;
        save.fadeInSaved = fade.gameObject;
        save.player = player.gameObject;
        return forest;
    }

    [Fact]
    public void TheForestSaveButtonKeepsThePlayerAndEveryFieldItWroteForTheNextStart()
    {
        Interaction forest = Forest(out FadeInScriptWakeup_School fade, out CharacterController player);
        // The first step runs before anything is stored, and the test expects the logged
        // KeyNotFoundException for "savedScene".
        PlayerLoop.Step();
        Assert.Contains("[error] KeyNotFoundException: ES2: nothing is saved under the key \"savedScene\"", Log);
        forest.isOff = forest.keyCollected = forest.isOpen = forest.gateOpen = forest.powerKey = true;
        forest.generatorOn = forest.powerOn = forest.firstMapCollected = fade.savedFade = true;
        forest.canUse = forest.canPull = false;
        forest.hasPlanks = 3;
        forest.hasSwitches = 2;
        // The click is queued, and the next step draws the Save button at (10, 150, 100, 30) and
        // handles the click.
        GUI.Click("Save");
        PlayerLoop.Step();
        Assert.Contains("Button (10, 150, 100, 30) Save", GUI.Drawn);

        // After the reset the player is moved to the origin, so a restored position at (5, 1, 7)
        // shows the save was applied.
        PlayerLoop.Reset();
        forest = Forest(out fade, out player);
        player.transform.position = Vector3.zero;
        PlayerLoop.Step();
        Assert.Equal(V(5, 1, 7), player.transform.position);
        Assert.True(forest.isOff && forest.keyCollected && forest.isOpen && forest.gateOpen && forest.powerKey);
        Assert.True(forest.generatorOn && forest.powerOn && forest.firstMapCollected && fade.savedFade);
        Assert.False(forest.canUse || forest.canPull);
        Assert.Equal(3, forest.hasPlanks);
        Assert.Equal(2, forest.hasSwitches);
        // Loading "savedScene" now succeeds, unlike the first step, because the forest save has
        // written that key.
        Assert.Equal("", ES2.Load<string>("savedScene"));
    }

    [Fact]
    public void TheLightSceneAndTheSchoolSavesComeBackInTheNextScene()
    {
        // The School level is loaded first, and the school save spot writes "School" under
        // "savedScene" on its first step.
        Application.LoadLevel("School");
        PlayerLoop.Step();
        CharacterController player = Player(1, 1, 2);
        GameObject saveSpot = Make("Save Spot");
        Box(saveSpot, 1, 1, 2, trigger: true);
        SaveController_SaveScene school = Add<SaveController_SaveScene>(saveSpot);
        school.school = true;
        school.interactionScript.AddComponent<Inventory>().batteries = 2;
        FireRaycast_Collection fire = Make("Fire").AddComponent<FireRaycast_Collection>();
        fire.canBuild = fire.fireLit = fire.tentBuilt = true;
        SaveController_LightScene_JS light = Make("Light Save").AddComponent<SaveController_LightScene_JS>();
        light.interactionScript = fire.gameObject;
        light.player = player.gameObject;
        // The light save stays disabled through that step so it writes only when Save is clicked;
        // 0.04 seconds of loop time let the click be handled.
        light.enabled = false;
        PlayerLoop.Step();
        Assert.Equal("School", ES2.Load<string>("savedScene"));
        light.enabled = true;
        GUI.Click("Save");
        PlayerLoop.Run(0.04f);

        // After the reset only the objects are rebuilt, with default values, so every asserted
        // value must come from storage.
        PlayerLoop.Reset();
        Application.LoadLevel("School");
        PlayerLoop.Step();
        school = Add<SaveController_SaveScene>(Make("Save Spot"));
        school.school = true;
        Inventory batteries = school.interactionScript.AddComponent<Inventory>();
        fire = Make("Fire").AddComponent<FireRaycast_Collection>();
        light = Make("Light Save").AddComponent<SaveController_LightScene_JS>();
        light.interactionScript = fire.gameObject;
        light.player = Player().gameObject;
        PlayerLoop.Step();
        Assert.Equal(2, batteries.batteries);
        Assert.Equal(V(1, 1, 2), light.player.transform.position);
        Assert.True(fire.canBuild && fire.fireLit && fire.tentBuilt);
        // Flags that were never set come back false.
        Assert.False(fire.hasBuilt || fire.hasLighter || fire.useOnce || fire.canBuild2);

        Application.LoadLevel("Forest");
        PlayerLoop.Step();
        // In the Forest level the player stays at (5, 1, 7), not at the light scene's saved (1, 1,
        // 2).
        Forest(out _, out player);
        PlayerLoop.Step();
        Assert.Equal(V(5, 1, 7), player.transform.position);
    }

    /// <summary>
    /// The floor's tag names the surface; a 40 by 40 box centred at y -0.5 and one unit tall puts
    /// its top at y 0.
    /// </summary>
    static CharacterController Walker(string ground, out PlayerFootsteps steps, out CharacterMotor motor, out HeadBob bob)
    {
        GameObject floor = Make("Floor", ground);
        Box(floor, 0, -0.5f, 0).size = V(40, 1, 40);
        CharacterController player = Player();
        player.gameObject.AddComponent<AudioSource>().playOnAwake = false;
        motor = player.gameObject.AddComponent<CharacterMotor>();
        GameObject eye = Eye();
        bob = eye.AddComponent<HeadBob>();
        steps = Add<PlayerFootsteps>(player.gameObject);
        steps.mainCamera = eye;
        return player;
    }

    [Fact]
    public void FootstepsFollowTheSurfaceAndShiftSprints()
    {
        CharacterController player = Walker("Wood", out PlayerFootsteps steps, out CharacterMotor motor, out HeadBob bob);
        // Forty walking steps of 0.05 cover 2 units and give two wood footsteps, walkingWood1
        // before walkingWood2.
        Walk(player, V(0, 0, 0.05f), 40);
        Assert.True(steps.inWood);
        // Splitting on a phrase that occurs twice gives three pieces, so Length - 1 counts its
        // occurrences.
        Assert.Equal(2, Log.Split("[sound] First Person Controller: walkingWood").Length - 1);
        Assert.True(Log.IndexOf("walkingWood1") < Log.IndexOf("walkingWood2"));
        // Walking speed is 10 with a head-bob speed of 6.28; holding shift gives 15 and 12.6.
        Assert.Equal(10, motor.movement.maxForwardSpeed);
        Assert.Equal(6.28f, bob.bobbingSpeed);
        Input.HoldKey(KeyCode.LeftShift, true);
        Walk(player, V(0, 0, 0.05f), 63);
        Assert.Equal(15, motor.movement.maxSidewaysSpeed);
        Assert.Equal(12.6f, bob.bobbingSpeed);
        Assert.Equal(37.48f, steps.stamina, 2);
        // Sixty-three sprinting steps add three more footsteps to the earlier two, and stamina
        // ends near 37.48.
        Assert.Equal(5, Log.Split("walkingWood").Length - 1);
        // Standing still for half a second with shift held returns the forward speed to 10.
        PlayerLoop.Run(0.5f);
        Assert.Equal(10, motor.movement.maxForwardSpeed);
        // With the floor gone the player sprints again, and inWood stays true from the last
        // surface.
        GameObject.Find("Floor").SetActive(false);
        Walk(player, V(0, 0, 0.05f), 2);
        Assert.Equal(15, motor.movement.maxForwardSpeed);
        Assert.True(steps.inWood);
    }

    [Fact]
    public void RunningOutOfStaminaForcesAWalkAndAFiveSecondBreather()
    {
        CharacterController player = Walker("Terrain", out PlayerFootsteps steps, out CharacterMotor motor, out HeadBob bob);
        // Starting at 0.02, two sprinting steps empty stamina, which blocks sprinting, drops speed
        // to 10 and plays the breath sound.
        steps.stamina = 0.02f;
        Input.HoldKey(KeyCode.LeftShift, true);
        Walk(player, V(0, 0, 0.05f), 2);
        Assert.Equal(0, steps.stamina);
        Assert.False(steps.canPlay || steps.canSprint);
        Assert.Equal(10, motor.movement.maxForwardSpeed);
        Assert.Contains("[sound] First Person Controller: sprintBreath", Log);
        // For 200 further steps sprinting stays blocked and stamina stays at 0 though shift is
        // held.
        Walk(player, V(0, 0, 0.05f), 200);
        Assert.Equal(10, motor.movement.maxForwardSpeed);
        Assert.Equal(0, steps.stamina);
        // Sixty more steps end the breather: sprinting resumes at 15 and stamina is back between
        // 39 and 40.
        Walk(player, V(0, 0, 0.05f), 60);
        Assert.True(steps.canPlay);
        Assert.Equal(15, motor.movement.maxForwardSpeed);
        Assert.InRange(steps.stamina, 39, 40);
    }

    [Fact]
    public void FadesRunTheirTimelines()
    {
        GameObject fadeIn = Make("Fade In");
        fadeIn.AddComponent<AudioSource>();
        Renderer fadeInPlane = fadeIn.AddComponent<MeshRenderer>();
        fadeIn.AddComponent<FadeInScript>();
        GameObject mobile = Make("Mobile Fade");
        Renderer mobilePlane = mobile.AddComponent<MeshRenderer>();
        mobilePlane.material.color = new Color(0, 0, 0, 0);
        FadeOutMobile fadeOut = mobile.AddComponent<FadeOutMobile>();
        fadeOut.timer = 1;
        fadeOut.canFade = true;
        FinalRoomGameplay final = Add<FinalRoomGameplay>(Make("Final Room"));
        final.player = Player().gameObject;
        MoveController move = final.player.AddComponent<MoveController>();
        final.level = "Credits";
        // One step mutes the fade-in audio and disables movement, and the fade-in plane is at
        // alpha 0.8.
        PlayerLoop.Step();
        Assert.False(fadeIn.audio.enabled || move.enabled);
        Assert.Equal(0.8f, fadeInPlane.material.color.a, 3);
        // With a one-second timer and a transparent start, the mobile fade reads about 0.6 after
        // 2.1 seconds.
        PlayerLoop.Run(2.1f);
        Assert.Equal(0.6f, mobilePlane.material.color.a, 1);
        Assert.True(final.fadeInMain.activeSelf);
        // Cumulative times: the second fade and ringing ears are on by 5.1 seconds, the voices and
        // defibrillator by 27.1, and "Credits" is loaded by 49.1.
        PlayerLoop.Run(3);
        Assert.True(final.fadeInSecond.activeSelf && final.ringingEars.activeSelf);
        PlayerLoop.Run(22);
        Assert.True(final.peopleTalking.activeSelf && final.defibObject.activeSelf);
        PlayerLoop.Run(22);
        Assert.Equal("Credits", Application.loadedLevelName);
    }

    [Fact]
    public void TheWakeUpFadesShowThePhoneThenGiveControlBack()
    {
        GameObject player = Player().gameObject;
        MoveController move = player.AddComponent<MoveController>();
        MoveControllerClassroom classroomMove = player.AddComponent<MoveControllerClassroom>();
        Look look = player.AddComponent<Look>();
        FadeInScriptWakeup wakeup = null;
        FadeInScriptWakeup_School school = null;
        foreach (string name in new[] { "Wakeup", "Wakeup School" })
        {
            GameObject fade = Make(name);
            fade.AddComponent<AudioSource>().playOnAwake = false;
            fade.AddComponent<MeshRenderer>();
            MonoBehaviour script = name == "Wakeup" ? wakeup = Add<FadeInScriptWakeup>(fade) : school = Add<FadeInScriptWakeup_School>(fade);
        }
        wakeup.timer = 2;
        foreach (GameObject phone in new[] { wakeup.phoneModel, school.phoneModel }) phone.AddComponent<MeshRenderer>().enabled = false;
        wakeup.player = school.player = player;
        // The first step takes away movement, classroom movement and the crosshair.
        PlayerLoop.Step();
        Assert.False(move.enabled || classroomMove.enabled || wakeup.crossHair.activeSelf);
        // By 5.1 seconds the phone is visible and looking is off; by 8.1 the text sound has played
        // and the school fade has set savedFade and the phone material.
        PlayerLoop.Run(5.1f);
        Assert.True(wakeup.phoneModel.renderer.enabled);
        Assert.False(look.enabled);
        PlayerLoop.Run(3);
        Assert.Contains("[sound] Wakeup: textSound", Log);
        Assert.True(school.savedFade);
        Assert.Same(school.phoneMaterial, school.phoneModel.renderer.material);
        // By 17.1 seconds the school objective and text sound appear; by 27.1 control is back and
        // the first phone is hidden.
        PlayerLoop.Run(9);
        Assert.True(school.objective1.activeSelf);
        Assert.Contains("[sound] Wakeup School: textSound", Log);
        PlayerLoop.Run(10);
        Assert.True(move.enabled && classroomMove.enabled && wakeup.crossHair.activeSelf && look.enabled);
        Assert.False(wakeup.phoneModel.renderer.enabled);
        // By 53.1 seconds the school phone is hidden and its fade object is inactive.
        PlayerLoop.Run(26);
        Assert.False(school.phoneModel.renderer.enabled || school.gameObject.activeSelf);
    }

    [Fact]
    public void ScenesChangeOnTimeOnSpaceAndAfterTheMovie()
    {
        SceneTransition transition = Make("Transition").AddComponent<SceneTransition>();
        transition.level = "Forest";
        transition.timer = 2;
        // With a two-second timer no level has loaded at 1.9 seconds, one has by 2.1, and the
        // transition object is then destroyed.
        PlayerLoop.Run(1.9f);
        Assert.Equal("", Application.loadedLevelName);
        PlayerLoop.Run(0.2f);
        Assert.Equal("Forest", Application.loadedLevelName);
        Assert.False(transition);

        Make("Skip").AddComponent<SceneSkip>().newLevel = "Menu";
        GameObject intro = Make("Intro");
        intro.AddComponent<AudioSource>();
        PlayMovie movie = Add<PlayMovie>(intro);
        movie.level = "Menu";
        PlayerLoop.Step();
        // The movie is drawn full-screen at 1024 by 768 and plays until Space loads "Menu".
        Assert.Contains("DrawTexture (0, 0, 1024, 768) movTex", GUI.Drawn);
        Assert.True(movie.movTex.isPlaying);
        Press(KeyCode.Space);
        Assert.Equal("Menu", Application.loadedLevelName);

        movie = Add<PlayMovie>(Make("Intro"));
        movie.gameObject.AddComponent<AudioSource>();
        movie.level = "Forest";
        // A movie left to run loads its level by 24.1 seconds.
        PlayerLoop.Run(24.1f);
        Assert.Equal("Forest", Application.loadedLevelName);

        CharacterController player = Player(0, 1, -2);
        GameObject tv = Make("TV");
        Box(tv, 0, 1, 0, trigger: true);
        Renderer screen = tv.AddComponent<MeshRenderer>();
        TV_Cutscene cutscene = Add<TV_Cutscene>(tv);
        // Starting at z -2, two steps of 1 carry the player into the TV trigger at the origin,
        // putting the movie on the screen; Q stops it.
        Walk(player, V(0, 0, 1), 2);
        Assert.Same(cutscene.movTex, screen.material.mainTexture);
        Assert.Contains("[movie] movTex: play", Log);
        Press(KeyCode.Q);
        Assert.False(cutscene.movTex.isPlaying);
    }
}
