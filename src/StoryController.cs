/*
 * Hides objective1 three seconds after the scene starts, and on each frame that fuelMission is
 * true, enables the Raycast_FuelMission component on this GameObject.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class StoryController : MonoBehaviour
{
    public GameObject objective1;
    private bool fuelMission;
    private bool securityRoom;
    private bool doorBang;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(3);
        objective1.SetActive(false);
    }

    public virtual void Update()
    {
        // A Raycast_FuelMission must be on this object; otherwise GetComponent returns null and
        // setting enabled throws.
        if (fuelMission == true)
        {
            ((Raycast_FuelMission)GetComponent(typeof(Raycast_FuelMission))).enabled = true;
        }
        else
        {
            if (securityRoom == true)
            {
                return;
            }
        }
    }
}
