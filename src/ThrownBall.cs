/*
 * Enemy projectile that removes itself after 1001 physics steps, or on touching the player, after
 * dealing 1 damage and pushing the player back.
 */
using UnityEngine;

public class ThrownBall : MonoBehaviour {
	
	public Vector3 target;
	
	private int timedOutCounter = 0;
	// Use this for initialization
	void Start () {
		target = transform.position;
	}
	
	void FixedUpdate () {
		timedOutCounter++;
		
		if(timedOutCounter > 1000){
			//auto destroy
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other){ 
		if(other.tag == "Player"){
			
			//tell the player to take some damage
			PlayerStats pStats = (PlayerStats)other.GetComponent(typeof(PlayerStats));
			pStats.Damage(1);
			
			ControlScript cScript = (ControlScript)other.GetComponent(typeof(ControlScript));
			// The push direction follows the player's animationDirection; values other than 0 or 1
			// push nothing.
			if (cScript.animationDirection == 0){
				cScript.PushBack(0);
			}
			if (cScript.animationDirection == 1){
				cScript.PushBack(1);
			}
			
			Destroy(gameObject);
		}
	}
}
