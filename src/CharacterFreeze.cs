/*
 * When the player enters, it stops head bob, input, the character controller and footsteps on the
 * camera and player found by name at start. It then deactivates itself, so the freeze is applied
 * once.
 */
using UnityEngine;

[System.Serializable]
public class CharacterFreeze : MonoBehaviour 
{
public GameObject mainCamera;
public GameObject player;

void Start()
{
mainCamera = GameObject.Find("Main Camera");
player = GameObject.Find("First Person Controller");
}

void OnTriggerEnter(Collider Col)
{
if(Col.CompareTag("Player"))
{
((HeadBob)mainCamera.GetComponent(typeof(HeadBob))).enabled = false;
((FPSInputController)player.GetComponent(typeof(FPSInputController))).enabled = false;
((CharacterController)player.GetComponent(typeof(CharacterController))).enabled = false;
((PlayerFootsteps)player.GetComponent(typeof(PlayerFootsteps))).enabled = false;

gameObject.SetActive(false);

}

}


}
