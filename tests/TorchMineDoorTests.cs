/*
 * Tests for the torch battery, the two mine scripts and the door scripts. Each test builds its
 * objects with the Scene helpers, advances frames with PlayerLoop, then checks component state
 * together with the "[sound]" and "[animation]" lines written to the log. The torch helper puts
 * the Light and a five-texture HUD on one object, so the battery level, light intensity and drawn
 * image can be checked side by side.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TorchMineDoorTests : Scene
{
    /// <summary>
    /// Gives Battery_Images the Light it dims and five textures named "battery 0" to "battery 4",
    /// so the name of the single drawn texture shows which HUD state was picked.
    /// </summary>
    static Battery_Images Torch(float myTimer, out Battery_Detector hud)
    {
        GameObject torch = Make("Torch");
        Battery_Images battery = torch.AddComponent<Battery_Images>();
        battery.Flashlight = torch.AddComponent<Light>();
        battery.myTimer = myTimer;
        hud = torch.AddComponent<Battery_Detector>();
        hud.stateImages = Enumerable.Range(0, 5).Select(state => new Texture2D("battery " + state)).ToArray();
        return battery;
    }

    [Fact]
    public void TheTorchDrainsWhileOnStepsTheHudAndTAddsAMinute()
    {
        // Starting at 100.5, one second of draining leaves about 99.5, which the theory below
        // places in state 1 with intensity 2.
        Battery_Images battery = Torch(100.5f, out Battery_Detector hud);
        PlayerLoop.Run(1);
        Assert.Equal(1, hud.playerState);
        Assert.Equal(2f, battery.Flashlight.intensity);
        Assert.EndsWith("battery 1", GUI.Drawn.Single());
        // With the light off, the timer must not drain: it is read here and compared after another
        // second.
        battery.Flashlight.enabled = false;
        float left = battery.myTimer;
        PlayerLoop.Run(1);
        Assert.Equal(left, battery.myTimer);
        // Pressing T for one frame is expected to add exactly 60 seconds (about 99.5 to 159.5),
        // which puts the battery back in state 0 at intensity 3.
        Press(KeyCode.T, 0.04f);
        Assert.Equal(left + 60, battery.myTimer, 3);
        Assert.Equal(0, hud.playerState);
        Assert.Equal(3f, battery.Flashlight.intensity);
    }

    /// <summary>
    /// Each row is a timer value just inside one band, checked after a single frame: 101 gives
    /// state 0 at 3, 99 gives 1 at 2, 79 gives 2 at 1.8, 59 gives 3 at 1.5, 39 gives 4 at 1.
    /// </summary>
    [Theory]
    [InlineData(101, 0, 3f)]
    [InlineData(99, 1, 2f)]
    [InlineData(79, 2, 1.8f)]
    [InlineData(59, 3, 1.5f)]
    [InlineData(39, 4, 1f)]
    public void EachBatteryStepHasItsStateAndIntensity(float myTimer, float state, float intensity)
    {
        Battery_Images battery = Torch(myTimer, out Battery_Detector hud);
        PlayerLoop.Step();
        Assert.Equal(state, hud.playerState);
        Assert.Equal(intensity, battery.Flashlight.intensity);
    }

    [Fact]
    public void OneMineExplodesUnderThePlayerAndTheOtherSendsHimBack()
    {
        // The player at (0, 1, 0) already overlaps the trigger at (0, 0.5, 0) on the first frame.
        // The "Mine" shell is a separate object whose renderer the explosion is expected to switch
        // off.
        CharacterController player = Player();
        MeshRenderer shell = Make("Mine").AddComponent<MeshRenderer>();
        GameObject mine = Make("Mine Trigger");
        Box(mine, 0, 0.5f, 0, trigger: true);
        mine.AddComponent<AudioSource>();
        ParticleSystem particles = mine.AddComponent<ParticleSystem>();
        Add<MineExplode>(mine);
        PlayerLoop.Step();
        Assert.True(particles && particles.isPlaying);
        Assert.Contains("[sound] Mine Trigger: Hurt", Log);
        Assert.Contains("[sound] Mine Trigger: Explosion", Log);
        Assert.False(shell.enabled);

        // The shell is turned back on so the second half can show that the other mine hides it
        // too.
        shell.enabled = true;
        GameObject other = Make("Mine Splode");
        Box(other, 3, 0.5f, 0, trigger: true);
        MineSplode splode = other.AddComponent<MineSplode>();
        splode.player = player.transform;
        splode.destination = Make("Checkpoint").transform;
        splode.destination.position = V(-10, 1, 0);
        // Five half-unit steps carry the player along +x into the trigger centred at x 3, after
        // which he is expected to sit exactly at the checkpoint.
        Walk(player, V(0.5f, 0, 0), 5);
        Assert.Equal(V(-10, 1, 0), player.transform.position);
        Assert.False(shell.enabled);
    }

    [Fact]
    public void ADoorSwingsOpenAndShutWithOneDoorSoundAtATime()
    {
        // Door() sets a yaw of 180, and the second door is turned to 0. Opening is expected to
        // turn each by −90 degrees: 180 to 90, and 0 to 270 once wrapped. Closing brings them back
        // to 180 and 0.
        DoorOpen door = Door(tag: "Untagged");
        DoorOpen low = Door(tag: "Untagged");
        low.transform.eulerAngles = Vector3.zero;
        PlayerLoop.Step();
        door.open = low.open = true;
        PlayerLoop.Run(2);
        Assert.Equal(90, door.transform.eulerAngles.y, 0);
        Assert.Equal("(0.0, 270.0, 0.0)", low.transform.eulerAngles.ToString());
        door.open = low.open = false;
        PlayerLoop.Run(2);
        Assert.Equal(180, door.transform.eulerAngles.y, 0);
        Assert.Equal("(0.0, 0.0, 0.0)", low.transform.eulerAngles.ToString());

        // An open and a close sound requested back to back must log only once. After 1.1 seconds a
        // close sound is accepted again.
        SoundController sounds = Sounds();
        sounds.DoorOpen();
        sounds.DoorClose();
        Assert.Single(Regex.Matches(Log, @"\[sound\] Sound Controller"));
        PlayerLoop.Run(1.1f);
        sounds.DoorClose();
        Assert.Contains("[sound] Sound Controller: doorCloseSounds", Log);
    }

    [Fact]
    public void DoorAnimationsPlayOnEnteringLeavingAndLookingAtThem()
    {
        // Starting at z −5, two half-unit steps bring the player to z −4, the edge of the 2-unit
        // trigger around z −3. Three unit steps back take him out again, which plays the close
        // clip.
        CharacterController player = Player(0, 1, -5);
        Animated(Make("Door1"), "Door1Anim", "Door1AnimClose");
        GameObject zone = Make("Door Zone");
        Box(zone, 0, 1, -3, trigger: true, size: 2);
        zone.AddComponent<OpenDoor1>();
        Walk(player, V(0, 0, 0.5f), 2);
        Assert.Contains("[animation] Door1: Door1Anim", Log);
        Walk(player, V(0, 0, -1), 3);
        Assert.Contains("[animation] Door1: Door1AnimClose", Log);

        // The eye at the origin looks along +z at the gym door two units ahead. The hall door is
        // also tagged "Door" but has no collider, and it must never be logged.
        GameObject eye = Eye();
        eye.AddComponent<RaycastOpen>();
        Animated(Make("Hall Door", "Door"), "Door_Open", "Door_Close");
        GameObject gym = Ahead("Door", "Gym Door");
        Animated(gym, "Door_Open", "Door_Close");
        PlayerLoop.Step();
        Assert.Contains("[animation] Gym Door: Door_Open", Log);
        Assert.DoesNotContain("Door_Close", Log);
        // Moving both by twelve units keeps the door two units ahead of the eye, and the next
        // frame is expected to play the close clip instead.
        eye.transform.position = V(0, 1.6f, 12);
        gym.transform.position = V(0, 1.6f, 14);
        PlayerLoop.Step();
        Assert.Contains("[animation] Gym Door: Door_Close", Log);
        Assert.DoesNotContain("Hall Door", Log);
    }
}
