/*
 * Drives the fuel stage by casting a ray forward each frame and reacting to the tag of the first
 * collider within rayLength. Looking at most tagged objects highlights the crosshair and shows a
 * prompt; pressing E performs that step, and a frame where no branch matches hides every prompt.
 * hasJerry, hasFuel and hasChecked order the steps: the can must be taken before fuel is filled,
 * and filled fuel changes what the generator does. Pouring starts PowerUp, which hands control to
 * PowerMissionSchool_Old on the same object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
/// <summary>
/// This script is part of the bunker mission where you have to escape.
/// The generator needs fuel: a jerry can is picked up, filled with fuel
/// and then poured into the generator using the raycast interaction.
/// </summary>
public class Raycast_FuelMission : MonoBehaviour
{
    //Setting bools for conditional changes
    public bool hasFuel;
    public bool powerOn;
    /// <summary>
    /// Limits the first empty-generator check's one-off events to a single run.
    /// </summary>
    public bool hasChecked;
    /// <summary>
    /// Set by taking the jerry can, and required before the Fuel branch can match.
    /// </summary>
    public bool hasJerry;
    /// <summary>
    /// Lets the EaselScare branch play its sound once. It must start true for the sound to play at
    /// all, and is cleared afterwards.
    /// </summary>
    public bool easelScare1;
    private bool easelScare2;

    public GameObject bathroomScareDoor;
    public GameObject torchLight;
    public GameObject easelChair;
    public GameObject bulbBox;
    public GameObject uvBulb;
    public GameObject uvBulbCollider;
    public GameObject petEasel;

    public int rayLength = 10;

    //Setting GUIS to appear or not under conditions
    public GameObject generatorGUI;
    public GameObject needsFuelGUI;
    public GameObject enemyJerryGUI;
    public GameObject questionmarkGUI;
    public GameObject bulbGUI;

    public GameObject fillJerryGUI;
    public GameObject lightOffCollider;


    //Setting a value for the gameobjects to hold onto
    public GameObject audioTriggerSuspense;
    public GameObject generatorPourObjects;
    public GameObject jerryCan;
    public GameObject radioAudio;
    public GameObject artEasel;
    public GameObject scareCollider;
    public GameObject srOldDoor;
    public GameObject srNewDoor;
    public GameObject basementDoor;
    public GameObject basementMobileActive;
    public GameObject generatorDoor;
    public GameObject lockerScare;

    //References to contollers
    public PersistentRaycast_Interaction rayCastController;
    public SoundController soundController;
    public LightsOffController lightController;
    public PowerController powerController;

	public void Start ()
    {
        soundController.GetComponent<SoundController>();
        rayCastController.GetComponent<PersistentRaycast_Interaction>();
        lightController.GetComponent<LightsOffController>();
        powerController.GetComponent<PowerController>();

    }


	public  void Update ()
    {

        RaycastHit hit;
        var forward = transform.TransformDirection(Vector3.forward);

        //This is all basically a long list showing if this unless if other, then else other.

        if (Physics.Raycast (transform.position, forward, out hit, rayLength))
            {
                //If all conditions are met the GUI changes, the tags, cross hair changes material
                if (hit.collider.CompareTag("Generator") && !hasFuel)
                {
                    // Without fuel, nothing shows until E. The press plays the cut sound and shows
                    // needsFuelGUI, which stays until a frame in which no branch matches.
                    rayCastController.CrosshairHighlight();

                    if(Input.GetKeyDown("e"))
                        {
                        StartCoroutine(soundController.GeneratorCut());
                        rayCastController.CrosshairNormal();
                            needsFuelGUI.SetActive(true);



                            // This block runs on the first press only. Later presses still replay
                            // the cut sound and show needsFuelGUI.
                            if(!hasChecked)

                                {
                                basementDoor.tag = "BlockedDoor";
                                basementDoor.GetComponent<DoorOpen>().open = false;
                                basementMobileActive.SetActive(true);
                                hasChecked = true;


                                bathroomScareDoor.GetComponent<DoorOpen>().open = true;
                                bathroomScareDoor.tag = "Untagged";
                                torchLight.SetActive(true);

                                }


                        }
                }

                else if (hit.collider.CompareTag("Generator") && hasFuel)
                {
                    generatorGUI.SetActive(true);
                    rayCastController.CrosshairHighlight();

                    if(Input.GetKeyDown("e"))
                        {

                            rayCastController.CrosshairNormal();
                            StartCoroutine(soundController.PourFuel());
                            generatorGUI.SetActive(false);

                            // Untagging the generator stops both Generator branches from matching
                            // again, so fuel is poured once.
                            hit.collider.tag = "Untagged";

                            // PowerUp hands over to PowerMissionSchool_Old after 25 seconds.
                            // powerOn is set in the same frame as the pour.
                            StartCoroutine(PowerUp());
                            powerOn = true;

                        }

                }

                else if (hit.collider.CompareTag("GateButton"))
                {
                    // bulbBox is replaced with the hit object, so the object hidden on E is the
                    // one aimed at, not the Inspector value.
                    bulbBox = hit.collider.gameObject;
                rayCastController.CrosshairHighlight();
                bulbGUI.SetActive(true);
                if(Input.GetKeyDown("e"))
                    {
                       bulbGUI.SetActive(false);

                hit.collider.gameObject.tag = "Untagged";
                // The bulb is recorded on PersistentRaycast_Interaction, not in this script.
                rayCastController.hasBulb = true;
                bulbBox.SetActive(false);
                rayCastController.CrosshairNormal();
                StartCoroutine(soundController.Grabbing());
                }

                }



                else if (hit.collider.CompareTag("JerryCan"))
                {
                    // Hides the object held in jerryCan rather than the hit one. hasJerry then
                    // unlocks the Fuel branch, and lockerScare is activated.
                    rayCastController.CrosshairHighlight();
                    enemyJerryGUI.SetActive(true);

                    if(Input.GetKeyDown("e"))
                        {
                            enemyJerryGUI.SetActive(false);
                        rayCastController.CrosshairNormal();
                        jerryCan.SetActive(false);
                        hasJerry = true;

                        StartCoroutine(soundController.JerryCan());
                        lockerScare.SetActive(true);

                        }

                }

                else if (hit.collider.CompareTag("Fuel") && !hasFuel && hasJerry)
                {
                    // Matches only once the can is taken and before fuel is filled. Setting
                    // hasFuel ends this branch and switches the generator to its pouring branch.
                    rayCastController.CrosshairHighlight();
                    fillJerryGUI.SetActive(true);

                    if(Input.GetKeyDown("e"))
                        {
                        StartCoroutine(soundController.PickupFuel());
                        fillJerryGUI.SetActive(false);
                        rayCastController.CrosshairNormal();

                        hasFuel = true;

                        }

                }

               else if (hit.collider.CompareTag("Campfire"))
                {

                rayCastController.CrosshairHighlight();
                questionmarkGUI.SetActive(true);

                if(Input.GetKeyDown("e"))
                    {
                    rayCastController.CrosshairNormal();

                        // Untagging the campfire keeps this step from repeating.
                        hit.collider.tag = "Untagged";
                        uvBulb.SetActive(true);
                        lightOffCollider.SetActive(true);

                        audioTriggerSuspense.SetActive(true);

                        questionmarkGUI.SetActive(false);

                        UVHorror();

                    }

                }

                else if (hit.collider.CompareTag("EaselScare"))
                {

                if (easelScare1 == true)
                    {
                        StartCoroutine(soundController.PaintingScare()); //sound

                        // GameObject.Find searches active objects by name. easelScare1 is cleared
                        // next, so this runs only once.
                        GameObject.Find("Easel_Scare_Collider1").SetActive(false); //the parent so the second collider doesnt interfere

                        easelScare1 = false;
                    }

                }

                else

                    {
                    generatorGUI.SetActive(false);
                    enemyJerryGUI.SetActive(false);
                    needsFuelGUI.SetActive(false);
                    questionmarkGUI.SetActive(false);
                     bulbGUI.SetActive(false);
                    fillJerryGUI.SetActive(false);
                    //This is run if a none tagged item is hit and turns the GUI off

                    }

             }

        else
            {
            //Nothing hit within rayLength turns the GUI off as well
            generatorGUI.SetActive(false);
            enemyJerryGUI.SetActive(false);
            needsFuelGUI.SetActive(false);
            questionmarkGUI.SetActive(false);
            bulbGUI.SetActive(false);
            fillJerryGUI.SetActive(false);
            }

    }


    /// <summary>
    /// After 25 seconds this turns on the PowerMissionSchool_Old component on the same object and
    /// disables this script, so the fuel interactions stop.
    /// </summary>
    public IEnumerator  PowerUp ()
    {
        yield return new WaitForSeconds(25);
        this.GetComponent<PowerMissionSchool_Old>().enabled = true;
        this.enabled = false; //Disables this script

    }

    /// <summary>
    /// Called from the Campfire branch on E. It starts the bulb sound and shows the UV bulb
    /// collider and the pet easel.
    /// </summary>
    public void UVHorror()
    {
        StartCoroutine(soundController.BulbIn());
        uvBulbCollider.SetActive(true);
        petEasel.SetActive(true);



    }

}
