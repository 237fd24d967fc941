using UnityEngine;

/// <summary>
/// Marker class. WaterRising finds its position through the WaterRisingStop tag.
/// </summary>
public class WaterRiseStopper : MonoBehaviour {
	
	public WaterRiseStopper(){
		
	}
	// Use this for initialization
	void Start () {
		
	}
	
	void OnDrawGizmos () {
	}
}
