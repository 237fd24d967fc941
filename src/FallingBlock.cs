/*
 * Makes a platform that starts wobbling once the player touches it, then disappears with a falling
 * copy spawned in its place, and later returns. FixedUpdate counts timeToDie down from lifeTime.
 * It switches the renderer, its collider and childCollider on or off from the visible flag.
 */
using UnityEngine;

public class FallingBlock : MonoBehaviour {

	public bool begunCountdown;
	public int lifeTime = 200;
	public int deadTime = 150;
	private int timeToDie = 100;
	
	private bool visible = true;
	
	public Rigidbody deadModelPrefab;
	
	public GameObject particlePrefab;
	
	private bool spawned;
	
	public Collider childCollider;
	
	// Use this for initialization
	void Start () {
		timeToDie = lifeTime;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		if(begunCountdown) {
			if(timeToDie == lifeTime) {
				Instantiate(particlePrefab, transform.position, transform.rotation);
			}
			timeToDie --;
			
			this.transform.eulerAngles = new Vector3(0, 0, Mathf.Sin(Time.time)*8);
		}
		// With defaults 200 and 150, the block hides at the 51st countdown step (timeToDie 149).
		// It resets at step 201, when timeToDie reaches -1, so it stays hidden for 150 steps.
		if(timeToDie < deadTime) {
			visible = false;
			if(!spawned) {
				spawned = true;
				Instantiate(deadModelPrefab, transform.position, transform.rotation);
			}
		}
		if(timeToDie < 0) {
			begunCountdown = false;
			visible = true;
			timeToDie = lifeTime;
			spawned = false;
			
			this.transform.eulerAngles = new Vector3(0, 0, 0);
		}
		
		if(visible) {
			this.renderer.enabled = true;
			this.collider.enabled = true;
			childCollider.enabled = true;
		}
		else{
			this.renderer.enabled = false;
			this.collider.enabled = false;
			childCollider.enabled = false;
		}
	}
	
	void OnTriggerEnter (Collider other) {
			if(other.tag == "Player") {
				if(visible) {
					begunCountdown = true;
				}
			}
		}
}
