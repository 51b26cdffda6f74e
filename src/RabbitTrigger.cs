/*
 * When a collider tagged Player enters this trigger, starts the Flap coroutine on the
 * ZiplineRabbit found on the Rabbit@run object.
 */
using UnityEngine;

[System.Serializable]
public class RabbitTrigger : MonoBehaviour
{
    private ZiplineRabbit rabbitScript1;

    public void Start()
    {
        rabbitScript1 = GameObject.Find("Rabbit@run").GetComponent<ZiplineRabbit>();
    }
	void  OnTriggerEnter ( Collider Col   )
	{
	    if(Col.tag == "Player")
	    {
            StartCoroutine(rabbitScript1.Flap());
        }

    }
}
