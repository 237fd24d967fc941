/*
 * While the player stays inside this trigger, each physics step pushes it in directionOfWind
 * through its ControlScript.
 */
using UnityEngine;

public class WindZoneAI : MonoBehaviour {
	
	public int directionOfWind;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerStay (Collider other) {
		if (other.tag == "Player"){
			ControlScript cScript = (ControlScript)other.GetComponent(typeof(ControlScript));
			cScript.PushBackWind(directionOfWind);
		}
	}
	void OnDrawGizmos () {
	}
}
