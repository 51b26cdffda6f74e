/*
 * Runs a power-routing puzzle and several pickups from a forward raycast. Each frame Update casts
 * along this object's forward axis, and the tag of what it hits decides what an E press does. Four
 * zone switches and the campfire lights share powerLevel, which is capped at 3, and every zone but
 * the first needs zone one on. Turning zone one off calls DisableAll, which resets everything.
 * Other tags drive the gas mask, filter and keycard pickups, the keycard scanner and one-time
 * scare triggers, with timed UI and sounds run as coroutines. After input, powerLevel is clamped
 * and shown on powerScreen's textures.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SecurityMission : MonoBehaviour
{
	/// <summary>
	/// Maximum ray distance in world units, 5 by default.
	/// </summary>
	public int rayLength = 5;
    /// <summary>
    /// Counts powered zones plus the campfire lights. The on-branches accept a press only at 2 or
    /// less, so it reaches at most 3, and Update clamps it to 0..3 after input.
    /// </summary>
    public int powerLevel;
	public GameObject gasMask;
	public GameObject maskFilter;
	public GameObject cameradragCollider;
	public GameObject pullbackCollider;
	public bool hasStoreKeycard;
	public GameObject keycardDoor;
	public GameObject redStrip;
	public GameObject greenStrip;
	public GameObject keycardScanner;
	public GameObject storeKeycardGUI;
	public GameObject gasmaskGUI;
	public GameObject gasmaskfilterGUI;
	public GameObject objective3Filter;
	public GameObject keycardGUI;
	public GameObject needpowerGUI;
	public GameObject keycardStoreGUI;
	public GameObject objectiveGUI;
	public bool zoneoneOn;
	public bool zonetwoOn;
	public bool zonethreeOn;
	public bool zoneFourOn;
	public bool lightsOn;
	public bool gasmaskCollected;
	/// <summary>
	/// Cleared after the store keycard is taken, so the pickup branch stops matching.
	/// </summary>
	private bool canPickup = true;
	public GameObject lowerGas;
	public GameObject upperGas;
	public GameObject zone3Gas;
	public GameObject lowerventZone1;
	public GameObject lowerventZone2;
	public GameObject upperventZone3;
	public GameObject powerScreen;
	public GameObject electricWater;
	public GameObject waterFlash;
	public GameObject waterNorm;
	public GameObject waterHigh;
	public Texture zeroRedNorm;
	public Texture zeroRedNormIllum;
	public Texture oneRedNorm;
	public Texture oneRedNormIllum;
	public Texture twoRedNorm;
	public Texture twoRedNormIllum;
	public Texture threeRedNorm;
	public Texture threeRedNormIllum;
	public GameObject blankScreens;
	public GameObject normalScreens;
	public GameObject fireScreen;
	public GameObject fireNorm;
	public GameObject blackScreen;
	public GameObject greenZone1;
	public GameObject greenZone2;
	public GameObject greenZone3;
	public GameObject greenZone4;
	public GameObject greenZone5;
	public GameObject easelChoice;
	public GameObject shutterNorm;
	public GameObject shutterOpen;
	public GameObject exitDoor;
	public GameObject redZone1;
	public GameObject redZone2;
	public GameObject redZone3;
	public GameObject redZone4;
	public GameObject redZone5;
	public GameObject kinderStarter;
	public GameObject radioAudio;
	public GameObject artEasel;
	public GameObject scareCollider;
	public GameObject easelScienceCollider;
	public GameObject scienceDoor;
	public GameObject easelScienceMain;
	public PersistentRaycast_Interaction rayCastController;
	public SoundController soundController;
	public LightsOffController lightController;


	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the objective panel shown here hides 12
	/// seconds later without blocking the frame.
	/// </summary>
	public IEnumerator Start()
	{
		fireScreen.SetActive(true);
		fireNorm.SetActive(false);
		kinderStarter.SetActive(true);
		objectiveGUI.SetActive(true);
		soundController.GetComponent(typeof(SoundController)); 
		rayCastController.GetComponent(typeof(PersistentRaycast_Interaction)); 
		lightController.GetComponent(typeof(LightsOffController)); 
		zone3Gas.SetActive(true);
		// With an inspector powerLevel of 0 this leaves it at 1. PowerOff sets the zero texture,
		// but the next Update replaces it with the level-one texture.
		PowerOff();
		yield return new WaitForSeconds(12);
		objectiveGUI.SetActive(false);
	}

	//Puts on the power off variables upon load
	public virtual void PowerOff()
	{
		powerScreen.GetComponent<Renderer>().material.SetTexture("_Illum",zeroRedNormIllum);
		powerScreen.GetComponent<Renderer>().material.mainTexture = zeroRedNorm;
		zoneoneOn = true;
		// Zone one counts toward powerLevel like the other zones, so it takes one of the three
		// units.
		powerLevel++;
		lowerventZone1.SetActive(true);
	}

	public virtual void Update()
	{
		//Additions to the easel
		if(zonethreeOn && hasStoreKeycard)
		{
			// Runs every frame while both hold. hasStoreKeycard is cleared when the scanner is
			// used, so this stops repeating after that, but the shutter stays open and the exit
			// door stays tagged.
			easelChoice.SetActive(true);
			shutterNorm.SetActive(false);
			shutterOpen.SetActive(true);
			exitDoor.tag  = ("Door");
		}

		RaycastHit hit = new RaycastHit();
		Vector3 fwd = transform.TransformDirection(Vector3.forward);

		//If the raycast hits a particular object with a certain tag then different functions will occur. This is important for the timeline
		//and object work.
		if (Physics.Raycast(transform.position, fwd, out hit, rayLength)) 
		{
			//Fire Light Control
			if(hit.collider.CompareTag("Campfire"))
			{
				rayCastController.CrosshairHighlight();
				
				// Switching on needs power at 2 or less and zone one on. While the lights are on,
				// a press turns them off, because that test comes before the overpower test.
				// Example: zone one (1) plus zone two (2) still lets the lights come on, taking
				// powerLevel to 3.
				if(Input.GetKeyDown("e") && !lightsOn && powerLevel <= 2 && zoneoneOn == true)
				{
                    ZoneOnSound();
					lightController.LightsOn();
					lightsOn = true;
					powerLevel++;
					normalScreens.SetActive(true);
					blankScreens.SetActive(false);
					greenZone5.SetActive(true);
					redZone5.SetActive(false);
				}
				
				else if(Input.GetKeyDown("e") && lightsOn)
				{
					lightController.LightsOff();
					lightsOn = false;
					powerLevel--;
					greenZone5.SetActive(false);
					redZone5.SetActive(true);
					normalScreens.SetActive(false);
					blankScreens.SetActive(true);
				}

                else if(Input.GetKeyDown("e") && powerLevel >= 3)
				{
					// Reached only with the lights off and powerLevel at 3. It plays the overpower
					// sound and changes no state.
					OverPower();
				}
			}

			//First Zone On
			else if (hit.collider.CompareTag("Finish")) 
			{
				rayCastController.CrosshairHighlight();
				
				// Zone one has no powerLevel check, so it can be switched on at any level.
				if(Input.GetKeyDown("e") && zoneoneOn == false)
				{
                    ZoneOnSound();
					zoneoneOn = true;
					powerLevel++;
					lowerventZone1.SetActive(true);
					blackScreen.SetActive(false);
					greenZone1.SetActive(true);
					redZone1.SetActive(false);
				}
				
				else if(Input.GetKeyDown("e") && zoneoneOn)
				{
					// Switching zone one off drops everything that depends on it. DisableAll turns
					// off the other zones, the lights and the keycard power, and powerLevel ends
					// at 0 whatever this decrement left.
					zoneoneOn = false;
                    rayCastController.powerOn = false;
					powerLevel--;
					lowerventZone1.SetActive(false);
					DisableAll();
				}

                else if (Input.GetKeyDown("e") && powerLevel >= 3)
				{
					OverPower();
				}
			}

			//Second Zone on 
			else if(hit.collider.CompareTag("Respawn"))
			{
				rayCastController.CrosshairHighlight();
				
				// Zones two to four share this pattern. Switching a zone on needs it off,
				// powerLevel at 2 or less and zone one on. With zone one off, a press only starts
				// ZonePower. A zone that is on is switched off, and a press at full power plays
				// the overpower sound.
				if(Input.GetKeyDown("e") && zonetwoOn == false && powerLevel <= 2 && zoneoneOn == true)
				{
                    ZoneOnSound();
					zonetwoOn = true;
					powerLevel++;
					lowerventZone2.SetActive(true);
					lowerGas.SetActive(false);
					greenZone2.SetActive(true);
					redZone2.SetActive(false);
				}

				else if(Input.GetKeyDown("e") && zoneoneOn == false)
				{
					// ZonePower only waits two seconds, so this press changes no state.
					StartCoroutine(ZonePower());
				}
				
				else if(Input.GetKeyDown("e") && zonetwoOn)
				{
					zonetwoOn = false;
					powerLevel--;
					lowerventZone2.SetActive(false);
					lowerGas.SetActive(true);
					greenZone2.SetActive(false);
					redZone2.SetActive(true);
				}
				
				else if(Input.GetKeyDown("e") && powerLevel >= 3)
				{
					OverPower();
				}
			}

			//Third Zone On
			else if(hit.collider.CompareTag("GameController"))
			{
				rayCastController.CrosshairHighlight();
				
				// Example: with zone one, zone two and the lights on, powerLevel is 3, so this
				// test fails. Zone three is off, so the press falls through to OverPower.
				if(Input.GetKeyDown("e") && zonethreeOn == false && powerLevel <= 2 && zoneoneOn == true)
				{
                    ZoneOnSound();
					zonethreeOn = true;
					powerLevel++;
					// Together with hasStoreKeycard, zone three also enables the scanner and the
					// easel additions at the top of Update.
					redStrip.SetActive(false);
					greenStrip.SetActive(true);
					upperventZone3.SetActive(true);
					greenZone3.SetActive(true);
					redZone3.SetActive(false);
				}

				else if(Input.GetKeyDown("e") && zoneoneOn == false)
				{
					StartCoroutine(ZonePower());
				}

				else if(Input.GetKeyDown("e") && zonethreeOn)
				{
					zonethreeOn = false;
					powerLevel--;
					redStrip.SetActive(true);
					greenStrip.SetActive(false);
					upperventZone3.SetActive(false);
					greenZone3.SetActive(false);
					redZone3.SetActive(true);
				}
				
				else if(Input.GetKeyDown("e") && powerLevel >= 3)
				{
					OverPower();
				}
			}

			//Picks up gasmask
			else if (hit.collider.CompareTag("GasMask"))
			{
				rayCastController.CrosshairHighlight();
				// The prompt stays up while the ray is on the mask, and the trailing else branches
				// hide it once the ray moves off.
				gasmaskGUI.SetActive(true);
				
				if (Input.GetKeyDown("e"))
				{
					// This class only reads gasmaskCollected, so the filter and StandingMan
					// branches wait on that public flag.
					StartCoroutine(ShowObjective());
					StartCoroutine(soundController.Grabbing());
					gasmaskGUI.SetActive(false);
					gasMask.SetActive(false);
					cameradragCollider.SetActive(true);
				}
			}

			//Picks up the gasmask filter for puzzle 3
			else if(hit.collider.CompareTag("MaskFilter") && gasmaskCollected)
			{
				rayCastController.CrosshairHighlight();
				gasmaskfilterGUI.SetActive(true);
				
				if(Input.GetKeyDown("e"))
				{
					StartCoroutine(soundController.Grabbing());
					gasmaskfilterGUI.SetActive(false);
					// Enables the GasMaskController on this same GameObject, which must already
					// carry one.
					GetComponent<GasMaskController>().enabled = true;
					maskFilter.SetActive(false);
				}
			}

			//Picks up the keycard in easel room
			else if (hit.collider.gameObject.CompareTag("KeyCardStore") && canPickup)
			{
				rayCastController.CrosshairHighlight();
				keycardStoreGUI.SetActive(true);
				
				if(Input.GetKeyDown ("e"))
				{
					keycardStoreGUI.SetActive(false);
					StartCoroutine(soundController.Grabbing());
					// hasStoreKeycard and canPickup change together, so the card can be taken once
					// and is held until the scanner uses it.
					hasStoreKeycard = true;
					canPickup = false;
					StartCoroutine(FoundKeycard());
					// easelScienceCollider comes on here, and ScienceScare turns it off again.
					easelScienceCollider.SetActive(true);
					easelScienceMain.SetActive(true);
					rayCastController.CrosshairNormal();
				}
			}

			//Keycard scanner requires keycard and third zone
			else if(hit.collider.gameObject.CompareTag("KeyCardScannerStore"))
			{
				// The four branches cover every combination of zonethreeOn and hasStoreKeycard.
				// Only both true opens the door; each other case shows a prompt and plays the
				// denied sound.
				if(zonethreeOn && !hasStoreKeycard)
				{
					rayCastController.CrosshairHighlight();
					if(Input.GetKeyDown("e"))
					{
						keycardGUI.SetActive(true);
						StartCoroutine(soundController.AccessDenied());
						rayCastController.CrosshairNormal();
					}
				}
				else if(!zonethreeOn && hasStoreKeycard)
				{
					rayCastController.CrosshairHighlight();
					if(Input.GetKeyDown("e"))
					{
						needpowerGUI.SetActive(true);
						StartCoroutine(soundController.AccessDenied());
						rayCastController.CrosshairNormal();
					}
				}
				else if(!zonethreeOn && !hasStoreKeycard)
				{
					rayCastController.CrosshairHighlight();
					if(Input.GetKeyDown("e"))
					{
						needpowerGUI.SetActive(true);
						StartCoroutine(soundController.AccessDenied());
						rayCastController.CrosshairNormal();
					}
				}
				else if(zonethreeOn && hasStoreKeycard)
				{
					rayCastController.CrosshairHighlight();
					if(Input.GetKeyDown("e"))
					{
						StartCoroutine(soundController.AccessGranted());
						((DoorOpen)keycardDoor.GetComponent(typeof(DoorOpen))).open = true;
						soundController.DoorOpen();
						// The keycard is used up, and untagging the scanner stops this branch from
						// matching again.
						hasStoreKeycard = false;
						keycardScanner.tag  = ("Untagged");
						rayCastController.CrosshairNormal();
					}
				}
			}

			//Fourth Zone on
			else if(hit.collider.CompareTag("Rucksack"))
			{
				rayCastController.CrosshairHighlight();
				
				if(Input.GetKeyDown("e") && zoneFourOn == false && powerLevel <= 2 && zoneoneOn == true)
				{
                    ZoneOnSound();
					zoneFourOn = true;
					powerLevel++;
                    // Zone four passes power to rayCastController through powerOn and KeycardOn.
                    // Zone one switching off and DisableAll clear it as well.
                    rayCastController.powerOn = true;
					rayCastController.KeycardOn();
					electricWater.SetActive(true);
					waterNorm.SetActive(false);
					waterFlash.SetActive(true);
					waterHigh.SetActive(true);
					greenZone4.SetActive(true);
					redZone4.SetActive(false);
				}

				else if(Input.GetKeyDown("e") && zoneoneOn == false)
				{
					StartCoroutine(ZonePower());
				}
				
				else if(Input.GetKeyDown("e") && zoneFourOn)
				{
					zoneFourOn = false;
					powerLevel--;
                    rayCastController.powerOn = false;
					rayCastController.KeycardOff();
					electricWater.SetActive(false);
					waterNorm.SetActive(true);
					waterHigh.SetActive(false);
					waterFlash.SetActive(false);
					greenZone4.SetActive(false);
					redZone4.SetActive(true);
				}
				
				else if(Input.GetKeyDown("e") && powerLevel >= 3)
				{
					OverPower();
				}
			}

			else if(gasmaskCollected && hit.collider.CompareTag("StandingMan"))
			{
				// Activates pullbackCollider while the ray rests on the man once the mask flag is
				// set.
				pullbackCollider.SetActive(true);
			}

			// Anything else hides the prompts too; the crosshair is left to rayCastController, whose
			// own ray also highlights doors.
			else
			{
				gasmaskGUI.SetActive(false);
				gasmaskfilterGUI.SetActive(false);
				keycardStoreGUI.SetActive(false);
				needpowerGUI.SetActive(false);
				keycardGUI.SetActive(false);
			}
			
			//Radio rayCast to artist studio
			if(hit.collider.CompareTag("OilSpill"))
			{
				// This second chain is checked for the same hit. Its tags match none in the first
				// chain, so that chain's last else also hides the prompts here.
				rayCastController.CrosshairHighlight();
				if(Input.GetKeyDown("e"))
				{
					rayCastController.CrosshairNormal();
					// Untagging the radio makes this a one-time trigger. It also activates the
					// easel and the scare collider that the next branch waits for.
					hit.collider.tag = ("Untagged");
					radioAudio.SetActive(false);
					artEasel.SetActive(true);
					scareCollider.SetActive(true);
				}
			}

			//Scare rayCast to artist studio
			else if(hit.collider.CompareTag ("EaselScare"))
			{
				// Fires on sight without a key press, then deactivates scareCollider, which the
				// radio branch activated.
				StartCoroutine(soundController.PaintingScare());
				scareCollider.SetActive(false);
			}

			//Door opens in studio room for keycard
			else if(hit.collider.CompareTag ("EaselSci"))
			{
				// Untagging the easel makes this a one-time trigger, as with the radio.
				hit.collider.tag = ("Untagged");
				StartCoroutine(ScienceScare());
			}
		}

		//Does not highlight, does not display unless it looks at it.
		else
		{
			// With nothing in range, the crosshair resets and every prompt hides, so no prompt
			// stays up after looking away.
			rayCastController.CrosshairNormal();
			gasmaskGUI.SetActive(false);
			gasmaskfilterGUI.SetActive(false);
			keycardStoreGUI.SetActive(false);
			needpowerGUI.SetActive(false);
			keycardGUI.SetActive(false);
		}

		// Clamping and display happen after all input for the frame. Example: powerLevel 4 is
		// stored back as 3 with the level-three textures, -1 becomes 0, and 2 keeps its value and
		// shows level two.
		if (powerLevel >= 3)
		{
			powerLevel = 3;
			powerScreen.GetComponent<Renderer>().material.SetTexture("_Illum",threeRedNormIllum);
			powerScreen.GetComponent<Renderer>().material.mainTexture = threeRedNorm;
		}
		else if (powerLevel >= 2)
		{
			powerScreen.GetComponent<Renderer>().material.SetTexture("_Illum",twoRedNormIllum);
			powerScreen.GetComponent<Renderer>().material.mainTexture = twoRedNorm;
		}
		else if (powerLevel >= 1)
		{
			powerScreen.GetComponent<Renderer>().material.SetTexture("_Illum",oneRedNormIllum);
			powerScreen.GetComponent<Renderer>().material.mainTexture = oneRedNorm;
		}
		else if (powerLevel <= 0)
		{
			powerLevel = 0;
			powerScreen.GetComponent<Renderer>().material.SetTexture("_Illum",zeroRedNormIllum);
			powerScreen.GetComponent<Renderer>().material.mainTexture = zeroRedNorm;
		}
	}

	public virtual IEnumerator FoundKeycard()
	{
		storeKeycardGUI.SetActive(true);
		yield return new WaitForSeconds(8);
		storeKeycardGUI.SetActive(false);
	}

	public virtual IEnumerator ScienceScare()
	{
		StartCoroutine(soundController.ScienceScare());
		// The sound starts first. After 1.5 seconds the door is set closed with smooth 6, and 1.5
		// seconds later it is tagged Door again and the easel collider is removed.
		yield return new WaitForSeconds (1.5f);
		((DoorOpen)scienceDoor.GetComponent(typeof(DoorOpen))).open = false;
		((DoorOpen)scienceDoor.GetComponent(typeof(DoorOpen))).smooth = 6;
		yield return new WaitForSeconds (1.5f);
		scienceDoor.tag = ("Door");
		easelScienceCollider.SetActive(false);
	}

	public virtual IEnumerator ShowObjective()
	{
		objective3Filter.SetActive(true);
		yield return new WaitForSeconds(5);
		objective3Filter.SetActive(false);
	}

	public virtual void OverPower()
	{
		StartCoroutine(soundController.OverPowerSound());
	}

	public virtual void ZoneOnSound()
	{
		StartCoroutine(soundController.AccessGranted());
	}
	
	public virtual IEnumerator ZonePower()
	{
		yield return new WaitForSeconds(2);
	}

	//Used for when new puzzle stars, ensures everything is turned off and can be started from zero.
	public virtual void DisableAll()
	{
		// Leaves zone one off as well, unlike Start, and shows blackScreen again until zone one is
		// switched back on.
		powerLevel = 0;
		greenZone1.SetActive(false);
		greenZone2.SetActive(false);
		greenZone3.SetActive(false);
		greenZone4.SetActive(false);
		greenZone5.SetActive(false);
		redZone1.SetActive(true);
		redZone2.SetActive(true);
		redZone3.SetActive(true);
		redZone4.SetActive(true);
		redZone5.SetActive(true);
		zoneoneOn = false;
		zonetwoOn = false;
		zonethreeOn = false;
		zoneFourOn = false;
		lightsOn = false;
		lightController.LightsOff();
		lowerventZone1.SetActive(false);
		lowerventZone2.SetActive(false);
		lowerGas.SetActive(true);
		redStrip.SetActive(true);
		greenStrip.SetActive(false);
		upperventZone3.SetActive(false);
		rayCastController.KeycardOff();
		electricWater.SetActive(false);
		waterNorm.SetActive(true);
		waterHigh.SetActive(false);
		waterFlash.SetActive(false);
		normalScreens.SetActive(false);
		blankScreens.SetActive(true);
		blackScreen.SetActive(true);
	}
}
