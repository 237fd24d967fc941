/*
 * Rising water that, during play and while not paused, climbs toward a height 5 units below the
 * object tagged WaterRisingStop. It starts after a timeTillStart delay, rises at a speed set by
 * the gameplay mode and kills the player on contact. FixedUpdate rocks it slightly about z.
 */
using UnityEngine;

public class WaterRising : MonoBehaviour {
	
	public float risingSpeed = 1;
	public float timeTillStart = 5;
	public float endHeight = 10;
	
	public bool isRising = true;
	public AudioClip splashSound;
	
	private float timePassed;
	private ControlBasics gameControl;
	
	private bool isPlayerSplashed;
	// Use this for initialization
	void Start () {
		GameObject GC = GameObject.FindWithTag("gameControl");
		gameControl = (ControlBasics)GC.GetComponent(typeof(ControlBasics));
		
		GameObject stopper = GameObject.FindWithTag("WaterRisingStop");
		// Overrides the inspector endHeight; for example, a stopper at y 40 stops the water at 35.
		endHeight = stopper.transform.position.y - 5;
	}
	
	// Update is called once per frame
	void Update () {
		if (gameControl.gameState == GameState.Playing){
			if (!gameControl.isPaused){
				if (transform.position.y < endHeight){
					isRising = true;
					if (ControlBasics.gameplayMode == GameplayMode.EasyFast){
				    	timePassed += Time.deltaTime;
						// Once the delay is reached, timePassed is clamped to it, so this check
						// stays true and the water keeps rising every frame. EasyFast moves at
						// half of risingSpeed and NormalPlay at an eighth, which is 0.125 units
						// per second at speed 1.
						if(timePassed >= timeTillStart){
							transform.Translate(new Vector3(0,risingSpeed * Time.deltaTime / 2,0));
							timePassed = timeTillStart;
				    	}
					}
					if (ControlBasics.gameplayMode == 10){
				    	timePassed += Time.deltaTime;
						if(timePassed >= timeTillStart){
							transform.Translate(new Vector3(0,risingSpeed * Time.deltaTime,0));
							timePassed = timeTillStart;
				    	}
					}
					if (ControlBasics.gameplayMode == GameplayMode.NormalPlay){
				    	timePassed += Time.deltaTime;
						if(timePassed >= timeTillStart){
							transform.Translate(new Vector3(0,risingSpeed * Time.deltaTime / 8,0));
							timePassed = timeTillStart;
				    	}
					}
				}else{
					isRising = false;
				}
			}else{
				isRising = false;
			}
		}else{
			isRising = false;
		}
	}
	
	void FixedUpdate () {
		//let it rotate a bit
		transform.Rotate(new Vector3(0,0,Mathf.Sin (Time.time) / 50));
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player"){
			if (!isPlayerSplashed){
				ControlBasics.PlaySound(splashSound);
				isPlayerSplashed = true;
			}
			//splash the player
			PlayerStats pStats = (PlayerStats)other.GetComponent(typeof(PlayerStats));
			pStats.Die();
		}
	}
}
