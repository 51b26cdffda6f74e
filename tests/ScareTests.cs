/*
 * Checks the scare scripts that react to the player or a tagged body entering a trigger zone.
 * Zones made with Zone<T> fire on the first PlayerLoop.Step after Player(), so each test asserts
 * the immediate effects first and then runs loop time forward to check the delayed ones. Speaker
 * and Animated give objects an audio source or animation, and plays then appear in Log as "[sound]
 * name: clip" or "[animation] name: clip", which most assertions search for. Cumulative loop times
 * are given in the comments where several stages follow one another.
 */
using UnityEngine;
using Xunit;

public class ScareTests : Scene
{
    [Fact]
    public void TheBasementPhoneOpensTheDoors()
    {
        // The fuel script is disabled so only the scare's own call can set easelScare1.
        Raycast_FuelMission fuel = Eye().AddComponent<Raycast_FuelMission>();
        fuel.enabled = false;
        Player();
        BasementScaresArray scare = Zone<BasementScaresArray>("Phone Zone");
        scare.soundController = Sounds();
        foreach (GameObject sound in new[] { scare.notificationSound, scare.bgaudioTrigger, scare.backgroundAudio }) Speaker(sound);
        scare.basementDoor = Door("Basement Door").gameObject;
        // The baggage door starts untagged so the later "Door" tag shows UnlockDoor retagged it.
        scare.baggageroomDoor = Door("Baggage Door", "Untagged").gameObject;
        PlayerLoop.Step();
        Assert.True(scare.mobilePhoneBox.activeSelf && scare.notificationSound.activeSelf);
        Assert.Contains("[sound] notificationSound: notificationSound", Log);
        // About two seconds after entering, the phone box and scare collider are gone and the
        // basement door is open with the background audio playing.
        PlayerLoop.Run(2.1f);
        Assert.False(scare.mobilePhoneBox.activeSelf || scare.scareCollider.activeSelf);
        Assert.True(scare.basementDoor.GetComponent<DoorOpen>().open);
        Assert.Contains("[sound] backgroundAudio: backgroundAudio", Log);
        // UnlockDoor is called directly here, not from a trigger.
        scare.UnlockDoor();
        Assert.True(scare.baggageroomDoor.GetComponent<DoorOpen>().open && fuel.easelScare1 && scare.easelObject.activeSelf);
        Assert.Equal("Door", scare.baggageroomDoor.tag);
    }

    [Fact]
    public void ScaresOnEnteringRunTheirTimelines()
    {
        GameObject eye = Eye();
        Speaker(eye);
        Player();
        BasementSound basement = Zone<BasementSound>("Basement Sound");
        // The basement background is playing before the step so the test can show entering stops
        // it and plays the quiet track.
        Speaker(basement.backgroundSound).Play();
        Speaker(basement.backgroundQuiet);
        Speaker(basement.pipeDrop);
        CeilingScareTrigger ceiling = Zone<CeilingScareTrigger>("Ceiling");
        ceiling.rb = Make("Body 1").AddComponent<Rigidbody>();
        ceiling.rb1 = Make("Body 2").AddComponent<Rigidbody>();
        ceiling.rb2 = Make("Body 3").AddComponent<Rigidbody>();
        DoorBang bang = Zone<DoorBang>("Door Bang");
        bang.gameObject.AddComponent<AudioSource>();
        Animated(bang.door, "Bang");
        EnemyAppears_Lightsoff blackout = Zone<EnemyAppears_Lightsoff>("Blackout");
        EnemySpawnOff spawnOff = Zone<EnemySpawnOff>("Spawn Off");
        // The enemy starts active so the test can show entering turns it off along with the zone.
        spawnOff.enemy.SetActive(true);
        EnemySpawn_Cabin cabin = Zone<EnemySpawn_Cabin>("Cabin Spawn");
        Speaker(cabin.gameObject);
        Flashback_Cabin flashback = Zone<Flashback_Cabin>("Flashback");
        flashback.mainCamera = eye;
        Flashback_Playground playground = Zone<Flashback_Playground>("Playground");
        playground.mainCamera = eye;

        PlayerLoop.Step();
        Assert.True(basement.enemy.activeSelf && ceiling.monster.activeSelf && ceiling.audioMon.activeSelf && cabin.enemy.activeSelf);
        Assert.False(basement.backgroundSound.audio.isPlaying || spawnOff.enemy.activeSelf || spawnOff.gameObject.activeSelf);
        Assert.Contains("[sound] backgroundQuiet: backgroundQuiet", Log);
        // Entering pushes the first body up at 4 and the third down at -4.
        Assert.Equal(4, ceiling.rb.velocity.y, 3);
        Assert.Equal(-4, ceiling.rb2.velocity.y, 3);
        Assert.Contains("[sound] Cabin Spawn: Cabin Spawn", Log);
        Assert.True(cabin.shockCollider2.activeSelf);
        Assert.False(cabin.gameObject.activeSelf);
        // Cumulative times: flash at 1.6 seconds, pipe drop at 2.1, door bang at pitch 2 at 5.1,
        // and the flashback and swing are off with the blackout on at 7.1.
        PlayerLoop.Run(1.6f);
        Assert.Contains("[sound] Main Camera: flashSound", Log);
        Assert.True(flashback.object3.activeSelf && playground.roundAbout.activeSelf && playground.swing.activeSelf);
        PlayerLoop.Run(0.5f);
        Assert.Contains("[sound] pipeDrop: pipeDrop", Log);
        PlayerLoop.Run(3);
        Assert.Contains("[animation] door: Bang", Log);
        Assert.Equal(2, bang.audio.pitch);
        PlayerLoop.Run(2);
        Assert.False(flashback.object1.activeSelf || playground.swing.activeSelf);
        Assert.True(blackout.enemyObject.activeSelf && blackout.timedBlackout.activeSelf);
        // At 10.1 seconds the new background is on, at 15.1 the ceiling zone is gone, and at 24.1
        // the blackout ends while the enemy stays.
        PlayerLoop.Run(3);
        Assert.True(bang.backgroundAudioNew.activeSelf);
        PlayerLoop.Run(5);
        Assert.False(ceiling.gameObject.activeSelf);
        PlayerLoop.Run(9);
        Assert.False(blackout.timedBlackout.activeSelf);
        Assert.True(blackout.enemyObject.activeSelf);
    }

    [Fact]
    public void ScreamsSoundsAndPromptsOnEntering()
    {
        Player();
        ScreamTrigger scream = Zone<ScreamTrigger>("Scream Zone");
        Speaker(scream.screamTrigger);
        Add<ScreamSound>(scream.screamTrigger);
        SBCollider scared = Zone<SBCollider>("Scared");
        Speaker(scared.gameObject);
        PlayAudio upper = Zone<PlayAudio>("Upper Audio");
        Speaker(upper.audioObject);
        upper.schoolUpper = true;
        FindGenerator find = Zone<FindGenerator>("Find Generator");
        find.findGenGUI.SetActive(true);
        ColliderAppear appear = Zone<ColliderAppear>("Appear");
        SoundTrigger sound = Zone<SoundTrigger>("Sound Zone");
        sound.soundController = Sounds();
        // The carrier starts at z 5, tagged SoundTrigger, and a velocity of -10 along z carries it
        // into the sound zone; the player does not set it off.
        GameObject carrier = Make("Carrier", "SoundTrigger");
        Box(carrier, 0, 1, 5).gameObject.AddComponent<Rigidbody>().velocity = V(0, 0, -10);

        PlayerLoop.Step();
        Assert.Contains("[sound] screamTrigger: screamSound", Log);
        Assert.Contains("[sound] Scared: audioScared", Log);
        Assert.Contains("[sound] audioObject: audioObject", Log);
        Assert.True(upper.enemy.activeSelf && upper.lowerCollider.activeSelf && find.findGeneratorGUI.activeSelf && appear.appearCollider.activeSelf);
        Assert.False(upper.gameObject.activeSelf || appear.gameObject.activeSelf);
        // By 1.7 seconds both the Scared object and the sound trigger's audio object are
        // destroyed.
        PlayerLoop.Run(1.7f);
        Assert.False(scared);
        Assert.False(sound.audioObj);
        // The generator prompts and the zone are gone by 10 seconds in total.
        PlayerLoop.Run(8.3f);
        Assert.False(find.findGeneratorGUI.activeSelf || find.findGenGUI.activeSelf || find.gameObject.activeSelf);
    }

    [Fact]
    public void DoorsAndGatesCloseBehindThePlayer()
    {
        Player();
        ShackDoorClose shack = Zone<ShackDoorClose>("Shack");
        Animated(shack.door, "DoorClose");
        Speaker(shack.doorCloseSound);
        SchoolGateClose gate = Zone<SchoolGateClose>("Gate");
        Speaker(gate.gameObject);
        Animated(gate.gateLeft, "GateLeftClose");
        Animated(gate.gateRight, "GateRightClose");
        ElevatorDoorClose lift = Zone<ElevatorDoorClose>("Lift");
        lift.gameObject.AddComponent<AudioSource>().playOnAwake = false;
        lift.liftDoorCol.SetActive(true);
        Animated(lift.door1, "LiftDoorClose1");
        Animated(lift.door2, "LiftDoorClose2");
        SchoolUpperEnemyDis stairs = Zone<SchoolUpperEnemyDis>("Stairs");
        Animated(stairs.stairDoor, "SchoolUpperDoorClose");
        Animated(stairs.enemy, "EnemyUpperAttack");
        Speaker(stairs.doorSlam);
        PlayerLoop.Step();
        Assert.Contains("[animation] door: DoorClose", Log);
        Assert.Contains("[sound] doorCloseSound: doorCloseSound", Log);
        Assert.Contains("[animation] gateRight: GateRightClose", Log);
        Assert.Contains("[sound] Gate: Gate", Log);
        // Each closing zone disables its own collider or lift collider, so none can fire twice.
        Assert.False(shack.collider.enabled || gate.collider.enabled || lift.liftDoorCol.activeSelf);
        Assert.Contains("[animation] door2: LiftDoorClose2", Log);
        // The player alone does not set off the stairs zone.
        Assert.DoesNotContain("SchoolUpperDoorClose", Log);

        // A rigid body tagged EnemyDis at the origin sets it off: the enemy attacks and the door
        // slams.
        GameObject enemy = Make("Enemy", "EnemyDis");
        Box(enemy, 0, 1, 0).gameObject.AddComponent<Rigidbody>();
        PlayerLoop.Step();
        Assert.Contains("[animation] enemy: EnemyUpperAttack", Log);
        Assert.Contains("[sound] doorSlam: doorSlam", Log);
        // Three seconds later the stairs script is destroyed and the lift door sound has played;
        // by 8 seconds the lift zone is inactive.
        PlayerLoop.Run(3);
        Assert.False(stairs);
        Assert.Contains("[sound] Lift: doorSound", Log);
        PlayerLoop.Run(5);
        Assert.False(lift.gameObject.activeSelf);
    }

    [Fact]
    public void TriggersFreezeThePlayer()
    {
        GameObject eye = Eye();
        HeadBob bob = eye.AddComponent<HeadBob>();
        CharacterController player = Player();
        FPSInputController input = player.gameObject.AddComponent<FPSInputController>();
        player.gameObject.AddComponent<CharacterMotor>();
        PlayerFootsteps steps = player.gameObject.AddComponent<PlayerFootsteps>();
        steps.singleFootstep = true;
        steps.mainCamera = eye;
        Zone<CharacterFreeze>("Freeze");
        // The security script is disabled so only the drag trigger changes its fields.
        SecurityMission grid = eye.AddComponent<SecurityMission>();
        grid.enabled = false;
        CameraDragTrigger drag = Zone<CameraDragTrigger>("Drag");
        drag.securityMission = grid;
        drag.layingMan.SetActive(true);
        drag.findFilterUI.SetActive(true);
        PlayerLoop.Step();
        // The freeze zone turns off head bob, input, controller and footsteps.
        Assert.False(bob.enabled || input.enabled || player.enabled || steps.enabled);
        // The drag trigger swaps the laying man for the standing man, hides the filter prompt,
        // marks the gas mask collected, sets the ray length to 25 and deactivates itself.
        Assert.True(drag.standingMan.activeSelf && drag.sound.activeSelf && grid.gasmaskCollected);
        Assert.False(drag.layingMan.activeSelf || drag.findFilterUI.activeSelf || drag.gameObject.activeSelf);
        Assert.Equal(25, grid.rayLength);
    }

    [Fact]
    public void TheClassroomComputerSwapsItsScreenOrScaresAndTheBackgroundComesBack()
    {
        ComputerOn plain = Add<ComputerOn>(Make("Computer"));
        plain.on = true;
        GameObject scary = Make("Scary Computer");
        scary.AddComponent<AudioSource>();
        ComputerOn scare = Add<ComputerOn>(scary);
        scare.isScare = true;
        Speaker(scare.backgroundAudio).Play();
        scare.computerRoomInCollider.SetActive(true);
        ClassRoomTrigger outside = Add<ClassRoomTrigger>(scare.computerRoomOutCollider);
        outside.backgroundAudio = scare.backgroundAudio;
        // The plain computer swaps screens and disables itself on the first step; the scary one
        // waits until on is set.
        PlayerLoop.Step();
        Assert.True(plain.newScreen.activeSelf);
        Assert.False(plain.oldScreen.activeSelf || plain.enabled);
        Assert.True(scare.enabled);
        scare.on = true;
        // The scare stops the background audio and swaps the inner collider for the outer one.
        PlayerLoop.Step();
        Assert.True(scare.playedOnce && scare.newScreen.activeSelf && scare.computerRoomOutCollider.activeSelf);
        Assert.False(scare.backgroundAudio.audio.isPlaying || scare.computerRoomInCollider.activeSelf);
        Assert.Contains("[sound] Scary Computer: shockSound", Log);
        // After 69 seconds the background audio is back, the scare script is disabled and the
        // outer trigger is inactive.
        PlayerLoop.Run(69);
        Assert.True(scare.backgroundAudio.audio.isPlaying);
        Assert.False(scare.enabled || outside.gameObject.activeSelf);

        CharacterController player = Player(0, 1, -3);
        ClassRoomTrigger inside = Zone<ClassRoomTrigger>("Classroom");
        inside.backgroundAudio.SetActive(true);
        // Walking into the classroom zone leaves the background on while ifcolliderIn is false.
        Walk(player, V(0, 0, 1), 3);
        Assert.True(inside.backgroundAudio.activeSelf);
        // With ifcolliderIn set, leaving and entering again turns the background off.
        inside.ifcolliderIn = true;
        Walk(player, V(0, 0, -3), 1);
        Walk(player, V(0, 0, 3), 1);
        Assert.False(inside.backgroundAudio.activeSelf);
    }
}
