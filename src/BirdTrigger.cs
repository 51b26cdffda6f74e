/*
 * At start, looks up the Zipline component on each of the four bird objects set in the inspector
 * and keeps them in private fields; a bird flap audio clip is also held as a field.
 */
using UnityEngine;

[System.Serializable]
public class BirdTrigger : MonoBehaviour 
{

private Zipline birdScript1;
private Zipline birdScript2;
private Zipline birdScript3;
private Zipline birdScript4;

public GameObject bird1;
public GameObject bird2;
public GameObject bird3;
public GameObject bird4;

public AudioClip birdFlap;

void Start()
{
birdScript1 = ((Zipline)bird1.GetComponent(typeof(Zipline)));
birdScript2 = ((Zipline)bird2.GetComponent(typeof(Zipline)));
birdScript3 = ((Zipline)bird3.GetComponent(typeof(Zipline)));
birdScript4 = ((Zipline)bird4.GetComponent(typeof(Zipline)));
}
}
