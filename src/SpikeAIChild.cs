/*
 * Plays a sound, deals 1 damage and calls PushBack(1) on every player trigger entry, and never
 * destroys itself.
 */
using UnityEngine;

public class SpikeAIChild : MonoBehaviour {
    
		public AudioClip hitSound;
	
		// Use this for initialization
		void Start () {
			
		}
		
		void OnTriggerEnter (Collider other) {
			if(other.tag == "Player") {
				ControlBasics.PlaySound(hitSound);
				ControlScript script = (ControlScript)other.GetComponent(typeof(ControlScript));
		
				PlayerStats pStats = (PlayerStats)other.GetComponent(typeof(PlayerStats));
				pStats.Damage(1);
		
				script.PushBack(1);
			}
		}
}
