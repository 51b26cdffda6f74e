/*
 * Each frame casts a ray up to rayLength units along this object's forward direction. The tag of
 * the collider hit picks one interaction: the crosshair is highlighted, a prompt may show, and an
 * E press changes flags or calls SoundController or a component on the hit object. The flags link
 * branches: the crowbar pickup sets hasCrowbar, which lets lockers be pried; prying the Switch
 * locker sets hasSwitch, which allows placing it; hasKeyCard and powerOn decide the scanner's
 * answer. Used objects are retagged, so later hits take another branch or none. Prompts and
 * crosshair reset only when the ray hits nothing; a hit on an unmatched tag leaves them as they
 * were.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PersistentRaycast_Interaction : MonoBehaviour
{

	public GameObject door;
	public GameObject gymDoor;
	public GameObject Computerdoor;
	/// <summary>
	/// Maximum ray distance in world units, passed to Physics.Raycast; anything farther away counts
	/// as no hit and runs the reset branch.
	/// </summary>
	private int rayLength = 10;
	private GameObject note;
	public GameObject handdryer;
	public GameObject toilet;
	public GameObject keycardScanner;
	public bool gymLock = true;
	public bool janitorLock = true;
	public bool computerRoomLock = true;
	public bool hasCrowbar;
	public GameObject crowbar;
	public GameObject lockerDoor;
	public bool hasSwitch;
	public GameObject ghostCollider;
	public GameObject properSwitch;
	private bool showGUI;
	public bool hasBulb;
	public bool alarmOn;
	/// <summary>
	/// Gates the Fuel prompt; this class never clears it, so the prompt shows whenever a Fuel
	/// collider is hit while it stays true.
	/// </summary>
	public bool isBeginning = true;
	public GameObject pickupcrowbarGUI;
	public GameObject torch;
	public bool hasKeyCard;
	public bool powerOn;
	public GameObject keycardDoor;
	public GameObject keyCard;
	public GameObject keycardGreen;
	public GameObject keycardRed;
	public GameObject redStrip;
	public GameObject greenStrip;
	public GameObject collectedBatteriesGUI;
	public GameObject nothingfoundGUI;
	public GameObject keycardscannerGUI;
	public GameObject keycardGUI;
	public GameObject needpowerGUI;
	public GameObject schoolAlarmGUI;
	public GameObject fuelQuestionMarkGUI;
	public GameObject crowbarGUI;
	public GameObject controlSwitchGUI;
	public GameObject crosshairNorm;
	public GameObject crosshairHigh;
	public SoundController soundController;

	public virtual void Start()
	{
		soundController.GetComponent(typeof(SoundController));
	}

	public virtual void Update()
	{
		RaycastHit hit = default(RaycastHit);
		// Converts local forward to world space so the ray follows this object's current rotation.
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		if (Physics.Raycast(transform.position, fwd, out hit, rayLength))
		{
			// Tags are tested in this fixed order and only the first match runs, so at most one
			// interaction happens per frame.
			if (hit.collider.CompareTag("Door"))
			{
				door = hit.collider.gameObject;
				CrosshairHighlight();
				if (Input.GetKeyDown("e") && ((DoorOpen)door.GetComponent(typeof(DoorOpen))).open == false)
				{
					((DoorOpen)door.GetComponent(typeof(DoorOpen))).open = true;
					soundController.DoorOpen();
				}
				else
				{
					// This check sits in the else so that a door opened above is not then seen as
					// open and closed again by the same key press.
					if (Input.GetKeyDown("e") && ((DoorOpen)door.GetComponent(typeof(DoorOpen))).open == true)
					{
						((DoorOpen)door.GetComponent(typeof(DoorOpen))).open = false;
						soundController.DoorClose();
					}
				}
			}
			else
			{
				// Looking at fuel only shows a prompt; there is no key action, and only the no-hit
				// branch hides the prompt.
				if (hit.collider.CompareTag("Fuel") && isBeginning)
				{
					CrosshairHighlight();
					fuelQuestionMarkGUI.SetActive(true);
				}
				else
				{
					if (hit.collider.CompareTag("Drink"))
					{
						// The hit object is expected to carry a NoteViewer; it is enabled and its
						// ShowNote coroutine runs on this component.
						note = hit.collider.gameObject;
						CrosshairHighlight();
						if (Input.GetKeyDown("e"))
						{
							((NoteViewer)note.GetComponent(typeof(NoteViewer))).enabled = true;
							StartCoroutine(((NoteViewer)note.GetComponent(typeof(NoteViewer))).ShowNote());
							StartCoroutine(soundController.CollectNote());
							CrosshairNormal();
						}
					}
					else
					{
						if (hit.collider.CompareTag("BlockedDoor"))
						{
							CrosshairHighlight();
							if (Input.GetKeyDown("e"))
							{
								StartCoroutine(soundController.BlockedDoor());
								CrosshairNormal();
							}
						}
						else
						{
							if (hit.collider.CompareTag("DamagedBridge"))
							{
								CrosshairHighlight();
								// The prompt is re-shown every frame the ray stays here and is
								// hidden on a press; alarmOn decides whether the press starts or
								// stops the alarm, and the else keeps one press from doing both.
								schoolAlarmGUI.SetActive(true);
								if (Input.GetKeyDown("e") && !alarmOn)
								{
									schoolAlarmGUI.SetActive(false);
									alarmOn = true;
									soundController.SchoolAlarm();
									CrosshairNormal();
								}
								else
								{
									if (Input.GetKeyDown("e") && alarmOn)
									{
										schoolAlarmGUI.SetActive(false);
										alarmOn = false;
										soundController.SchoolAlarmStop();
										CrosshairNormal();
									}
								}
							}
							else
							{
								if (hit.collider.gameObject.CompareTag("Switch"))
								{
									CrosshairHighlight();
									lockerDoor = hit.collider.gameObject;
									if (hasCrowbar)
									{
										if (Input.GetKeyDown("e"))
										{
											hasSwitch = true;
											StartCoroutine(FoundSwitch());
											// Untagging makes this locker inert, so the switch can
											// be taken only once.
											lockerDoor.tag = "Untagged";
											CrosshairNormal();
											soundController.PryOpen();
										}
									}
									else
									{
										// Without the crowbar a press only gives feedback: a metal
										// hit sound and the crowbar hint for two seconds.
										if (!hasCrowbar && Input.GetKeyDown("e"))
										{
											soundController.MetalHit();
											CrosshairNormal();
											StartCoroutine(CrowbarGUI());
										}
									}
								}
								else
								{
									// Matches only while a switch is carried; otherwise the hit
									// falls through to the later tags. Placing hides
									// ghostCollider, shows properSwitch and uses up the switch.
									if (hit.collider.gameObject.CompareTag("PlaceSwitches") && hasSwitch)
									{
										CrosshairHighlight();
										if (Input.GetKeyDown("e"))
										{
											ghostCollider.SetActive(false);
											properSwitch.SetActive(true);
											StartCoroutine(soundController.MemoryPickup());
											hasSwitch = false;
										}
									}
									else
									{
										if (hit.collider.gameObject.CompareTag("Locker"))
										{
											CrosshairHighlight();
											lockerDoor = hit.collider.gameObject;
											if (hasCrowbar)
											{
												if (Input.GetKeyDown("e"))
												{
													// Prying gives no item directly: RandomLocker retags
													// this locker as Battery or Nothing, so a second E
													// press on it is handled by one of those branches.
													RandomLocker();
													CrosshairNormal();
													soundController.PryOpen();
												}
											}
											else
											{
												if (!hasCrowbar && Input.GetKeyDown("e"))
												{
													soundController.MetalHit();
													CrosshairNormal();
													StartCoroutine(CrowbarGUI());
												}
											}
										}
										else
										{
											if (hit.collider.gameObject.CompareTag("Nothing"))
											{
												CrosshairHighlight();
												if (Input.GetKeyDown("e"))
												{
													// Untagged first so the same object can be searched
													// only once.
													hit.collider.gameObject.tag = "Untagged";
													StartCoroutine(soundController.Rummage());
													CrosshairNormal();
													StartCoroutine(NothingFound());
												}
											}
											else
											{
												if (hit.collider.gameObject.CompareTag("Battery"))
												{
													CrosshairHighlight();
													if (Input.GetKeyDown("e"))
													{
														StartCoroutine(soundController.Rummage());
														hit.collider.gameObject.tag = "Untagged";
														((Inventory)GameObject.Find("Manager").GetComponent(typeof(Inventory))).batteries = ((Inventory)GameObject.Find("Manager").GetComponent(typeof(Inventory))).batteries + 1;
														StartCoroutine(CollectBattery());
														CrosshairNormal();
													}
												}
												else
												{
													if (hit.collider.gameObject.CompareTag("HandDryer"))
													{
														CrosshairHighlight();
														handdryer = hit.collider.gameObject;
														// PlaySound ignores the call while its clip is still
														// playing, so repeated presses do not restart the
														// sound.
														if (Input.GetKeyDown("e"))
														{
															((PlaySound)handdryer.GetComponent(typeof(PlaySound))).HandDryer();
														}
													}
													else
													{
														if (hit.collider.gameObject.CompareTag("Toilet"))
														{
															CrosshairHighlight();
															toilet = hit.collider.gameObject;
															if (Input.GetKeyDown("e"))
															{
																((PlaySound)toilet.GetComponent(typeof(PlaySound))).FlushToilet();
															}
														}
														else
														{
															if (hit.collider.CompareTag("KeyCard"))
															{
																CrosshairHighlight();
																keycardGUI.SetActive(true);
																if (Input.GetKeyDown("e"))
																{
																	CrosshairNormal();
																	keyCard.SetActive(false);
																	StartCoroutine(soundController.MemoryPickup());
																	keycardGUI.SetActive(false);
																	// hasKeyCard is what the scanner branch checks
																	// later; the pickup also enables the
																	// Kindergarten_Ray component on this object.
																	hasKeyCard = true;
																	((Kindergarten_Ray)GetComponent(typeof(Kindergarten_Ray))).enabled = true;
																}
															}
															else
															{
																if (hit.collider.gameObject.CompareTag("Crowbar"))
																{
																	CrosshairHighlight();
																	pickupcrowbarGUI.SetActive(true);
																	if (Input.GetKeyDown("e"))
																	{
																		crowbar.SetActive(false);
																		// Setting hasCrowbar is what lets the Switch and
																		// Locker branches pry instead of only playing a
																		// metal hit.
																		hasCrowbar = true;
																		StartCoroutine(soundController.BoltCutter());
																		pickupcrowbarGUI.SetActive(false);
																	}
																}
																else
																{
																	if (hit.collider.gameObject.CompareTag("KeyCardScanner"))
																	{
																		// The four branches cover every combination of
																		// powerOn and hasKeyCard, and this class never sets
																		// powerOn. Without power, needpowerGUI shows whether
																		// or not a card is held; with power but no card,
																		// keycardscannerGUI shows; only both together open
																		// keycardDoor.
																		if (powerOn && hasKeyCard == false)
																		{
																			CrosshairHighlight();
																			if (Input.GetKeyDown("e"))
																			{
																				keycardscannerGUI.SetActive(true);
																				StartCoroutine(soundController.AccessDenied());
																				CrosshairNormal();
																			}
																		}
																		else
																		{
																			if (powerOn == false && hasKeyCard)
																			{
																				CrosshairHighlight();
																				if (Input.GetKeyDown("e"))
																				{
																					needpowerGUI.SetActive(true);
																					StartCoroutine(soundController.AccessDenied());
																					CrosshairNormal();
																				}
																			}
																			else
																			{
																				if (powerOn == false && hasKeyCard == false)
																				{
																					CrosshairHighlight();
																					if (Input.GetKeyDown("e"))
																					{
																						needpowerGUI.SetActive(true);
																						StartCoroutine(soundController.AccessDenied());
																						CrosshairNormal();
																					}
																				}
																				else
																				{
																					if (powerOn && hasKeyCard)
																					{
																						CrosshairHighlight();
																						if (Input.GetKeyDown("e"))
																						{
																							StartCoroutine(soundController.AccessGranted());
																							((DoorOpen)keycardDoor.GetComponent(typeof(DoorOpen))).open = true;
																							redStrip.SetActive(false);
																							greenStrip.SetActive(true);
																							soundController.DoorOpen();
																							// The card is consumed and the scanner untagged, so
																							// the scanner can open the door only once.
																							hasKeyCard = false;
																							keycardScanner.tag = "Untagged";
																							CrosshairNormal();
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else
		{
			showGUI = false;
			CrosshairNormal();
			door = null;
			gymDoor = null;
			Computerdoor = null;
			// Only the prompts listed here are hidden; the timed messages from the coroutines
			// below hide themselves.
			keycardscannerGUI.SetActive(false);
			keycardGUI.SetActive(false);
			needpowerGUI.SetActive(false);
			schoolAlarmGUI.SetActive(false);
			fuelQuestionMarkGUI.SetActive(false);
			crowbarGUI.SetActive(false);
			pickupcrowbarGUI.SetActive(false);
		}
	}

	public virtual IEnumerator FoundSwitch()
	{
		controlSwitchGUI.SetActive(true);
		yield return new WaitForSeconds(5);
		controlSwitchGUI.SetActive(false);
	}

	public virtual IEnumerator CrowbarGUI()
	{
		// Overlapping calls each hide the hint when their own two-second wait ends, so the
		// earliest call to finish hides it.
		crowbarGUI.SetActive(true);
		yield return new WaitForSeconds(2);
		crowbarGUI.SetActive(false);
	}

	public virtual void RandomLocker()
	{
		// The integer Range excludes its upper bound, so random is 0 to 4; 0 and 1 give Battery
		// and 2 to 4 give Nothing, a 2 in 5 chance of a battery.
		int random = UnityEngine.Random.Range(0, 5);
		if (random <= 1)
		{
			lockerDoor.tag = "Battery";
		}
		else
		{
			lockerDoor.tag = "Nothing";
		}
	}

	public virtual IEnumerator CollectBattery()
	{
		collectedBatteriesGUI.SetActive(true);
		yield return new WaitForSeconds(2);
		collectedBatteriesGUI.SetActive(false);
	}

	public virtual IEnumerator NothingFound()
	{
		nothingfoundGUI.SetActive(true);
		yield return new WaitForSeconds(2);
		nothingfoundGUI.SetActive(false);
	}

	public virtual void CrosshairNormal()
	{
		// After either method exactly one crosshair object is active. Branches call
		// CrosshairNormal after a press; the next frame highlights again only if the object still
		// has a matching tag.
		crosshairNorm.SetActive(true);
		crosshairHigh.SetActive(false);
	}

	public virtual void CrosshairHighlight()
	{
		crosshairNorm.SetActive(false);
		crosshairHigh.SetActive(true);
	}

	public virtual void KeycardOn()
	{
		// Swap which keycard indicator object is shown.
		keycardRed.SetActive(false);
		keycardGreen.SetActive(true);
	}

	public virtual void KeycardOff()
	{
		keycardRed.SetActive(true);
		keycardGreen.SetActive(false);
	}
}
