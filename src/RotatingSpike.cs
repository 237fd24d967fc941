using UnityEngine;

public class RotatingSpike : MonoBehaviour {
	
	public float rotationSpeed = 0.5f;
	public MeshAnimation animation3d;
	public float offset = 0;
	
	// Use this for initialization
	void Start () {
		// Sets the starting angle so several spikes can be out of phase.
		animation3d.transform.Rotate(new Vector3(0, 0, offset));
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Runs in FixedUpdate, so the speed is in degrees per physics step, not per second.
		animation3d.transform.Rotate(new Vector3(0, 0, rotationSpeed));
	}
}
