/*
 * Runs the escape sequence after PowerMissionSchool_Old's Power coroutine enables it. Start shows
 * the first easel and its collider, shuts the store room door and arms stage one. Each frame,
 * Update casts a ray forward; when it hits the collider tagged for the current stage, it advances
 * one stage, showing the next easel and hiding an older one. At the fourth stage, End saves the
 * battery count and loads the scene named in level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
/// <summary>
/// The script for escaping after the power has been restored
/// The easels are lit up in order of their killing sequence and then
/// the ending is played
/// </summary>
public class PowerOffSave_Ray : MonoBehaviour
{
    public int rayLength = 7;
    public GameObject blackPlane;
    public GameObject storeRoomDoor;
    public GameObject entranceCollider;
    public GameObject easel1Obj;
    public GameObject easel1Collider;
    public GameObject easel2Obj;
    public GameObject easel2Collider;
    public GameObject easel3Obj;
    public GameObject easel3Collider;
    public GameObject easel4Collider;
    public GameObject boxes;
    public GameObject destuctSound;
    public GameObject triggerLock;
    /// <summary>
    /// Stage flags. Each branch in Update needs the flag for its tag, so the Switch1 to Switch4
    /// colliders have to be looked at in order.
    /// </summary>
    private bool easel1;
    private bool easel2;
    private bool easel3;
    private bool easel4;
    public SoundController soundController;
    public string level;
    public GameObject mainCamera;
    public GameObject player;
    public GameObject batteryManager;

    public void Start()
    {
        // GameObject.Find matches active objects by exact name and returns null when none matches.
        // The results replace any Inspector values.
        mainCamera = GameObject.Find("Main Camera");
        player = GameObject.Find("First Person Controller");
        triggerLock.SetActive(true);
        entranceCollider.SetActive(true);
        easel1Collider.SetActive(true);
        easel1Obj.SetActive(true);
        soundController.GetComponent<SoundController>();
        storeRoomDoor.tag = "Door";
        storeRoomDoor.GetComponent<DoorOpen>().open = false;
        easel1 = true;
        easel2 = false;
        easel3 = false;
        easel4 = false;
    }

    public void Update()
    {
        RaycastHit hit;
        var forward = transform.TransformDirection(Vector3.forward);

        if (Physics.Raycast (transform.position, forward, out hit, rayLength))
        {
            // No key press is needed here: one frame of the ray resting on the tagged collider is
            // enough to advance.
            if (hit.collider.CompareTag("Switch1") && easel1)
                {
                    easel2Collider.SetActive(true);
                    easel2Obj.SetActive(true);
                    easel1 = false;
                    easel2 = true;
                    easel3 = false;
                }

                else if (hit.collider.CompareTag("Switch2") && easel2)
                    {
                    easel1Collider.SetActive(false);
                    easel1Obj.SetActive(false);
                    easel3Collider.SetActive(true);
                    easel3Obj.SetActive(true);
                    easel1 = false;
                    easel2 = false;
                    easel3 = true;
                }

                 else if (hit.collider.CompareTag("Switch3") && easel3)
                    {
                    easel2Collider.SetActive(false);
                    easel2Obj.SetActive(false);
                    easel1 = false;
                    easel2 = false;
                    easel3 = false;
                    easel4 = true;
                    easel4Collider.SetActive(true);
                }

                 else if (hit.collider.CompareTag("Switch4") && easel4)
                    {
                        StartCoroutine(End());
                    }

         }

    }


    /// <summary>
    /// Hides the last collider, shows the destruct sound object and the black plane, and saves the
    /// batteries value from the Inventory on batteryManager through ES2. After three seconds it
    /// loads level.
    /// </summary>
    IEnumerator  End ()
    {
        easel4Collider.SetActive(false);
        destuctSound.SetActive(true);
        blackPlane.SetActive(true);
        Inventory script;
        script = batteryManager.GetComponent<Inventory>(); //Grab the inventory on the battery manager

        ES2.Save(script.batteries, "batteries"); //Save to disk

        yield return new WaitForSeconds(3);
        Application.LoadLevel(level);
    }

}
