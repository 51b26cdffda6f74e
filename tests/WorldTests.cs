/*
 * Scene-level tests for lights, hazards, looping scenery, persistent audio, cameras and on-screen
 * timers. Each test creates many scripts at once and runs one frame so their start-up code runs
 * together. It then advances time in chunks and checks active flags, material shaders, Time
 * settings, GUI draws and log lines. Shared materials, Time.timeScale and the loaded level are
 * global, so later assertions depend on the steps before them and on elapsed totals across several
 * Run calls.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
    [Fact]
    public void LightsSmashSwitchOffSwapFlickerAndKeepTheirMaterials()
    {
        // The player at (0, 1, 0) sits inside every Zone trigger, so the smash, lights-off and
        // swap zones all react on the first frame.
        Player();
        LightSmash smash = Zone<LightSmash>("Smash");
        smash.gameObject.AddComponent<AudioSource>();
        smash.ambientLight = Make("Ambient").AddComponent<Light>();
        smash.mainBulb = Make("Bulb").AddComponent<Light>();
        LightOff_School off = Zone<LightOff_School>("Lights Off");
        off.lightOff.SetActive(true);
        LightOptimCollider swap = Zone<LightOptimCollider>("Light Swap");
        swap.light1On = swap.single = true;
        swap.lights1.SetActive(true);
        LightsOffController lights = Add<LightsOffController>(Make("Lights"));
        LightFlickerController flicker = Add<LightFlickerController>(Make("Flicker"));
        // A one-entry choices array makes the flicker's pick predictable; it is replaced with 2
        // later to drive the second phase.
        flicker.choices = new[] { 1 };
        flicker.initialValue = 1;
        flicker.mainLight.SetActive(true);
        ElectricWater water = Add<ElectricWater>(Make("Water"));
        PlayerLoop.Step();
        Assert.Contains("[sound] Smash: smashSound", Log);
        Assert.False(smash.ambientLight.enabled || smash.mainBulb.enabled || off.lightOff.activeSelf || off.gameObject.activeSelf);
        Assert.False(swap.lights1.activeSelf || swap.lightCollider1.activeSelf);
        Assert.True(swap.lights2.activeSelf && swap.lightCollider2.activeSelf);
        Assert.False(flicker.mainLight.activeSelf || flicker.lightFixture.activeSelf);
        Assert.True(water.highlightWater.activeSelf);
        // Shaders are compared by identity with Shader.Find, so a test only passes if the script
        // assigned that same shader object to the shared material.
        Assert.Same(Shader.Find("Self-Illumin/Diffuse"), lights.bulkheadredMat.shader);

        // LightsOn and LightsOff are called directly, and generatorSound is activated first so
        // that LightsOff can be seen switching it off along with the others.
        lights.LightsOn();
        Assert.True(lights.pointLights.activeSelf && lights.lightSounds.activeSelf);
        lights.generatorSound.SetActive(true);
        lights.LightsOff();
        Assert.Same(Shader.Find("Diffuse"), lights.bulkheadredMat.shader);
        Assert.False(lights.pointLights.activeSelf || lights.generatorSound.activeSelf || lights.lightSounds.activeSelf);
        // Quitting is expected to restore the self-illuminated shader on the fluorescent material
        // and log "[quit]".
        Application.Quit();
        Assert.Same(Shader.Find("Self-Illumin/Diffuse"), lights.flouresantMat.shader);
        Assert.Contains("[quit]", Log);

        // With the choice now 2, the water highlight is expected off within 0.6 seconds. After
        // 0.45 seconds more, the main light and fixture are back on.
        flicker.choices = new[] { 2 };
        PlayerLoop.Run(0.6f);
        Assert.False(water.highlightWater.activeSelf);
        PlayerLoop.Run(0.45f);
        Assert.True(flicker.mainLight.activeSelf && flicker.lightFixture.activeSelf);
        // Assert.False on a component relies on Unity's bool conversion, which reads false once
        // its object is destroyed; the smash zone is expected gone by now.
        Assert.False(smash);
    }

    [Fact]
    public void WaterChokesTheSwampKillsThePortalTeleportsAndTheCameraShakes()
    {
        GameObject eye = Eye();
        eye.AddComponent<CameraShaker>();
        CharacterController player = Player();
        GameObject water = Make("Water Damage");
        water.AddComponent<AudioSource>();
        WaterDamage damage = Add<WaterDamage>(water);
        damage.canBreath = false;
        player.gameObject.AddComponent<AudioSource>();
        SwampDeathZone swamp = Add<SwampDeathZone>(player.gameObject);
        swamp.inSwamp = true;
        Portal portal = Zone<Portal>("Portal");
        portal.gameObject.AddComponent<AudioSource>();
        portal.normalParticle1 = Make("Glow 1").AddComponent<ParticleSystem>();
        portal.normalParticle2 = Make("Glow 2").AddComponent<ParticleSystem>();
        portal.teleportParticle = Make("Sparks").AddComponent<ParticleSystem>();
        portal.destination = Make("Exit").transform;
        portal.destination.position = V(20, 1, 0);
        ShakeTrigger shake = Zone<ShakeTrigger>("Shake");
        // On the first frame the player is inside both the portal and shake zones. Teleport
        // particles start at once, but the move itself is only checked about two seconds later.
        PlayerLoop.Step();
        Assert.True(portal.teleportParticle.isPlaying);
        PlayerLoop.Run(0.1f);
        // The camera is expected to be offset within 0.1 seconds and settled back at 0 two seconds
        // later.
        Assert.NotEqual(0, eye.transform.localPosition.x);
        PlayerLoop.Run(2);
        Assert.Equal(0, eye.transform.localPosition.x);
        Assert.Contains("[sound] Water Damage: choking", Log);
        // The expected health is 10 − 2 × 2.12, about 5.76, checked to one decimal place.
        Assert.Equal(10 - 2 * 2.12f, damage.playerHealth, 1);
        PlayerLoop.Run(2);
        Assert.Equal(V(20, 1, 0), player.transform.position);
        Assert.Contains("[sound] Portal: teleportSound", Log);
        Assert.True(portal.normalParticle1.isPlaying);
        PlayerLoop.Run(1);
        // By now the shake zone is expected destroyed and health below zero. Setting canBreath
        // then resets health to 10 within one frame.
        Assert.False(shake);
        Assert.True(damage.playerHealth < 0);
        damage.canBreath = true;
        PlayerLoop.Step();
        Assert.Equal(10, damage.playerHealth);
        // Splitting on the sound text gives two pieces only when the build-up sound was logged
        // exactly once.
        Assert.Equal(2, Log.Split("[sound] First Person Controller: buildUpSound").Length);
        // No level may load during the next 14.8 seconds, and GameOver must load within 0.2
        // seconds after that, with the controller's height shrunk to about 0.
        PlayerLoop.Run(14.8f);
        Assert.Equal("", Application.loadedLevelName);
        PlayerLoop.Run(0.2f);
        Assert.Equal("GameOver", Application.loadedLevelName);
        Assert.Equal(0, player.height, 1);
    }

    /// <summary>
    /// Builds a named object with one clip and adds T only after the Animation exists.
    /// </summary>
    static Animation Looping<T>(string name, string clip) where T : Component, new()
    {
        GameObject looper = Make(name);
        Animation animation = Animated(looper, clip);
        looper.AddComponent<T>();
        return animation;
    }

    [Fact]
    public void SceneryLoopsSpinsAndFlies()
    {
        Animation bird = Looping<BirdLoop>("Bird", "Take 001");
        Animation far = Looping<BirdLoopDistance>("Far Bird", "Take 001");
        far.GetComponent<BirdLoopDistance>().animSpeed = 2;
        Animation rabbit = Looping<RabbitLoop>("Rabbit", "run");
        Animation roundabout = Looping<RoundaboutLoop>("Roundabout", "Turn");
        Animation swing = Looping<SwingLoop>("Swing", "Swing");
        objectSpin spin = Make("Spinner").AddComponent<objectSpin>();
        spin.spiny = 2;
        Transform end = Make("End").transform;
        end.position = V(10, 0, 0);
        BirdsMoveDistance flyer = Make("Flyer").AddComponent<BirdsMoveDistance>();
        BirdsMoveDistance_Menu menuFlyer = Make("Menu Flyer").AddComponent<BirdsMoveDistance_Menu>();
        flyer.endPos = menuFlyer.endPos = end;
        // Both flyers head to x 10 over a time of 1: they are expected halfway, at x 5, after 0.5
        // seconds and deactivated after 1.1.
        flyer.time = menuFlyer.time = 1;
        // The zipline rabbit shares the end point and time but must stay at x 0 until the player
        // enters the rabbit trigger.
        ZiplineRabbit zipline = Make("Rabbit@run").AddComponent<ZiplineRabbit>();
        zipline.endPos = end;
        zipline.time = 1;
        CharacterController player = Player(0, 1, -3);
        GameObject rabbitZone = Make("Rabbit Zone");
        Box(rabbitZone, 0, 1, 0, trigger: true).gameObject.AddComponent<RabbitTrigger>();
        BirdTrigger birds = Add<BirdTrigger>(Make("Bird Zone"));
        // Add fills the four bird fields with inactive objects, and each is given a Zipline here.
        foreach (GameObject zipped in new[] { birds.bird1, birds.bird2, birds.bird3, birds.bird4 }) zipped.AddComponent<Zipline>();
        // After one frame, the clips have their expected speeds and loop mode, and the spinner has
        // turned by spiny, 2 degrees.
        PlayerLoop.Step();
        Assert.Equal(WrapMode.Loop, bird["Take 001"].wrapMode);
        Assert.Equal(3, bird["Take 001"].speed);
        Assert.Equal(2, far["Take 001"].speed);
        Assert.Equal(3, rabbit["run"].speed);
        Assert.Equal(1.15f, swing["Swing"].speed);
        Assert.Equal(2, spin.transform.eulerAngles.y, 3);
        PlayerLoop.Run(0.5f);
        Assert.Equal(5, flyer.transform.position.x, 0);
        Assert.Equal(0, zipline.transform.position.x);
        PlayerLoop.Run(0.6f);
        Assert.False(flyer.gameObject.activeSelf || menuFlyer.gameObject.activeSelf);
        Assert.True(roundabout.isPlaying && swing.IsPlaying("Swing"));
        // Moving the player from z −3 to 0 puts him inside the rabbit zone; 1.1 seconds later the
        // rabbit is expected at the end point.
        player.Move(V(0, 0, 3));
        PlayerLoop.Run(1.1f);
        Assert.Equal(V(10, 0, 0), zipline.transform.position);
        // None of these scripts may log an error over the whole run.
        Assert.DoesNotContain("[error]", Log);
    }

    [Fact]
    public void TheBirdSongOutlivesTheLevelUntilDestroySoundFlagsIt()
    {
        GameObject song = Make("BirdSong");
        Speaker(song);
        DontDestroy keep = song.AddComponent<DontDestroy>();
        Make("Tree");
        // After 1.1 seconds the song has played. Loading "School" removes the tree but keeps the
        // song object and its enabled DontDestroy.
        PlayerLoop.Run(1.1f);
        Assert.Contains("[sound] BirdSong: BirdSong", Log);
        Application.LoadLevel("School");
        PlayerLoop.Step();
        Assert.Null(GameObject.Find("Tree"));
        Assert.True(song && keep.enabled);
        // A DestroySound in the new level is expected to set destroyed and disable the DontDestroy
        // while the song keeps playing.
        Make("School Start").AddComponent<DestroySound>();
        PlayerLoop.Run(0.04f);
        Assert.True(keep.destroyed);
        Assert.False(keep.enabled);
        Assert.True(song.audio.isPlaying);
    }

    [Fact]
    public void CamerasZoomSwitchSwapBackAndSlowTime()
    {
        GameObject eye = Eye();
        eye.AddComponent<CameraZoom_GameSmooth>();
        ViewSwitch view = Make("View").AddComponent<ViewSwitch>();
        view.FPScamera = eye.camera;
        view.TPcamera = Make("Third Person").AddComponent<Camera>();
        SwitchScope scope = Make("Rifle").AddComponent<SwitchScope>();
        scope.camera1 = scope.gameObject.AddComponent<Camera>();
        scope.camera2 = Make("Scope").AddComponent<Camera>();
        scope.camera2.enabled = false;
        Make("Slow Motion").AddComponent<Slow_Motion>();
        GameObject qte = Make("QTE");
        CameraSwap swap = Add<CameraSwap>(qte);
        swap.cameraSwap.SetActive(true);
        Add<QTEController>(qte).standingMan.SetActive(true);
        // Each right-click toggles the zoom: two seconds in brings the field of view to about 20,
        // and two seconds out brings it back to about 60.
        Input.PressMouseButton(1);
        PlayerLoop.Run(2);
        Assert.InRange(eye.camera.fieldOfView, 20, 21);
        Input.PressMouseButton(1);
        PlayerLoop.Run(2);
        Assert.InRange(eye.camera.fieldOfView, 59, 60);
        Assert.True(eye.camera.enabled);
        Assert.False(view.TPcamera.enabled);
        // C is expected to swap the first-person and third-person cameras, and F to swap the rifle
        // camera for the scope.
        Press(KeyCode.C);
        Assert.False(eye.camera.enabled);
        Assert.True(view.TPcamera.enabled);
        Press(KeyCode.F);
        Assert.False(scope.camera1.enabled);
        Assert.True(scope.camera2.enabled);
        // About six seconds in, the QTE's standing man is hidden while the swap camera stays on.
        // One second later the swap camera is off and the main camera, controller and pause menu
        // are active.
        PlayerLoop.Run(2);
        Assert.False(swap.GetComponent<QTEController>().standingMan.activeSelf);
        Assert.True(swap.cameraSwap.activeSelf);
        PlayerLoop.Run(1);
        Assert.False(swap.cameraSwap.activeSelf);
        Assert.True(swap.mainCamera.activeSelf && swap.controller.activeSelf && swap.pauseMenu.activeSelf);

        Input.PressButton("Fire2");
        PlayerLoop.Step();
        // The fixed step of 0.006 equals Unity's default 0.02 scaled by 0.3. It is expected to
        // stay at 0.006 even after timeScale returns to 1 three seconds later.
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Equal(0.006f, Time.fixedDeltaTime, 5);
        PlayerLoop.Run(3);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.006f, Time.fixedDeltaTime, 5);
        // Three more presses with different gaps between them must end with time slowed again at
        // 0.3.
        Input.PressButton("Fire2");
        PlayerLoop.Run(2);
        Input.PressButton("Fire2");
        PlayerLoop.Step();
        Input.PressButton("Fire2");
        PlayerLoop.Run(2);
        Assert.Equal(0.3f, Time.timeScale);
    }

    [Fact]
    public void TimersCountDownOnScreen()
    {
        Timer timer = Make("Timer").AddComponent<Timer>();
        TTController bonus = Make("Bonus").AddComponent<TTController>();
        // A timer reading 6 after 4 seconds counts down from 10 and is drawn in a box at (10, 10,
        // 50, 20).
        PlayerLoop.Run(4);
        Assert.Equal(6, timer.timer, 1);
        Assert.Contains("Box (10, 10, 50, 20) 6", GUI.Drawn);
        // While guiShow is set, "+10" is drawn beside the timer. It clears itself within two
        // seconds, and after 11 seconds both timers are expected to stop at 0 instead of going
        // negative.
        bonus.guiShow = true;
        PlayerLoop.Step();
        Assert.Contains("Box (65, 10, 50, 20) +10", GUI.Drawn);
        PlayerLoop.Run(2);
        Assert.False(bonus.guiShow);
        Assert.DoesNotContain("Box (65, 10, 50, 20) +10", GUI.Drawn);
        PlayerLoop.Run(5);
        Assert.Equal(0, timer.timer);
        Assert.Equal(0, bonus.timer);
    }
}
