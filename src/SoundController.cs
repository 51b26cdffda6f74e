/*
 * Central set of scene sound cues that other scripts call by name. Most cues are coroutines that
 * switch a GameObject on, wait a fixed number of seconds, then switch it off again. A few are
 * plain on or off switches with no timer, and a few play AudioClips through this object's own
 * AudioSource. The coroutines must be run through StartCoroutine, since calling one directly only
 * creates the iterator and nothing happens. The cues share no state apart from their GameObjects
 * and that single AudioSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SoundController : MonoBehaviour
{
    /// <summary>
    /// Each GameObject field is a cue switched on and off by the methods below; it must be assigned
    /// in the Inspector, or the matching method fails when it calls SetActive.
    /// </summary>
    public GameObject memorySound;
    public GameObject doorUnlockSound;
    public GameObject projectorSound;
    public GameObject projectWur;
    public GameObject rummageSound;
    public GameObject boltCutterSound;
    public GameObject blockedDoorSound;
    public GameObject generatorCutSound;
    public GameObject generatorOnSound;
    public GameObject pickupFuelSound;
    public GameObject pourFuelSound;
    public GameObject generatorIdleSound;
    public GameObject accessDeniedSound;
    public GameObject lightOffSound;
    public GameObject suspenseSound;
    public GameObject bulbBreak;
    public GameObject lockersFall;
    public GameObject scuttleSound;
    public GameObject computerClick;
    public GameObject grabbingSound;
    public GameObject jerryPickup;
    public GameObject schoolAlarm;
    public GameObject overpowerSound;
    public GameObject accessgrantedSound;
    public GameObject collectnoteSound;
    public GameObject powerswitchSound;
    public GameObject powerdownSound;
    public GameObject breathIn;
    public GameObject gasmaskBreath;
    public GameObject breathOut;
    public GameObject janitorChuteSound;
    public GameObject squeakSound;
    public GameObject bulbInSound;
    public GameObject deskPhone;
    public GameObject elevatorMove;
    public GameObject eatingSound;
    public GameObject janitor3dSound;
    public GameObject alarmElevSound;
    public GameObject fillingup1;
    public GameObject fillingup2;
    public GameObject paintingScare;
    public GameObject radioOff;
    /// <summary>
    /// These two clips and the door arrays play through the AudioSource on this same GameObject,
    /// reached with the legacy audio property.
    /// </summary>
    public AudioClip pryOpen;
    public AudioClip metalHit;
    public GameObject scienceScare;
    public GameObject lockerOpen;
    public GameObject lockerClose;
    /// <summary>
    /// Each door array must hold at least one clip, since DoorOpen and DoorClose index into it at
    /// random.
    /// </summary>
    public AudioClip[] doorOpenSounds;
    public AudioClip[] doorCloseSounds;

    /// <summary>
    /// Keeps scienceScare active for 28 seconds. If any timed cue is started again before its wait
    /// ends, the first run still switches the object off at its own time: for a 1 second cue
    /// started at 0 and again at 0.5, the object goes off at 1, so the second play lasts only half
    /// a second.
    /// </summary>
    public virtual IEnumerator ScienceScare()
    {
        scienceScare.SetActive(true);
        yield return new WaitForSeconds(28);
        scienceScare.SetActive(false);
    }

    /// <summary>
    /// PlayOneShot overlaps whatever the shared AudioSource is already playing and leaves its
    /// assigned clip unchanged.
    /// </summary>
    public virtual void MetalHit()
    {
        audio.PlayOneShot(metalHit);
    }

    public virtual void PryOpen()
    {
        audio.PlayOneShot(pryOpen);
    }

    public virtual IEnumerator RadioOff()
    {
        radioOff.SetActive(true);
        yield return new WaitForSeconds(1);
        radioOff.SetActive(false);
    }

    public virtual IEnumerator PaintingScare()
    {
        paintingScare.SetActive(true);
        yield return new WaitForSeconds(10);
        paintingScare.SetActive(false);
    }

    /// <summary>
    /// Both filling objects switch on together and off together, 24 seconds apart.
    /// </summary>
    public virtual IEnumerator FillingUpScare()
    {
        fillingup1.SetActive(true);
        fillingup2.SetActive(true);
        yield return new WaitForSeconds(24);
        fillingup1.SetActive(false);
        fillingup2.SetActive(false);
    }

    /// <summary>
    /// Switches on with no timer, and nothing in this class turns it off again.
    /// </summary>
    public virtual void ElevAlarm()
    {
        alarmElevSound.SetActive(true);
    }

    public virtual IEnumerator JanitorClip()
    {
        janitor3dSound.SetActive(true);
        yield return new WaitForSeconds(36);
        janitor3dSound.SetActive(false);
    }

    public virtual IEnumerator EatingClip()
    {
        eatingSound.SetActive(true);
        yield return new WaitForSeconds(27);
        eatingSound.SetActive(false);
    }

    public virtual IEnumerator ElevatorMove()
    {
        elevatorMove.SetActive(true);
        yield return new WaitForSeconds(11);
        elevatorMove.SetActive(false);
    }

    /// <summary>
    /// Paired with DeskPhoneOff; the phone stays active between the two calls, with no time limit.
    /// </summary>
    public virtual void DeskPhone()
    {
        deskPhone.SetActive(true);
    }

    public virtual void DeskPhoneOff()
    {
        deskPhone.SetActive(false);
    }

    /// <summary>
    /// WaitForSeconds counts scaled game time, so a lower Time.timeScale also delays this 5.5
    /// second switch-off.
    /// </summary>
    public virtual IEnumerator BulbIn()
    {
        bulbInSound.SetActive(true);
        yield return new WaitForSeconds(5.5f);
        bulbInSound.SetActive(false);
    }

    public virtual IEnumerator Squeak()
    {
        squeakSound.SetActive(true);
        yield return new WaitForSeconds(2.8f);
        squeakSound.SetActive(false);
    }

    public virtual IEnumerator JanitorChuteSound()
    {
        janitorChuteSound.SetActive(true);
        yield return new WaitForSeconds(7);
        janitorChuteSound.SetActive(false);
    }

    public virtual IEnumerator BreathOut()
    {
        breathOut.SetActive(true);
        yield return new WaitForSeconds(2.6f);
        breathOut.SetActive(false);
    }

    public virtual IEnumerator BreathIn()
    {
        breathIn.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        breathIn.SetActive(false);
    }

    /// <summary>
    /// Paired with GasMaskOff in the same way as DeskPhone and DeskPhoneOff.
    /// </summary>
    public virtual void GasMaskBreath()
    {
        gasmaskBreath.SetActive(true);
    }

    public virtual void GasMaskOff()
    {
        gasmaskBreath.SetActive(false);
    }

    public virtual IEnumerator PowerDown()
    {
        powerdownSound.SetActive(true);
        yield return new WaitForSeconds(4.4f);
        powerdownSound.SetActive(false);
    }

    public virtual IEnumerator PowerSwitchSound()
    {
        powerswitchSound.SetActive(true);
        yield return new WaitForSeconds(1);
        powerswitchSound.SetActive(false);
    }

    public virtual IEnumerator CollectNote()
    {
        collectnoteSound.SetActive(true);
        yield return new WaitForSeconds(1);
        collectnoteSound.SetActive(false);
    }

    public virtual IEnumerator AccessGranted()
    {
        accessgrantedSound.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        accessgrantedSound.SetActive(false);
    }

    public virtual IEnumerator OverPowerSound()
    {
        overpowerSound.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        overpowerSound.SetActive(false);
    }

    /// <summary>
    /// Paired with SchoolAlarmStop; the alarm has no timer of its own.
    /// </summary>
    public virtual void SchoolAlarm()
    {
        schoolAlarm.SetActive(true);
    }

    public virtual void SchoolAlarmStop()
    {
        schoolAlarm.SetActive(false);
    }

    public virtual IEnumerator JerryCan()
    {
        jerryPickup.SetActive(true);
        yield return new WaitForSeconds(1);
        jerryPickup.SetActive(false);
    }

    public virtual IEnumerator Grabbing()
    {
        grabbingSound.SetActive(true);
        yield return new WaitForSeconds(1);
        grabbingSound.SetActive(false);
    }

    public virtual IEnumerator Scuttle()
    {
        scuttleSound.SetActive(true);
        yield return new WaitForSeconds(7.4f);
        scuttleSound.SetActive(false);
    }

    public virtual IEnumerator ComputerClick()
    {
        computerClick.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        computerClick.SetActive(false);
    }

    public virtual IEnumerator LockersFall()
    {
        lockersFall.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        lockersFall.SetActive(false);
    }

    public virtual IEnumerator BulbBreak()
    {
        bulbBreak.SetActive(true);
        yield return new WaitForSeconds(1);
        bulbBreak.SetActive(false);
    }

    public virtual IEnumerator MemoryPickup()
    {
        memorySound.SetActive(true);
        yield return new WaitForSeconds(1);
        memorySound.SetActive(false);
    }

    public virtual IEnumerator DoorUnlock()
    {
        doorUnlockSound.SetActive(true);
        yield return new WaitForSeconds(1);
        doorUnlockSound.SetActive(false);
    }

    /// <summary>
    /// Two-stage cue: projectorSound plays alone for 4 seconds, then projectWur is switched on and
    /// left on, and projectorSound goes off 1 second later, 5 seconds after the start.
    /// </summary>
    public virtual IEnumerator ProjectorStart()
    {
        projectorSound.SetActive(true);
        yield return new WaitForSeconds(4);
        projectWur.SetActive(true);
        yield return new WaitForSeconds(1);
        projectorSound.SetActive(false);
    }

    public virtual IEnumerator Rummage()
    {
        rummageSound.SetActive(true);
        yield return new WaitForSeconds(1);
        rummageSound.SetActive(false);
    }

    public virtual IEnumerator BoltCutter()
    {
        boltCutterSound.SetActive(true);
        yield return new WaitForSeconds(1);
        boltCutterSound.SetActive(false);
    }

    public virtual IEnumerator BlockedDoor()
    {
        blockedDoorSound.SetActive(true);
        yield return new WaitForSeconds(1);
        blockedDoorSound.SetActive(false);
    }

    public virtual IEnumerator GeneratorCut()
    {
        generatorCutSound.SetActive(true);
        yield return new WaitForSeconds(5.5f);
        generatorCutSound.SetActive(false);
    }

    public virtual IEnumerator GeneratorOn()
    {
        generatorOnSound.SetActive(true);
        yield return new WaitForSeconds(5);
        generatorOnSound.SetActive(false);
    }

    public virtual IEnumerator PickupFuel()
    {
        pickupFuelSound.SetActive(true);
        yield return new WaitForSeconds(1);
        pickupFuelSound.SetActive(false);
    }

    public virtual IEnumerator PourFuel()
    {
        pourFuelSound.SetActive(true);
        yield return new WaitForSeconds(25);
        pourFuelSound.SetActive(false);
    }

    /// <summary>
    /// Like ElevAlarm, this has no off method here, so the idle object stays active once set.
    /// </summary>
    public virtual void GeneratorIdle()
    {
        generatorIdleSound.SetActive(true);
    }

    public virtual IEnumerator AccessDenied()
    {
        accessDeniedSound.SetActive(true);
        yield return new WaitForSeconds(1);
        accessDeniedSound.SetActive(false);
    }

    public virtual IEnumerator LightOff()
    {
        lightOffSound.SetActive(true);
        yield return new WaitForSeconds(4);
        lightOffSound.SetActive(false);
    }

    /// <summary>
    /// SuspenseSoundStop can cut this 26 second cue short; the coroutine keeps waiting, and its own
    /// SetActive(false) then runs on an object that is already off.
    /// </summary>
    public virtual IEnumerator SuspenseSound()
    {
        suspenseSound.SetActive(true);
        yield return new WaitForSeconds(26);
        suspenseSound.SetActive(false);
    }

    public virtual void SuspenseSoundStop()
    {
        suspenseSound.SetActive(false);
    }

    /// <summary>
    /// Picks a random door-open clip and plays it as the AudioSource's main clip. While the source
    /// reports isPlaying, the call is skipped, so a door sound in progress is not cut off;
    /// assigning a new clip and calling Play would otherwise restart playback.
    /// </summary>
    public virtual void DoorOpen()
    {
        if (audio.isPlaying)
        {
            return;
        }
        // The int overload of Random.Range excludes its upper bound, so with 3 clips the index is
        // 0, 1 or 2.
        audio.clip = doorOpenSounds[UnityEngine.Random.Range(0, doorOpenSounds.Length)];
        audio.Play();
    }

    /// <summary>
    /// Uses the same guard and random choice as DoorOpen on the same source, so an open sound and a
    /// close sound never overlap.
    /// </summary>
    public virtual void DoorClose()
    {
        if (audio.isPlaying)
        {
            return;
        }
        audio.clip = doorCloseSounds[UnityEngine.Random.Range(0, doorCloseSounds.Length)];
        audio.Play();
    }

    public virtual IEnumerator LockerOpen()
    {
        lockerOpen.SetActive(true);
        yield return new WaitForSeconds(1);
        lockerOpen.SetActive(false);
    }

    /// <summary>
    /// Waits half a second before the close sound starts, so the whole cue ends 1.5 seconds after
    /// the call.
    /// </summary>
    public virtual IEnumerator LockerClose()
    {
        yield return new WaitForSeconds(0.5f);
        lockerClose.SetActive(true);
        yield return new WaitForSeconds(1);
        lockerClose.SetActive(false);
    }
}
