/*
 * Implements a one-use spike. When the player enters its trigger it plays a sound, spawns a
 * particle, deals 1 damage, calls PushBack(1) and destroys itself. Die gives the same sound,
 * particle and destruction without harming the player.
 */
using UnityEngine;

public class SpikeAI : MonoBehaviour {
    
		public AudioClip hitSound;
	
		public GameObject hitParticle;
	
		// Use this for initialization
		void Start () {
			
		}
		
		void OnTriggerEnter (Collider other) {
			if(other.tag == "Player") {
				ControlBasics.PlaySound(hitSound);
			
				ControlScript script = (ControlScript)other.GetComponent(typeof(ControlScript));
		
				// Create some artificial fun
				Instantiate(hitParticle, new Vector3(this.transform.position.x, this.transform.position.y , this.transform.position.z), this.transform.rotation);
		
				PlayerStats pStats = (PlayerStats)other.GetComponent(typeof(PlayerStats));
				pStats.Damage(1);
		
				script.PushBack(1);
				
				Destroy(gameObject);
			}
		}
		
		public void Die () {
			
			ControlBasics.PlaySound(hitSound);
			// Create some artificial fun
			Instantiate(hitParticle, new Vector3(this.transform.position.x, this.transform.position.y , this.transform.position.z), this.transform.rotation);
			
			Destroy(gameObject);
		}
}
