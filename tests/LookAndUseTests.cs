/*
 * Exercises the E-key raycast interactions, the note readers, the phone toggles and the phone
 * popups by building tiny scenes with the Scene helpers and asserting on the objects they switch.
 * Most tests place a tagged object in the ray's path with Ahead and then retag it between presses,
 * so that one object stands in for every kind of target. Time is advanced only through Press,
 * PlayerLoop.Step and PlayerLoop.Run. Sounds and animations are checked through the text written
 * to Log.
 */
using UnityEngine;
using Xunit;

public class LookAndUseTests : Scene
{
    /// <summary>
    /// Puts the raycaster on the eye and wires in the SoundController. Callers get the sounds back
    /// through the out parameter so they can assert which sound objects were switched on.
    /// </summary>
    static PersistentRaycast_Interaction Looker(out SoundController sounds)
    {
        sounds = Sounds();
        PersistentRaycast_Interaction look = Add<PersistentRaycast_Interaction>(Eye());
        look.soundController = sounds;
        return look;
    }

    [Fact]
    public void EUsesWhatTheRayMeets()
    {
        PersistentRaycast_Interaction look = Looker(out SoundController sounds);
        Inventory manager = Make("Manager").AddComponent<Inventory>();
        GameObject target = Ahead("Door");
        DoorOpen door = target.AddComponent<DoorOpen>();
        // The first E press opens the door and the second one closes it again, so the door toggles
        // rather than only opening.
        Press(KeyCode.E);
        Assert.True(door.open);
        Press(KeyCode.E, 1.1f);
        Assert.False(door.open);

        // Without the crowbar a locker stays a locker and only the crowbar prompt appears. Once
        // the crowbar has been picked up, the same tag turns into either Battery or Nothing.
        target.tag = "Locker";
        Press(KeyCode.E);
        Assert.Equal("Locker", target.tag);
        Assert.True(look.crowbarGUI.activeSelf);
        target.tag = "Crowbar";
        Press(KeyCode.E);
        Assert.True(look.hasCrowbar);
        target.tag = "Locker";
        Press(KeyCode.E);
        Assert.Contains(target.tag, new[] { "Battery", "Nothing" });
        target.tag = "Battery";
        // Picking up a battery adds one to the Inventory count and untags the target, so the same
        // object cannot be collected twice.
        Press(KeyCode.E);
        Assert.Equal(1, manager.batteries);
        Assert.Equal("Untagged", target.tag);

        // The Switch must be taken before PlaceSwitches will show the proper switch and hide the
        // ghost collider.
        target.tag = "Switch";
        Press(KeyCode.E);
        target.tag = "PlaceSwitches";
        Press(KeyCode.E);
        Assert.True(look.properSwitch.activeSelf);
        Assert.False(look.ghostCollider.activeSelf);

        target.tag = "DamagedBridge";
        // The DamagedBridge press switches the school alarm on, and a second press switches it
        // off.
        Press(KeyCode.E);
        Assert.True(sounds.schoolAlarm.activeSelf);
        Press(KeyCode.E);
        Assert.False(sounds.schoolAlarm.activeSelf);

        // PlaySound needs an AudioSource on the target. Turning off playOnAwake keeps Log free of
        // a sound at creation, so the two Contains checks can only be met by the HandDryer and
        // Toilet presses.
        target.AddComponent<AudioSource>().playOnAwake = false;
        Add<PlaySound>(target);
        target.tag = "HandDryer";
        Press(KeyCode.E, 1.1f);
        target.tag = "Toilet";
        Press(KeyCode.E);
        Assert.Contains("[sound] Target: dryerSound", Log);
        Assert.Contains("[sound] Target: sound", Log);
    }

    [Theory]
    [InlineData(true, false, "keycardscannerGUI")]
    [InlineData(false, true, "needpowerGUI")]
    [InlineData(false, false, "needpowerGUI")]
    [InlineData(true, true, null)]
    public void TheKeycardScannerWantsPowerAndTheCard(bool powerOn, bool hasKeyCard, string refusal)
    {
        // Each row sets power and card. Power off gives needpowerGUI whether or not the card is
        // held (rows two and three). keycardscannerGUI appears only with power on and no card.
        PersistentRaycast_Interaction look = Looker(out SoundController sounds);
        look.keycardDoor = Door("Keycard Door").gameObject;
        look.keycardScanner = Ahead("KeyCardScanner", "Scanner");
        look.powerOn = powerOn;
        look.hasKeyCard = hasKeyCard;
        Press(KeyCode.E);
        Assert.Equal(refusal == null, look.keycardDoor.GetComponent<DoorOpen>().open);
        Assert.Equal(refusal == null, look.greenStrip.activeSelf);
        Assert.Equal(refusal == "needpowerGUI", look.needpowerGUI.activeSelf);
        Assert.Equal(refusal == "keycardscannerGUI", look.keycardscannerGUI.activeSelf);
        Assert.Equal(refusal != null, sounds.accessDeniedSound.activeSelf);
        // On success the scanner is untagged. A refused scan leaves it tagged, so it can be
        // scanned again later.
        Assert.Equal(refusal == null ? "Untagged" : "KeyCardScanner", look.keycardScanner.tag);
    }

    [Fact]
    public void TheKeyCardIsPickedUpAndPromptsClearWhenTheRayMeetsNothing()
    {
        PersistentRaycast_Interaction look = Looker(out SoundController sounds);
        // The component is disabled before the pickup so that its enabled state afterwards shows
        // that taking the card turned it on.
        Kindergarten_Ray kindergarten = look.gameObject.AddComponent<Kindergarten_Ray>();
        kindergarten.enabled = false;
        GameObject card = Ahead("KeyCard", "Key Card");
        // One frame with no key pressed is enough for the ray alone to show the keycard prompt.
        PlayerLoop.Step();
        Assert.True(look.keycardGUI.activeSelf);
        Press(KeyCode.E);
        Assert.True(look.hasKeyCard);
        Assert.True(kindergarten.enabled);
        // Moving the card to z = -5 leaves the ray meeting nothing. The prompt is forced back on
        // first, so the next frame must be the thing that clears it and restores the normal
        // crosshair.
        card.transform.position = V(0, 1.6f, -5);
        look.keycardGUI.SetActive(true);
        PlayerLoop.Step();
        Assert.False(look.keycardGUI.activeSelf);
        Assert.True(look.crosshairNorm.activeSelf);
    }

    [Fact]
    public void ALockerHoldsABatteryTwoTimesInFive()
    {
        // A fixed seed makes the 500 draws repeat on every run.
        Random.seed = 7;
        PersistentRaycast_Interaction look = Looker(out SoundController sounds);
        look.hasCrowbar = true;
        GameObject locker = Ahead("Locker");
        int batteries = 0;
        for (int i = 0; i < 500; i++)
        {
            locker.tag = "Locker";
            Press(KeyCode.E);
            if (locker.CompareTag("Battery")) batteries++;
            else Assert.Equal("Nothing", locker.tag);
        }
        // Two in five of 500 is 200. The range of ±40 allows spread without letting a different
        // ratio pass.
        Assert.InRange(batteries, 160, 240);
    }

    /// <summary>A note ahead of the Main Camera, with the look scripts, the player and the cursor NoteViewer finds.</summary>
    static NoteViewer Note(out HideCursor_OnOff cursor, out MouseLookX lookX, out ZoomPhone zoom)
    {
        cursor = Make("HideCursor").AddComponent<HideCursor_OnOff>();
        // The controller starts disabled so that the later check on its enabled state proves
        // finishing the note turned it back on.
        Player().gameObject.AddComponent<cakeslice.FPPlayerController>().enabled = false;
        GameObject eye = GameObject.Find("Main Camera");
        lookX = eye.AddComponent<MouseLookX>();
        eye.AddComponent<MouseLookY>();
        zoom = eye.AddComponent<ZoomPhone>();
        NoteViewer note = Add<NoteViewer>(Ahead("Drink", "Note"));
        // One frame runs before returning, so the note's setup has happened before the test's
        // first press.
        PlayerLoop.Step();
        return note;
    }

    [Fact]
    public void ReadingANoteFreezesLookForFiveSecondsThenRetagsItDoneNote()
    {
        PersistentRaycast_Interaction look = Looker(out SoundController sounds);
        NoteViewer note = Note(out HideCursor_OnOff cursor, out MouseLookX lookX, out ZoomPhone zoom);
        Press(KeyCode.E);
        Assert.True(cursor.showFullGUI);
        Assert.False(lookX.enabled || zoom.enabled);
        Assert.True(sounds.collectnoteSound.activeSelf);
        // Five seconds of reading end the note: it is retagged DoneNote and the cursor GUI, look,
        // zoom and movement are restored.
        PlayerLoop.Run(5);
        Assert.Equal("DoneNote", note.tag);
        Assert.False(cursor.showFullGUI);
        Assert.True(lookX.enabled && zoom.enabled && note.player.GetComponent<cakeslice.FPPlayerController>().enabled);
        Assert.True(note.crossHair.activeSelf);
        Assert.False(note.crosshairHigh.activeSelf);

        // ShowNoteDark is started directly. After 5.1 seconds horizontal look is back on but zoom
        // stays off, unlike the normal note path.
        Start(note, note.ShowNoteDark());
        PlayerLoop.Run(5.1f);
        Assert.True(lookX.enabled);
        Assert.False(zoom.enabled);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheLaundryAndScienceRoomsOpenTheirNotesToo(bool laundry)
    {
        GameObject eye = Eye();
        // The AudioSource is added before the SoundController, with playOnAwake off.
        eye.AddComponent<AudioSource>().playOnAwake = false;
        SoundController sounds = Add<SoundController>(eye);
        if (laundry) Add<LaundryRoom_Interaction>(eye);
        else Add<Science_Interaction>(eye);
        NoteViewer note = Note(out HideCursor_OnOff cursor, out MouseLookX lookX, out ZoomPhone zoom);
        Press(KeyCode.E);
        Assert.True(cursor.showFullGUI && sounds.collectnoteSound.activeSelf);
        PlayerLoop.Run(5);
        Assert.Equal("DoneNote", note.tag);
        Assert.True(lookX.enabled);
        // Zoom comes back only in the science room. After a laundry-room note it stays disabled.
        Assert.Equal(!laundry, zoom.enabled);
    }

    [Fact]
    public void PShowsThePhoneAndPHidesIt()
    {
        GameObject eye = Eye();
        eye.AddComponent<SunShafts>();
        PhoneViewer phone = Add<PhoneViewer>(Make("Phone"));
        phone.mainCamera = eye;
        // The crosshair is switched on first so that the P press visibly hides it.
        phone.crossHair.SetActive(true);
        ShowPhone_Inside inside = Add<ShowPhone_Inside>(Make("Phone Inside"));
        // A single P press opens both phone viewers at once, and a second press closes both and
        // restores their crosshairs.
        Press(KeyCode.P);
        Assert.True(phone.isReading && phone.phoneObject.activeSelf && inside.isReading && inside.phoneObject.activeSelf);
        Assert.False(phone.crossHair.activeSelf);
        Press(KeyCode.P);
        Assert.False(phone.isReading || phone.phoneObject.activeSelf || inside.isReading || inside.phoneObject.activeSelf);
        Assert.True(phone.crossHair.activeSelf && inside.crossHair.activeSelf);
    }

    [Fact]
    public void PhoneMessagesPopUp()
    {
        GameObject eye = Eye();
        eye.AddComponent<SunShafts>();
        // The player starts at z = 2 and the trigger zone sits at z = 5, so walking along +z
        // carries the player into it.
        CharacterController player = Player(0, 1, 2);
        GameObject zone = Make("Popup Zone");
        Box(zone, 0, 1, 5, trigger: true, size: 2);
        zone.AddComponent<AudioSource>();
        PhonePopup popup = Add<PhonePopup>(zone);
        popup.mainCamera = eye;
        GameObject starter = Make("Objective Popup");
        starter.AddComponent<AudioSource>();
        PhonePopupOnStart onStart = Add<PhonePopupOnStart>(starter);
        GameObject later = Make("Later Popup");
        later.AddComponent<AudioSource>();
        PhonePopup_Collided collided = Add<PhonePopup_Collided>(later);
        collided.phoneModel.AddComponent<MeshRenderer>();

        // Just over a second is enough for the start popup to show its objective and play its text
        // sound. Pressing E then dismisses it.
        PlayerLoop.Run(1.1f);
        Assert.True(onStart.objective.activeSelf);
        Assert.Contains("[sound] Objective Popup: textSound", Log);
        Press(KeyCode.E);
        Assert.False(onStart.objective.activeSelf);
        Walk(player, V(0, 0, 1), 2);
        Assert.True(popup.isInside && popup.phoneGUI.activeSelf);
        Assert.Contains("[sound] Popup Zone: textSound", Log);
        Start(collided, collided.Appear());
        // Appear is started directly and given ten seconds. After that the collided popup should
        // be showing and should have put its phone material on the model's renderer.
        PlayerLoop.Run(10);
        Assert.True(collided.isInside && collided.phoneGUI.activeSelf);
        Assert.Same(collided.phoneMaterial, collided.phoneModel.renderer.material);
    }
}
