/*
 * Ends the game after a set time spent in a swamp. While inSwamp is true, a countdown runs from
 * maxTimer, a build-up clip starts and the CharacterController shrinks, and reaching zero loads
 * the GameOver scene. Leaving the swamp resets the countdown and stops the audio.
 */
using System;
using UnityEngine;

[Serializable]
public class SwampDeathZone : MonoBehaviour
{
    public bool inSwamp;
    public float timer;
    public AudioClip buildUpSound;
    public float maxTimer;
    public CharacterController controller;
    private bool buildingUp;

    public SwampDeathZone()
    {
        timer = 20;
        maxTimer = 20;
    }

    public virtual void Start()
    {
        controller = (CharacterController)GetComponent(typeof(CharacterController));
    }

    public virtual void Update()
    {
        if (inSwamp == true)
        {
            timer -= UnityEngine.Time.deltaTime;
            // The clip starts once for each visit to the swamp.
            if (!buildingUp)
            {
                audio.PlayOneShot(buildUpSound);
                buildingUp = true;
            }
            // Height drops by 0.1 units per second, so a full 20 second stay takes 2 units off;
            // leaving the swamp restores the timer but not the height.
            controller.height = controller.height - 0.1f * UnityEngine.Time.deltaTime;
        }
        else
        {
            timer = maxTimer;
            audio.Stop();
            buildingUp = false;
        }
        if (timer > 0)
        {
        }
        else
        {
            Application.LoadLevel("GameOver");
            timer = 0;
        }
    }
}
