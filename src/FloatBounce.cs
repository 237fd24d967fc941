using UnityEngine;

public class FloatBounce : MonoBehaviour {
	
	public float height = 0.2f;
	public float speed = 0.4f;
	public float timingOffset = 0f;
	private Vector3 originalPosition;
	
	// Use this for initialization
	void Start () {
		originalPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Bobs from 0 up to height above the start; with the defaults that is 0 to 0.2 units over
		// a period of about 15.7 seconds.
		float movement = (1 + Mathf.Sin(Time.time * speed + timingOffset))*height/2;
		
		transform.position = originalPosition + new Vector3(0, movement, 0);
	}
}
