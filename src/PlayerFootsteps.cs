/*
 * Each frame a downward ray decides whether the player stands on grass, wood or water, and Left
 * Shift sets movement speed, head-bob speed and stamina use. Footstep clips play in alternation
 * with a cooldown. Stamina drains and refills at 2 per second and is clamped to maxStamina;
 * reaching zero starts BreathingOutSound, which clears canPlay for five seconds so neither speed
 * branch runs, then refills stamina. Each surface has its own timer that counts down to exactly
 * zero; a footstep method plays only at zero and then resets the timer to the cooldown, 0.6
 * seconds walking or 0.4 sprinting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlayerFootsteps : MonoBehaviour
{

	public bool inGrass;
	public bool inWood;
	public bool inWater;
	/// <summary>
	/// When true, the surface ray is skipped and the three surface flags keep their current values.
	/// </summary>
	public bool singleFootstep;
	private float grassTimer;
	private float grassCool = 0.6f;
	private float woodTimer;
	private float woodCool = 0.6f;
	private float waterTimer;
	private float waterCool = 0.6f;
	public AudioClip walkingGrass1;
	public AudioClip walkingGrass2;
	public AudioClip walkingWood1;
	public AudioClip walkingWood2;
	public AudioClip walkingWater1;
	public AudioClip walkingWater2;
	private bool grassSound1 = true;
	private bool grassSound2;
	private bool woodSound1 = true;
	private bool woodSound2;
	private bool waterSound1 = true;
	private bool waterSound2;
	public bool canPlay = true;
	public AudioClip sprintBreath;
	private CharacterMotor chMotor;
	private CharacterController controller;
	public GameObject mainCamera;
	public float stamina = 40f;
	public float maxStamina = 40F;
	public float walkSpeed = 10f;
	public float runSpeed = 15f;
	public bool canSprint = true;
	public bool inGas;
	public float normalBob = 6.28f;
	public float runningBob = 12.6f;
	private RaycastHit footstepHit;
	private Vector3 rayDown;

	public virtual void Start()
	{
		chMotor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		rayDown = transform.TransformDirection(Vector3.down);
	}

	public virtual void Update()
	{
		if (!singleFootstep)
		{
			// The ray has no length limit; over nothing it meets no collider, and the surface stays as
			// it was.
			if (Physics.Raycast(transform.position, rayDown, out footstepHit))
			{
				if (footstepHit.collider.CompareTag("Terrain"))
				{
					inGrass = true;
					inWood = false;
					inWater = false;
				}
				else
				{
					if (footstepHit.collider.CompareTag("Wood"))
					{
						inGrass = false;
						inWood = true;
						inWater = false;
					}
					else
					{
						if (footstepHit.collider.CompareTag("Water"))
						{
							inGrass = false;
							inWood = false;
							inWater = true;
						}
						else
						{
							// Any other tag is treated as grass.
							inGrass = true;
							inWood = false;
							inWater = false;
						}
					}
				}
			}
		}
		// Sprinting needs movement, Left Shift, canPlay and not inGas; canSprint is set true on
		// each sprint frame, which re-enables the sprint footstep cadence after exhaustion.
		if (!(controller.velocity.magnitude <= 0) && Input.GetKey(KeyCode.LeftShift) && canPlay && !inGas)
		{
			chMotor.movement.maxForwardSpeed = runSpeed;
			chMotor.movement.maxSidewaysSpeed = runSpeed;
			canSprint = true;
			// At 2 per second a full 40 stamina lasts 20 seconds of sprinting and refills in 20
			// seconds of not sprinting.
			stamina -= 2 * Time.deltaTime;
			((HeadBob)mainCamera.GetComponent(typeof(HeadBob))).bobbingSpeed = runningBob;
		}
		else
		{
			// Both speed branches require canPlay, so during the breathing pause speeds stay at
			// walkSpeed and stamina does not change.
			if (canPlay)
			{
				chMotor.movement.maxForwardSpeed = walkSpeed;
				chMotor.movement.maxSidewaysSpeed = walkSpeed;
				stamina += 2 * Time.deltaTime;
				((HeadBob)mainCamera.GetComponent(typeof(HeadBob))).bobbingSpeed = normalBob;
			}
		}
		if (!(stamina < maxStamina))
		{
			stamina = maxStamina;
		}
		// Testing canPlay here means only one BreathingOutSound starts per exhaustion, because the
		// coroutine clears canPlay before its first wait.
		if (!(stamina > 0) && canPlay)
		{
			stamina = 0;
			chMotor.movement.maxForwardSpeed = walkSpeed;
			chMotor.movement.maxSidewaysSpeed = walkSpeed;
			canSprint = false;
			StartCoroutine(BreathingOutSound());
		}
		// While sprinting, this call and the matching one below both run in the same frame;
		// whichever finds the timer at zero plays, and the other does nothing.
		if (!(controller.velocity.magnitude <= 0) && inGrass && controller.isGrounded)
		{
			WalkingSoundGrass();
		}
		else
		{
			if (!(controller.velocity.magnitude <= 0) && inWood && controller.isGrounded)
			{
				WalkingSoundWood();
			}
			else
			{
				if (!(controller.velocity.magnitude <= 0) && inWater && controller.isGrounded)
				{
					WalkingSoundWater();
				}
				else
				{
					if (!(controller.velocity.magnitude > 0))
					{
						if (inGrass || inWood || inWater)
						{
							audio.Stop();
						}
					}
				}
			}
		}
		// The shorter cooldown set here is used by the next step played, so sprinting steps come
		// every 0.4 seconds instead of 0.6; releasing Shift restores 0.6.
		if (!(controller.velocity.magnitude <= 0) && Input.GetKey(KeyCode.LeftShift) && inGrass && canSprint && controller.isGrounded)
		{
			grassCool = 0.4f;
			WalkingSoundGrass();
		}
		else
		{
			grassCool = 0.6f;
		}
		if (!(controller.velocity.magnitude <= 0) && Input.GetKey(KeyCode.LeftShift) && inWood && canSprint && controller.isGrounded)
		{
			woodCool = 0.4f;
			WalkingSoundWood();
		}
		else
		{
			woodCool = 0.6f;
		}
		if (!(controller.velocity.magnitude <= 0) && Input.GetKey(KeyCode.LeftShift) && inWater && canSprint && controller.isGrounded)
		{
			waterCool = 0.4f;
			WalkingSoundWater();
		}
		else
		{
			waterCool = 0.6f;
		}
		// Each timer counts down and is then clamped to 0, and the walking methods test for
		// exactly 0; without the clamp a timer would stop below zero and never play again.
		// Example: 0.01 left with deltaTime 0.016 gives -0.006, which is clamped to 0.
		if (!(grassTimer < 0))
		{
			grassTimer -= Time.deltaTime;
		}
		if (!(grassTimer > 0))
		{
			grassTimer = 0;
		}
		if (!(woodTimer < 0))
		{
			woodTimer -= Time.deltaTime;
		}
		if (!(woodTimer > 0))
		{
			woodTimer = 0;
		}
		if (!(waterTimer < 0))
		{
			waterTimer -= Time.deltaTime;
		}
		if (!(waterTimer > 0))
		{
			waterTimer = 0;
		}
	}

	public virtual void WalkingSoundGrass()
	{
		// grassSound1 and grassSound2 are always opposite, so the clips alternate 1, 2, 1; the
		// wood and water methods follow the same pattern with their own timers and flags.
		if (grassTimer == 0 && grassSound1)
		{
			audio.PlayOneShot(walkingGrass1);
			grassSound1 = false;
			grassSound2 = true;
			grassTimer = grassCool;
		}
		else
		{
			if (grassTimer == 0 && grassSound2)
			{
				audio.PlayOneShot(walkingGrass2);
				grassSound1 = true;
				grassSound2 = false;
				grassTimer = grassCool;
			}
		}
	}

	public virtual void WalkingSoundWood()
	{
		if (woodTimer == 0 && woodSound1)
		{
			audio.PlayOneShot(walkingWood1);
			woodSound1 = false;
			woodSound2 = true;
			woodTimer = woodCool;
		}
		else
		{
			if (woodTimer == 0 && woodSound2)
			{
				audio.PlayOneShot(walkingWood2);
				woodSound1 = true;
				woodSound2 = false;
				woodTimer = woodCool;
			}
		}
	}

	public virtual void WalkingSoundWater()
	{
		if (waterTimer == 0 && waterSound1)
		{
			audio.PlayOneShot(walkingWater1);
			waterSound1 = false;
			waterSound2 = true;
			waterTimer = waterCool;
		}
		else
		{
			if (waterTimer == 0 && waterSound2)
			{
				audio.PlayOneShot(walkingWater2);
				waterSound1 = true;
				waterSound2 = false;
				waterTimer = waterCool;
			}
		}
	}

	public virtual IEnumerator BreathingOutSound()
	{
		// canPlay is cleared before the first wait so the exhaustion check in Update cannot start
		// another copy; after five seconds stamina is refilled to full and speed control resumes.
		canPlay = false;
		audio.PlayOneShot(sprintBreath);
		yield return new WaitForSeconds(5);
		stamina = maxStamina;
		canPlay = true;
	}
}
