/*
 * Runs a five-lever code puzzle. Start draws one string from randomCode as the target. Each frame,
 * Update casts a ray forward and lets E pull a tagged switch within reach. Every pull appends that
 * lever's number to stringToEdit, bumps usedLevers, and lights the lever green if its digit sits
 * at the same position in the target. After the fifth pull, Update either powers up, disables
 * itself and hands over to PowerOffSave_Ray through Power, or runs Reset. Raycast_FuelMission
 * enables this component on the same object once fuel is poured.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
/// <summary>
/// Five switches are pulled one after another and the pulled numbers
/// are tested against a randomly chosen code, which must be met.
/// Once met, power on.
/// </summary>
public class PowerMissionSchool_Old : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this with the drawn entry, replacing any Inspector value. It needs at least
    /// five characters, since the Switch methods read code.Substring(n, 1) up to n = 4 and a
    /// shorter string throws ArgumentOutOfRangeException.
    /// </summary>
    public string code;
    public int rayLength = 5;
    /// <summary>
    /// Gates every switch branch in Update. Timer clears it for two seconds after each pull, so one
    /// press of E registers one lever.
    /// </summary>
    public bool canPull;
    public GameObject powerSwitch;
    public GameObject basementDoor;
    /// <summary>
    /// Pool of candidate codes. It needs at least one entry, because Random.Range(0, 0) returns 0
    /// and indexing an empty array throws.
    /// </summary>
    public string[] randomCode;
    private string codeOutput;
    /// <summary>
    /// Digits entered in this attempt, one character per pull while each number field is a single
    /// digit. Update compares it with code, and Reset empties it.
    /// </summary>
    public string stringToEdit;
    /// <summary>
    /// Pulls in the current attempt. Each Switch method uses it to pick the position of code it
    /// tests, and at 5 Update chooses between power-on and Reset.
    /// </summary>
    public int usedLevers;
    public bool onlyOnce;

    /// <summary>
    /// Number each lever appends. It is added as decimal text, so a value of 10 or more adds two
    /// characters and shifts every later position compared against code.
    /// </summary>
    public int numberOne = 1;
    public int numberTwo = 2;
    public int numberThree = 3;
    public int numberFour = 4;
    public int numberFive = 3;

    public GameObject easelChair;
    public GameObject powerDown;
    public AudioClip powerDownSound;

    /// <summary>
    /// Indicator pairs, one per lever. A lever shows green by deactivating its red object and
    /// activating its green one.
    /// </summary>
    public GameObject switch1Red;
    public GameObject switch1Green;
    public GameObject switch2Red;
    public GameObject switch2Green;
    public GameObject switch3Red;
    public GameObject switch3Green;
    public GameObject switch4Red;
    public GameObject switch4Green;
    public GameObject switch5Red;
    public GameObject switch5Green;


    public GameObject barrels;
    public SoundController soundController;
    public PersistentRaycast_Interaction rayCastController;
    public PowerController powerController;

    public void  Start ()
    {
         soundController.GetComponent<SoundController>();
         rayCastController.GetComponent<PersistentRaycast_Interaction>();
         powerController.GetComponent<PowerController>();
        codeOutput = randomCode[(Random.Range(0, randomCode.Length))];

        code = codeOutput;

    }

    /// <summary>
    /// Locks out pulls for two seconds. StartCoroutine runs the body up to the first yield at once,
    /// so canPull is already false when the Switch method is called in the same frame.
    /// </summary>
    IEnumerator  Timer ()
    {
        canPull = false;
        yield return new WaitForSeconds(2);
        canPull = true;
    }

    public void  Update ()
    {
        RaycastHit hit;
        var forward = transform.TransformDirection(Vector3.forward);

        if (Physics.Raycast (transform.position, forward, out hit, rayLength))
        {

            // Each branch does the same for its lever: highlight while aimed, then on E reset the
            // crosshair, play Pull, lock input through Timer and record the number. Since canPull
            // is in the condition, no highlight comes from here during the lock.
            if (hit.collider.gameObject.CompareTag("Switch1") && canPull)
                {
                    rayCastController.CrosshairHighlight();
                    powerSwitch = hit.collider.gameObject;

                    if (Input.GetKeyDown("e") )
                        {
                            rayCastController.CrosshairNormal();
                            powerSwitch.animation.Play("Pull");
                            StartCoroutine(Timer());
                            Switch1();
                        }
                }

                else if (hit.collider.gameObject.CompareTag("Switch2") && canPull)
                {
                    rayCastController.CrosshairHighlight();
                    powerSwitch = hit.collider.gameObject;

                    if (Input.GetKeyDown("e")  )
                        {
                            rayCastController.CrosshairNormal();
                            powerSwitch.animation.Play("Pull");
                            StartCoroutine(Timer());
                            Switch2();
                        }
                }

                 else if (hit.collider.gameObject.CompareTag("Switch3") && canPull)
                {
                    rayCastController.CrosshairHighlight();
                    powerSwitch = hit.collider.gameObject;

                    if (Input.GetKeyDown("e") )
                        {
                            rayCastController.CrosshairNormal();
                            powerSwitch.animation.Play("Pull");
                            StartCoroutine(Timer());
                            Switch3();
                        }

                }

                 else if (hit.collider.gameObject.CompareTag("Switch4") && canPull)
                {
                    rayCastController.CrosshairHighlight();
                    powerSwitch = hit.collider.gameObject;

                    if (Input.GetKeyDown("e")  )
                        {
                            rayCastController.CrosshairNormal();
                            powerSwitch.animation.Play("Pull");
                            StartCoroutine(Timer());
                            Switch4();
                        }

                }

                else if (hit.collider.gameObject.CompareTag("Switch5") && canPull)
                {
                    rayCastController.CrosshairHighlight();
                    powerSwitch = hit.collider.gameObject;

                    if (Input.GetKeyDown("e")  )
                        {
                            rayCastController.CrosshairNormal();
                            powerSwitch.animation.Play("Pull");
                            StartCoroutine(Timer());
                            Switch5();
                        }
                }

         }

            // This is checked every frame outside the raycast, so the result lands in the frame of
            // the fifth pull. With the default numbers and code "42131", pulling levers 4, 2, 1, 3
            // and 1 gives "42131" with usedLevers 5, so this branch runs.
            if (stringToEdit == code && usedLevers == 5 )
                {

                    switch1Red.SetActive(false);
                    switch1Green.SetActive(true);
                    switch2Red.SetActive(false);
                    switch2Green.SetActive(true);
                    switch3Red.SetActive(false);
                    switch3Green.SetActive(true);
                    switch4Red.SetActive(false);
                    switch4Green.SetActive(true);
                    switch5Red.SetActive(false);
                    switch5Green.SetActive(true);


                    powerController.BasicPowerOn();
                    soundController.GeneratorIdle();
                    StartCoroutine(Power());
                    // Disabling stops Update, so neither branch fires again. Coroutines started
                    // here keep running, because Unity stops them only when the object is
                    // deactivated or the component destroyed.
                    this.enabled = false; //Disables this script

                }


            else if (stringToEdit != code && usedLevers == 5 && !onlyOnce)
                {

                    // Reset zeroes usedLevers before its first yield, so this branch is not met
                    // again next frame. With code "42131", pulls 2, 4, 1, 3, 1 give "24131", which
                    // differs, so every light returns to red.
                    StartCoroutine(Reset());
                }

    }

    /// <summary>
    /// Runs after the win. A second later it opens the basement door, tags it BlockedDoor and shows
    /// the easel chair. Thirty seconds on, it enables PowerOffSave_Ray on this object and shuts and
    /// untags the door. With this component disabled, only this coroutine moves things on.
    /// </summary>
    IEnumerator  Power ()
    {
        yield return new WaitForSeconds(1);
        StartCoroutine( soundController.FillingUpScare());
        basementDoor.GetComponent<DoorOpen>().open = true;
        soundController.DoorClose();
        basementDoor.tag = "BlockedDoor";
        easelChair.SetActive(true);
        yield return new WaitForSeconds(30);
        // Enabling it the first time makes Unity call its Start before its first Update, which
        // sets up the first easel of the escape.
        this.GetComponent<PowerOffSave_Ray>().enabled = true;
        basementDoor.GetComponent<DoorOpen>().open = false;
        basementDoor.tag = "Untagged";


    }

    /// <summary>
    /// Everything before the yield happens in the frame Reset starts: the entry and count are
    /// cleared, and all five lights go red, including greens earned by correctly placed numbers.
    /// </summary>
    IEnumerator  Reset ()
    {
        onlyOnce = true;
        StartCoroutine(soundController.PowerDown());


        stringToEdit = string.Empty;
        usedLevers = 0;

        switch1Red.SetActive(true);
        switch1Green.SetActive(false);
        switch2Red.SetActive(true);
        switch2Green.SetActive(false);
        switch3Red.SetActive(true);
        switch3Green.SetActive(false);
        switch4Red.SetActive(true);
        switch4Green.SetActive(false);
        switch5Red.SetActive(true);
        switch5Green.SetActive(false);

        yield return new WaitForSeconds(4);
        onlyOnce = false;


    }


    /// <summary>
    /// Appends lever one's number, counts the pull and plays the switch sound, then tests only
    /// position usedLevers - 1. With defaults, pulling levers 4 and 2 and then this one gives
    /// "421". Code "42131" also has '1' at index 2, so lever one goes green. A miss leaves the
    /// light as it was.
    /// </summary>
    public void Switch1()
    {
        stringToEdit += numberOne;
        usedLevers++;
        StartCoroutine( soundController.PowerSwitchSound());

        // Substring(n,1) needs at least n+1 characters in stringToEdit. The usedLevers test comes
        // first, so each branch reads only an index that already exists.
        if (usedLevers == 1 && stringToEdit.Substring(0,1) == code.Substring(0, 1))
            {
                switch1Red.SetActive(false);
                switch1Green.SetActive(true);


            }

        else if (usedLevers == 2 && (stringToEdit.Substring(1,1) == code.Substring(1, 1)))
            {
                switch1Red.SetActive(false);
                switch1Green.SetActive(true);


            }

        else if (usedLevers == 3 && (stringToEdit.Substring(2,1) == code.Substring(2, 1)))
            {
                switch1Red.SetActive(false);
                switch1Green.SetActive(true);


            }

        else if (usedLevers == 4 && (stringToEdit.Substring(3,1) == code.Substring(3,1)))
            {
                switch1Red.SetActive(false);
                switch1Green.SetActive(true);


            }

        else if (usedLevers == 5 && (stringToEdit.Substring(4,1) == code.Substring(4, 1)))
            {
                switch1Red.SetActive(false);
                switch1Green.SetActive(true);
        }



    }

    public void Switch2()
    {
        stringToEdit += numberTwo;
        usedLevers++;
        StartCoroutine( soundController.PowerSwitchSound());



        if (usedLevers == 1 && stringToEdit.Substring(0,1) == code.Substring(0, 1))
            {
                switch2Red.SetActive(false);
                switch2Green.SetActive(true);

                        }

        else if (usedLevers == 2 && (stringToEdit.Substring(1,1) == code.Substring(1, 1)))
            {
                switch2Red.SetActive(false);
                switch2Green.SetActive(true);


            }

        else if (usedLevers == 3 && (stringToEdit.Substring(2,1) == code.Substring(2, 1)))
                    {
                switch2Red.SetActive(false);
                switch2Green.SetActive(true);

        }

        else if (usedLevers == 4 && (stringToEdit.Substring(3,1) == code.Substring(3,1)))
                    {
                switch2Red.SetActive(false);
                switch2Green.SetActive(true);

        }

        else if (usedLevers == 5 && (stringToEdit.Substring(4,1) == code.Substring(4, 1)))
                    {
                switch2Red.SetActive(false);
                switch2Green.SetActive(true);
        }

    }

    public void Switch3()
    {
        StartCoroutine( soundController.PowerSwitchSound());

        stringToEdit += numberThree;
        usedLevers++;

        if (usedLevers == 1 && stringToEdit.Substring(0,1) == code.Substring(0, 1))
            {
                switch3Red.SetActive(false);
                switch3Green.SetActive(true);

            }

        else if (usedLevers == 2 && (stringToEdit.Substring(1,1) == code.Substring(1, 1)))
                {
                switch3Red.SetActive(false);
                switch3Green.SetActive(true);


            }

        else if (usedLevers == 3 && (stringToEdit.Substring(2,1) == code.Substring(2, 1)))
                {
                switch3Red.SetActive(false);
                switch3Green.SetActive(true);

            }

        else if (usedLevers == 4 && (stringToEdit.Substring(3,1) == code.Substring(3,1)))
            {
                switch3Red.SetActive(false);
                switch3Green.SetActive(true);


        }

        else if (usedLevers == 5 && (stringToEdit.Substring(4,1) == code.Substring(4,1)))
            {
                switch3Red.SetActive(false);
                switch3Green.SetActive(true);
        }

    }

    /// <summary>
    /// Same position test for lever four. With code "42131", it turns green only when it is the
    /// first pull.
    /// </summary>
    public void Switch4()
    {
        StartCoroutine( soundController.PowerSwitchSound());
        stringToEdit += numberFour;
        usedLevers++;

        if (usedLevers == 1 && stringToEdit.Substring(0,1) == code.Substring(0, 1))
            {
                switch4Red.SetActive(false);
                switch4Green.SetActive(true);

            }

        else if (usedLevers == 2 && (stringToEdit.Substring(1,1) == code.Substring(1, 1)))
            {
                switch4Red.SetActive(false);
                switch4Green.SetActive(true);

        }

        else if (usedLevers == 3 && (stringToEdit.Substring(2,1) == code.Substring(2, 1)))
            {
                switch4Red.SetActive(false);
                switch4Green.SetActive(true);

            }

        else if (usedLevers == 4 && (stringToEdit.Substring(3,1) == code.Substring(3,1)))
            {
                switch4Red.SetActive(false);
                switch4Green.SetActive(true);

            }

        else if (usedLevers == 5 && (stringToEdit.Substring(4,1) == code.Substring(4,1)))
            {
                switch4Red.SetActive(false);
                switch4Green.SetActive(true);
            }

    }

    /// <summary>
    /// Same position test for lever five, appending numberFive and lighting the switch5 pair.
    /// </summary>
    public void Switch5()
    {
        StartCoroutine( soundController.PowerSwitchSound());


        stringToEdit += numberFive;
        usedLevers++;

        if (usedLevers == 1 && stringToEdit.Substring(0,1) == code.Substring(0, 1))
            {
                switch5Red.SetActive(false);
                switch5Green.SetActive(true);

            }

        else if (usedLevers == 2 && (stringToEdit.Substring(1,1) == code.Substring(1, 1)))
            {
                switch5Red.SetActive(false);
                switch5Green.SetActive(true);

            }

        else if (usedLevers == 3 && (stringToEdit.Substring(2,1) == code.Substring(2, 1)))
            {
                switch5Red.SetActive(false);
                switch5Green.SetActive(true);

            }

        else if (usedLevers == 4 && (stringToEdit.Substring(3,1) == code.Substring(3,1)))
            {
                switch5Red.SetActive(false);
                switch5Green.SetActive(true);

        }

        else if (usedLevers == 5 && (stringToEdit.Substring(4,1) == code.Substring(4,1)))
            {
                switch5Red.SetActive(false);
                switch5Green.SetActive(true);
        }
    }



}
