/*
 * Drives the room scripts through their scripted sequences and checks the results through object
 * activity, tags, component flags and the shared Log text. Each test builds its objects with the
 * Scene helpers, then moves time forward with PlayerLoop.Step or PlayerLoop.Run and gives input
 * with Press or Walk, asserting after each advance so the order of events is pinned as well as the
 * outcome. Look-and-use interactions are driven by changing the tag of the object returned by
 * Ahead, so one object serves as each interactable in turn. EndTrigger builds the lift setup
 * shared by the last two tests.
 */
using UnityEngine;
using Xunit;

public class RoomTests : Scene
{
    [Fact]
    public void ThePlankStartsTheJackInTheBoxAndTheEaselScaresOnce()
    {
        GameObject eye = Eye();
        SoundController sounds = Sounds();
        Kindergarten_Ray kindergarten = Add<Kindergarten_Ray>(eye);
        kindergarten.soundController = sounds;
        kindergarten.door = Door("Kindergarten Door").gameObject;
        // The box is switched on here so the later checks show what the script changes, not what
        // the scene started with.
        kindergarten.jackinBox.SetActive(true);
        Animation box = Animated(kindergarten.jackinBox, "JackInTheBox");
        // The speed component starts disabled so the later assertion proves the sequence enabled
        // it and that its 0.5 speed reached the JackInTheBox clip.
        AnimSpeed speed = kindergarten.jackinBox.AddComponent<AnimSpeed>();
        speed.animName = "JackInTheBox";
        speed.animSpeed = 0.5f;
        speed.enabled = false;
        // The crank is already playing so the test can later prove the sequence stopped it.
        Animated(kindergarten.handle, "Crank").Play();
        // After one step the plank loses its tag, so it can start the sequence only once; the door
        // is also untagged until the sequence ends.
        GameObject plank = kindergarten.raycast1 = Ahead("Plank", "Plank");
        PlayerLoop.Step();
        Assert.False(kindergarten.removeObjects.activeSelf || kindergarten.radio.activeSelf);
        Assert.True(kindergarten.jackBox.activeSelf && kindergarten.wallBlocker.activeSelf);
        Assert.Equal("Untagged", plank.tag);
        Assert.Equal("Untagged", kindergarten.door.tag);
        // By this check about 20 seconds of loop time have run: the box animation is logged and
        // the crank has stopped.
        PlayerLoop.Run(20.02f);
        Assert.Contains("[animation] jackinBox: JackInTheBox", Log);
        Assert.True(speed.enabled);
        Assert.Equal(0.5f, box["JackInTheBox"].speed);
        Assert.False(kindergarten.handle.animation.isPlaying);
        // About 30.3 seconds in total (20.02 + 10.3): the door is usable again, tagged "Door", and
        // the easel stage is armed.
        PlayerLoop.Run(10.3f);
        Assert.Equal("Door", kindergarten.door.tag);
        Assert.True(kindergarten.easelCollider.activeSelf && kindergarten.changeEasel.activeSelf && kindergarten.radio.activeSelf);
        Assert.False(kindergarten.blackPlane.activeSelf || kindergarten.wallBlocker.activeSelf);

        // Retagging the look target to EaselScare runs the second stage; the script then disables
        // itself and its easel collider, so this scare fires once.
        plank.tag = "EaselScare";
        PlayerLoop.Step();
        Assert.True(sounds.paintingScare.activeSelf && kindergarten.endCollider.activeSelf);
        Assert.False(kindergarten.easelCollider.activeSelf || kindergarten.enabled);
    }

    [Fact]
    public void KindergartenTriggersOpenTheShutterAndPlayAndStopTheMusic()
    {
        CharacterController player = Player();
        SoundController sounds = Sounds();
        Kindergarten_Script first = null, music = null, stop = null, shut = null;
        // Four trigger zones sit at z 2, 4, 6 and 8, each with a single flag, so walking forward
        // fires them in that order.
        foreach (int z in new[] { 2, 4, 6, 8 })
        {
            GameObject zone = Make("Zone " + z);
            Box(zone, 0, 1, z, trigger: true);
            Kindergarten_Script script = Add<Kindergarten_Script>(zone);
            script.soundController = sounds;
            if (z == 2) (first = script).firstCollider = true;
            if (z == 4) (music = script).kinderMusic = true;
            if (z == 6) (stop = script).stopMusic = true;
            if (z == 8) (shut = script).turnOff = true;
        }
        // The stop zone gets the music zone's audio object, so stopping acts on the same source
        // that played the lullaby.
        stop.audioObject = music.audioObject;
        music.audioObject.AddComponent<AudioSource>().clip = new AudioClip("lullaby", 60);
        // Ten steps of 0.5 along z add 5 units, enough to enter the zones at z 2 and 4; the eight
        // steps below add 4 more and reach the zones at 6 and 8.
        Walk(player, V(0, 0, 0.5f), 10);
        Assert.True(first.openShutter.activeSelf && first.artStore.activeSelf && first.colliderKinder.activeSelf);
        // The first zone deactivates itself once it has opened the shutter, so it cannot fire
        // again.
        Assert.False(first.gameObject.activeSelf);
        Assert.Contains("[sound] audioObject: lullaby", Log);
        Assert.True(music.colliderMusic.activeSelf);
        Walk(player, V(0, 0, 0.5f), 8);
        Assert.False(music.audioObject.audio.isPlaying);
        Assert.True(sounds.radioOff.activeSelf);
        Assert.True(shut.normalShutter.activeSelf && shut.gameObject.activeSelf);
        Assert.False(shut.openShutter.activeSelf);
    }

    [Fact]
    public void TheLaundryRoomOpensTheBodyRoomThenTheTentButtonAndTheLift()
    {
        GameObject eye = Eye();
        eye.AddComponent<AudioSource>().playOnAwake = false;
        eye.AddComponent<HeadBob>();
        SoundController sounds = Add<SoundController>(eye);
        LaundryRoom_Interaction laundry = Add<LaundryRoom_Interaction>(eye);
        // With a two-second wait, Run(2.1f) stops just past it: the body room and box sound appear
        // and the normal door is opened and untagged.
        laundry.waitTimer = 2;
        laundry.normalDoor = Door("Laundry Door").gameObject;
        Animated(laundry.secretDoor, "SecretDoor");
        Animated(laundry.door1, "LiftDoor1");
        Animated(laundry.door2, "LiftDoor2");
        laundry.buttonAudio.AddComponent<AudioSource>().clip = new AudioClip("button", 1);
        // The fade overlay starts transparent black and its script disabled; the lift stage
        // enables it, and it fades over 2 seconds before loading "School".
        laundry.fadeOut.SetActive(true);
        Renderer overlay = laundry.fadeOut.AddComponent<MeshRenderer>();
        overlay.material.color = new Color(0, 0, 0, 0);
        FadeOutScript fade = Add<FadeOutScript>(laundry.fadeOut);
        fade.enabled = false;
        fade.laundry = true;
        fade.seconds = 2;
        fade.level = "School";
        Animated(fade.janitorDoor, "OpenDoorLight");
        GameObject player = Player(0, 1, -5).gameObject;
        // Input, motor and footsteps start disabled; later checks show the body-room stage turns
        // footsteps back on once the scare is over.
        player.AddComponent<FPSInputController>().enabled = false;
        player.AddComponent<CharacterMotor>().enabled = false;
        PlayerFootsteps steps = player.AddComponent<PlayerFootsteps>();
        steps.enabled = false;
        steps.singleFootstep = true;
        steps.mainCamera = eye;
        BodyRoomScript body = Add<BodyRoomScript>(laundry.bodyRoom);
        body.soundController = sounds;
        body.mainCamera = eye;
        body.player = player;
        body.bodyDoor = Door("Body Door").gameObject;
        GameObject thing = Ahead("Tent", "Thing");
        PlayerLoop.Run(2.1f);
        Assert.True(laundry.bodyRoom.activeSelf && laundry.boxSound.activeSelf);
        Assert.True(laundry.normalDoor.GetComponent<DoorOpen>().open);
        Assert.Equal("Untagged", laundry.normalDoor.tag);
        // Pressing E before the scare has finished plays no button sound.
        Press(KeyCode.E);
        Assert.DoesNotContain("button", Log);
        // About 5.6 seconds in, the eating and janitor sounds are on; one more second brings
        // hasScared, the moved machines and the open body door.
        PlayerLoop.Run(3.5f);
        Assert.True(sounds.eatingSound.activeSelf && sounds.janitor3dSound.activeSelf);
        PlayerLoop.Run(1);
        Assert.True(laundry.hasScared && steps.enabled && body.movedMachines.activeSelf && body.ambientLight.activeSelf);
        Assert.True(body.bodyDoor.GetComponent<DoorOpen>().open);
        Assert.False(body.blackOut.activeSelf || body.startedMachines.activeSelf);
        Assert.True(laundry.questionMarkGUI.activeSelf && laundry.crosshairHigh.activeSelf);
        // Untagging the target hides the question mark and high crosshair; it is then tagged
        // "Tent" again for the button press.
        thing.tag = "Untagged";
        PlayerLoop.Step();
        Assert.False(laundry.questionMarkGUI.activeSelf || laundry.crosshairHigh.activeSelf);
        thing.tag = "Tent";

        // The tent button plays its sound and clears hasScared; the secret door opens three
        // seconds later.
        Press(KeyCode.E);
        Assert.Contains("[sound] buttonAudio: button", Log);
        Assert.False(laundry.hasScared);
        PlayerLoop.Run(3);
        Assert.Contains("[animation] secretDoor: SecretDoor", Log);
        Assert.True(laundry.doorSound.activeSelf);

        thing.tag = "BlockedDoor";
        Press(KeyCode.E);
        Assert.True(sounds.blockedDoorSound.activeSelf);
        thing.tag = "Elevator";
        // After this press with 3.1, the lift collider, lift audio and fade are on and door2 has
        // animated.
        Press(KeyCode.E, 3.1f);
        Assert.True(laundry.liftDoorCol.activeSelf && laundry.liftdoorAudio.activeSelf && fade.enabled);
        Assert.Contains("[animation] door2: LiftDoor2", Log);
        // The janitor door and scare follow 1.6 seconds later; 2 more seconds take the overlay
        // alpha to 1, and 4.5 more load "School".
        PlayerLoop.Run(1.6f);
        Assert.Contains("[animation] janitorDoor: OpenDoorLight", Log);
        Assert.True(fade.janitorScare.activeSelf);
        PlayerLoop.Run(2);
        Assert.Equal(1, overlay.material.color.a);
        PlayerLoop.Run(4.5f);
        Assert.Equal("School", Application.loadedLevelName);
    }

    [Fact]
    public void TheJanitorRoomShutsThePlayerInAndTheChuteIsUsedOnce()
    {
        // The player is placed where the janitor trigger at the origin will contain it, so the
        // trigger fires on its first step.
        Player();
        GameObject eye = Eye();
        SoundController sounds = Sounds();
        PersistentRaycast_Interaction look = Add<PersistentRaycast_Interaction>(eye);
        look.soundController = sounds;
        JanitorRoom room = Add<JanitorRoom>(eye);
        room.enabled = false;
        room.soundController = sounds;
        room.rayCastController = look;
        Animated(room.laundryChute, "Chute");
        GameObject mask = Make("Gas Mask");
        GasMaskController gasMask = mask.AddComponent<GasMaskController>();
        gasMask.soundController = sounds;
        // One step turns the gas mask and its breathing sound on, so the trigger's effect on them
        // can be checked.
        PlayerLoop.Step();
        Assert.True(gasMask.gasmaskOn && sounds.gasmaskBreath.activeSelf);
        GameObject zone = Make("Janitor Trigger");
        Box(zone, 0, 1, 0, trigger: true);
        JanitorRoomTrigger trigger = Add<JanitorRoomTrigger>(zone);
        trigger.janitorDoor = Door("Janitor Door").gameObject;
        // The door starts open to show the trigger closes it and retags it BlockedDoor, shutting
        // the player in.
        trigger.janitorDoor.GetComponent<DoorOpen>().open = true;
        trigger.mainCamera = eye;
        trigger.gasMaskController = mask;
        trigger.torch.SetActive(true);
        PlayerLoop.Step();
        Assert.False(trigger.janitorDoor.GetComponent<DoorOpen>().open);
        Assert.Equal("BlockedDoor", trigger.janitorDoor.tag);
        Assert.True(room.enabled);
        // Entering also turns off the gas mask, its breathing sound and the torch, and enables the
        // room script.
        Assert.False(gasMask.gasmaskOn || gasMask.enabled || sounds.gasmaskBreath.activeSelf || trigger.torch.activeSelf);

        // Looking at the chute shows the question mark and the high crosshair.
        room.laundryChuteCollider = Ahead("Chute", "Chute");
        PlayerLoop.Step();
        Assert.True(room.questionMarkGUI.activeSelf && look.crosshairHigh.activeSelf);
        // Using the chute plays its animation and untags the collider, so it can be used once.
        Press(KeyCode.E);
        Assert.Contains("[animation] laundryChute: Chute", Log);
        Assert.Equal("Untagged", room.laundryChuteCollider.tag);
        Assert.False(room.questionMarkGUI.activeSelf);
    }

    [Fact]
    public void TheScienceRoomComputersCallTheLift()
    {
        GameObject eye = Eye();
        eye.AddComponent<AudioSource>().playOnAwake = false;
        SoundController sounds = Add<SoundController>(eye);
        Science_Interaction science = Add<Science_Interaction>(eye);
        science.liftLight.AddComponent<MeshRenderer>();
        Animated(science.elevDoor1, "LiftDoor_EndGame1");
        Animated(science.elevDoor2, "LiftDoor_EndGame2");
        GameObject thing = Ahead("Tent", "Computer");
        // While canUse1 is false the computer ignores E and the text screen stays off.
        Press(KeyCode.E);
        Assert.False(science.textScreen.activeSelf);
        science.canUse1 = true;
        Press(KeyCode.E);
        Assert.True(science.textScreen.activeSelf && science.projectorLight.activeSelf && science.endgameCollider.activeSelf);
        Assert.True(science.canUse2 && sounds.computerClick.activeSelf && sounds.projectorSound.activeSelf);
        // Each retag and press runs the next step: shutter shows the report and allows the lift,
        // and the input pad turns the lift light red and moves the lift.
        thing.tag = "Shutter";
        Press(KeyCode.E);
        Assert.True(science.reportScreen.activeSelf && science.secondNote.activeSelf && science.useElevator);
        thing.tag = "InputPad";
        Press(KeyCode.E);
        Assert.Same(science.redTex, science.liftLight.renderer.material.mainTexture);
        Assert.True(sounds.elevatorMove.activeSelf);
        // The lift doors open 13 seconds after the input pad, and their sound is off again 5
        // seconds later.
        PlayerLoop.Run(13);
        Assert.Contains("[animation] elevDoor2: LiftDoor_EndGame2", Log);
        Assert.True(science.doorSound.activeSelf);
        PlayerLoop.Run(5);
        Assert.False(science.doorSound.activeSelf);

        // The same script also opens plain doors and plays the blocked sound on blocked ones.
        thing.tag = "Door";
        DoorOpen door = thing.AddComponent<DoorOpen>();
        Press(KeyCode.E);
        Assert.True(door.open);
        thing.tag = "BlockedDoor";
        Press(KeyCode.E);
        Assert.True(sounds.blockedDoorSound.activeSelf);
    }

    /// <summary>
    /// Puts the lift trigger at the origin, containing the player, with the eye at (0, 1.6, 5); the
    /// helper's own Science_Interaction is disabled so it does nothing unless a test sets flags on
    /// it.
    /// </summary>
    static EndGameTrigger EndTrigger(out GameObject eye, out CharacterController player)
    {
        player = Player();
        player.gameObject.AddComponent<FPSInputController>();
        player.gameObject.AddComponent<PlayerFootsteps>().enabled = false;
        eye = Eye(0, 1.6f, 5);
        eye.AddComponent<HeadBob>();
        GameObject lift = Make("Lift");
        Box(lift, 0, 1, 0, trigger: true);
        EndGameTrigger end = Add<EndGameTrigger>(lift);
        end.cam = eye.camera;
        end.player = player.gameObject;
        end.soundController = Sounds();
        end.interactionScript = Add<Science_Interaction>(Make("Science Room"));
        end.interactionScript.enabled = false;
        return end;
    }

    [Fact]
    public void TheEndGameLiftClosesShakesAndFadesToWhite()
    {
        EndGameTrigger end = EndTrigger(out GameObject eye, out CharacterController player);
        // endGame selects the closing, shaking and fading sequence for this trigger.
        end.endGame = true;
        Animated(end.elevDoor1, "LiftDoor_EndGameClose1");
        Animated(end.elevDoor2, "LiftDoor_EndGameClose2");
        Animated(end.redLight, "Alarm");
        end.gasFilling.AddComponent<AudioSource>().clip = new AudioClip("gas", 10);
        end.fadeWhite.SetActive(true);
        end.fadeWhite.AddComponent<MeshRenderer>();
        FadeOut_EndGame fade = end.fadeWhite.AddComponent<FadeOut_EndGame>();
        fade.enabled = false;
        fade.timer = 5;
        fade.level = "Credits";
        // As in the scene: the camera's look-and-use script shares the crosshair, and the lift wall is in its ray.
        Science_Interaction look = end.interactionScript = eye.AddComponent<Science_Interaction>();
        // The look script's normal crosshair is the trigger's crosshair, so checking it stays off
        // shows the look script does not restore it.
        look.crosshairNorm = end.crossHair;
        look.crosshairHigh = Make("crosshairHigh", active: false);
        end.crossHair.SetActive(true);
        // The wall at z 7 lies in front of the eye at z 5, giving the look script something to
        // hit.
        Box(Make("Lift Wall"), 0, 1.6f, 7);
        // The first step flushes the toilet and takes control away: crosshair, controller and head
        // bob are all off.
        PlayerLoop.Step();
        Assert.True(end.toiletFlush.activeSelf);
        Assert.False(end.crossHair.activeSelf || player.enabled || eye.GetComponent<HeadBob>().enabled);
        PlayerLoop.Run(1);
        Assert.False(end.crossHair.activeSelf);
        // Cumulative times: doors close by 9 seconds, the eye shakes by 30.5, the alarm is on by
        // 33.5, gas is heard and the shake has stopped by 36.5, and the fade starts by 39.5.
        PlayerLoop.Run(8);
        Assert.Contains("[animation] elevDoor1: LiftDoor_EndGameClose1", Log);
        PlayerLoop.Run(21.5f);
        Assert.NotEqual(0, eye.transform.localPosition.x);
        PlayerLoop.Run(3);
        Assert.True(end.soundController.alarmElevSound.activeSelf && end.redLight.activeSelf);
        Assert.Contains("[animation] redLight: Alarm", Log);
        PlayerLoop.Run(3);
        Assert.Contains("[sound] gasFilling: gas", Log);
        Assert.Equal(0, eye.transform.localPosition.x);
        PlayerLoop.Run(3);
        Assert.True(fade.enabled);
        // With a five-second fade timer, 5.1 more seconds take alpha above 1 and load "Credits".
        PlayerLoop.Run(5.1f);
        Assert.True(end.fadeWhite.renderer.material.color.a > 1);
        Assert.Equal("Credits", Application.loadedLevelName);
    }

    [Fact]
    public void TheDiarrheaSoundFreesTheScienceComputerThenTheTriggerGoes()
    {
        EndGameTrigger end = EndTrigger(out GameObject eye, out CharacterController player);
        // diarrhea selects a different branch from endGame: the sound plays, the science computer
        // is unlocked and the player keeps control.
        end.diarrhea = true;
        PlayerLoop.Step();
        Assert.True(end.diarrheaSound.activeSelf && end.interactionScript.canUse1);
        Assert.True(player.enabled);
        // After 17 seconds the sound is off and the trigger object is gone.
        PlayerLoop.Run(17);
        Assert.False(end.diarrheaSound.activeSelf || end.gameObject.activeSelf);
    }
}
