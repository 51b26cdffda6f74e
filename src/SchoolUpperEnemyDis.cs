/*
 * When an "EnemyDis" collider enters, slams the stair door, plays the enemy's attack animation and
 * the slam sound, then destroys this trigger a second later. Returning IEnumerator makes Unity run
 * OnTriggerEnter as a coroutine, which allows the wait.
 */
using System.Collections;

[System.Serializable]
public class SchoolUpperEnemyDis : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject stairDoor;
    public UnityEngine.GameObject enemy;
    public UnityEngine.GameObject doorSlam;
	
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider Col)
    {
        if(Col.CompareTag("EnemyDis"))
			{
           stairDoor.animation.Play("SchoolUpperDoorClose");
				   enemy.animation.Play("EnemyUpperAttack");
				   doorSlam.audio.Play();
			
		   yield return new UnityEngine.WaitForSeconds(1f);

           Destroy(this.gameObject);
		 }
    }
}
