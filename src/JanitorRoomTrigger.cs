using UnityEngine;

[System.Serializable]
public class JanitorRoomTrigger : MonoBehaviour {

	public GameObject janitorDoor;

	public GameObject mainCamera;

	public GameObject gasMaskController;

	public GameObject torch;

	public virtual void OnTriggerEnter (Collider Col) {

		if(Col.CompareTag("Player")){

			//sets janitors closet door to false and changes door tag to blockeddoor
			((DoorOpen)janitorDoor.GetComponent(typeof(DoorOpen))).open = false;
			janitorDoor.tag = "BlockedDoor";

			//activates janitor raycast script and gas mask script
			((JanitorRoom)mainCamera.GetComponent (typeof(JanitorRoom))).enabled = true;
			((GasMaskController)gasMaskController.GetComponent(typeof(GasMaskController))).MaskOff();
			((GasMaskController)gasMaskController.GetComponent(typeof(GasMaskController))).gasmaskOn = false;
			((GasMaskController)gasMaskController.GetComponent(typeof(GasMaskController))).enabled = false;

			torch.SetActive (false);

			// The trigger switches itself off, so these steps run once.
			gameObject.SetActive (false);
		}
	}


}
