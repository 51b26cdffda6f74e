using UnityEngine;
using System.Collections;

[System.Serializable]
public class Interaction : MonoBehaviour {

    public int rayLength = 10;

    public bool canUse = true;

    public GameObject batteries;

    public GameObject torch;

    GameObject notePickup;

    public GameObject noteSound;

    public GameObject toolboxGUI;

    public GameObject keyCollectedGUI;

    public GameObject cabindoorlockedGUI;

    public GameObject cabindoorUnlockedGUI;

    public GameObject keyPadGUI;

    public GameObject controlpanelGUI;

    public GameObject schoolpowerGUI;

    public GameObject schoolgateGUI;

    public GameObject enterschoolGUI;

    public GameObject mapCollectedGUI;

    public GameObject collectedBatteriesGUI;

    public GameObject schoolneedspowerGUI;

    public GameObject nothingfoundGUI;

    public bool isOff;

    public GameObject rummageSound;

    public GameObject mapPickupSound;

    public GameObject keyPickup;

    public GameObject doorSound;

    public GameObject gateSound;

    public GameObject woodPickupSound;

    public GameObject woodPlaceSound;

    public GameObject generatorpowerupSound;

    public GameObject generatorHum;

    public GameObject normalPickup;

    public GameObject switchSound;

    public GameObject schoolPowerUpSound;

    public GameObject busHorn;

    public GameObject crosshairNorm;

    public GameObject crosshairHigh;

    public bool keyCollected;

    public bool isOpen;

    public GameObject keys;

    public GameObject door;

    public GameObject keyPad;

    public GameObject schoolLight;

    //Level for next level load
    public string  level;

    public GameObject bridgeDaze;

    public int hasPlanks;

    public GameObject plank;

    public GameObject bridgeBuildCollider;

    public GameObject bridgeBlocker;

    public GameObject newPlanks;

    public GameObject ghostBuild;

    public bool gateOpen = false;

    public bool powerKey;

    public bool generatorOn;

    public bool powerOn;

    public bool firstMapCollected;

    public GameObject mapPlaced;

    public GameObject mapCollider;

    public GameObject mapAcquired;

    public GameObject mapTrans;

    public Light redlightShack;

    public GameObject redindLight;

    public Material greenlightMat;

    public bool canPull = true;

    public bool isResetting;

    public int hasSwitches;

    public GameObject powerSwitch;

    public GameObject powerSwitches;

    public GameObject switchesCollider;

    public GameObject ghostSwitches;

    public GameObject useableSwitches;

    public GameObject leftGate;

    public GameObject rightGate;

    public GameObject outerBox;

    public GameObject handle;

    public GameObject greenLight;

    public GameObject redLight;

    public GameObject nothingfoundObject;


    public KeyPad_ScriptFinal keyPadScript;

   

    // Use this for initialization
    public virtual void Start() {
        //find the keypad script to determaine what number has been entered
        keyPadScript = keyPad.GetComponent<KeyPad_ScriptFinal> ();
    }

    // note which triggers the audio of the note being pulled up on screen
    public virtual IEnumerator CollectNote () {
        noteSound.SetActive (true);
        yield return new WaitForSeconds (1);
        noteSound.SetActive (false);
    }
    // the sound of the player picking up a general item
    public virtual IEnumerator PickupSound () {
        normalPickup.SetActive (true);
        yield return new WaitForSeconds (1);
        normalPickup.SetActive (false);
    }
    // the power up sound of the schools generators
    public virtual IEnumerator GeneratorAudio () {

        // The power-up sound plays for 16 seconds before the looping hum takes over, so the hum is
        // never heard during the start-up sound.
        generatorpowerupSound.SetActive (true);
        yield return new WaitForSeconds(16);
        generatorpowerupSound.SetActive (false);
        generatorHum.SetActive (true);
    }
    // the sound of a plank being placed on the bridge
    public virtual IEnumerator WoodPlace () {

        woodPlaceSound.SetActive (true);
        yield return new WaitForSeconds (2);
        woodPlaceSound.SetActive (false);
    }

    // the sound of the player picking up a plank of wood
    public virtual IEnumerator WoodPickup () {
        woodPickupSound.SetActive (true);
        yield return new WaitForSeconds (1);
        woodPickupSound.SetActive (false);
    }


    // the sound of the player running their hands across the table to rummage for items
    public virtual IEnumerator Rummage () {
        rummageSound.SetActive (true);
        yield return new WaitForSeconds (1.5f);
        rummageSound.SetActive (false);
    }

    // the sound of the map being found
    public virtual IEnumerator MapSound () {
            mapPickupSound.SetActive (true);
            yield return new WaitForSeconds (1);
            mapPickupSound.SetActive (false);
    }

    // the gui of nothing being found when you rummage around in a desk
    public virtual IEnumerator NothingFound () {
        nothingfoundGUI.SetActive (true);
        yield return new WaitForSeconds (2);
        nothingfoundGUI.SetActive (false);

    }
    // the gui summing the player which batteries for their torch has be found
    public virtual IEnumerator CollectBattery () {
        collectedBatteriesGUI.SetActive (true);
        yield return new WaitForSeconds (2);
        collectedBatteriesGUI.SetActive (false);
    }
    // the sound of the player picking up a key
    public virtual IEnumerator KeyPickupSound () {
        keyPickup.SetActive (true);
        yield return new WaitForSeconds (2);
        keyPickup.SetActive (false);
    }
    // power switch pull up with a time delay
    public virtual IEnumerator Timer () {
        // Blocks another pull for 2 seconds; callers must check canPull before starting this,
        // otherwise overlapping pulls are not prevented.
        canPull = false;
        yield return new WaitForSeconds (2);
        canPull = true;
    }
    // the gui summing the player has found a new map
    public virtual IEnumerator MapCollected () {
        mapAcquired.SetActive (true);
        yield return new WaitForSeconds (5);
        mapAcquired.SetActive (false);
    }

    // changing crosshair back to the normal one
    public virtual void CrosshairNormal () {
        crosshairNorm.SetActive (true);
        crosshairHigh.SetActive (false);
    }

    // changing crosshair to the highlighted one to notice the player they have hit an item they can interact with
    public virtual void CrosshairHighlight () {
        crosshairNorm.SetActive (false);
        crosshairHigh.SetActive (true);
    }
    // the timer for the message of the key being collected to fade
    public virtual IEnumerator Fade () {
        // Only hides the message; whoever shows keyCollectedGUI must start this coroutine or it
        // stays on screen.
        yield return new WaitForSeconds (5);
        keyCollectedGUI.SetActive (false);
    }
    // the sound of a power box in the school being turned on
    public virtual IEnumerator SchoolPowerUp () {
        // The 2 second wait lets the switch action finish before the power-up sound starts; the
        // sound is then cut after 3.5 seconds.
        yield return new WaitForSeconds (2);
        schoolPowerUpSound.SetActive (true);
        yield return new WaitForSeconds (3.5f);
        schoolPowerUpSound.SetActive (false);
    }

    //the outer box and large handle at the end of the bridges eletric gates
    public virtual IEnumerator ElectricBox () {
        // The handle animation is delayed 2 seconds so the box lid is open before the handle is
        // pulled.
        outerBox.animation.Play("Openboxhandle");
        switchSound.SetActive (true);
        yield return new WaitForSeconds (2);
        handle.animation.Play("SwitchPullDown");
        switchSound.SetActive (false);
        redLight.SetActive(false);
        greenLight.SetActive(true);
        // gateOpen is set only after the full 2 second sequence, so anything reading it
        // mid-sequence still sees the gate closed.
        gateOpen = true;
    }
    // the gate sound and animation for the bridge gates opening
    public virtual void OpenGate () {
        // OpenGate does not set or check gateOpen; calling it twice replays the sound and
        // animations.
        gateSound.audio.Play();
        leftGate.animation.Play("OpenGate1");
        rightGate.animation.Play ("OpenGate2");
       }

}
