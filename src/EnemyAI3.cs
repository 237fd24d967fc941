/*
 * Runs a stationary enemy that faces the player while they are within 4 units vertically, and
 * cycles through picking up, holding and throwing a ball at them. FixedUpdate advances timeCounter
 * only while the player is within 3.5 units, and the counter's value picks the phase. hasBall and
 * the thrownBall reference carry the ball from pickup to throw. Die scores the kill, spawns
 * effects and removes both the enemy and its last ball.
 */
using UnityEngine;

public class EnemyAI3 : MonoBehaviour {

	
	public int numberOfPoints = 150;
	
	public AudioClip hitSound;
	
	public GameObject hitParticle;
	
	public GameObject smokeParticle;
	
	public GameObject thrownBallPrefab;
	
	public Rigidbody deadModelPrefab;
	
	public TextMesh pointsPopup;
	
	private GameObject player;
	
	private MeshAnimation animation3d;
	
	/// <summary>
	/// Fixed steps into the cycle: 0-12 pick up, 13-84 hold, 85-104 throw and 105-140 stand. At 141
	/// the counter resets to 0.
	/// </summary>
	private int timeCounter;
	private int pickupTime = 13;
	private int holdTime = 85;
	private int throwTime = 105;
	private int resetTime = 140;
	
	private ThrownBall thrownBall;
	
	/// <summary>
	/// True from spawning a ball until it is thrown, so a cycle spawns and throws at most one ball.
	/// </summary>
	private bool hasBall;
	
	// Initialization
	void Start (){
		player = GameObject.FindWithTag("Player");
		
		animation3d = (MeshAnimation)GetComponentInChildren(typeof(MeshAnimation));
	}
	
	void FixedUpdate () {
				if(player != null)
		if(Mathf.Abs(player.transform.position.y - this.transform.position.y) < 4) {
			// Looks at a point 1 unit lower in z than the player, then keeps only the yaw so the
			// model turns without tilting.
			animation3d.transform.LookAt(new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z - 1));
			animation3d.transform.eulerAngles = new Vector3(0 ,animation3d.transform.eulerAngles.y, 0);
		
			// Between 3.5 and 4 units the counter freezes, so the enemy keeps facing the player
			// and replays its current phase without advancing.
			if(Mathf.Abs(player.transform.position.y - this.transform.position.y) < 3.5f) {
				timeCounter ++;
			}
			
			if(timeCounter < pickupTime) {
				if(!hasBall) {
					// The ball spawns 1 unit above the enemy and 0.3 lower in z.
					GameObject nThrownBall = (GameObject)Instantiate(thrownBallPrefab, new Vector3(this.transform.position.x, this.transform.position.y+1, this.transform.position.z-0.3f), this.transform.rotation);
					thrownBall = (ThrownBall)nThrownBall.GetComponent(typeof(ThrownBall));
					hasBall = true;
				}
				animation3d.animation.Play("pickup");
			}
			else if(timeCounter < holdTime) {
				animation3d.animation.Play("hold");
			}
			else if(timeCounter < throwTime) {
				if(thrownBall != null) {
					if(hasBall) {
						// Force is 50 times the offset from enemy to player, with y lowered by 1
						// to match the ball's raised spawn, plus a fixed -20 in z. A player 4
						// units right at equal height gives (200, -50, -20).
						thrownBall.rigidbody.AddForce(new Vector3( -(this.transform.position.x - player.transform.position.x)*50, -(this.transform.position.y - player.transform.position.y + 1)*50, -20 ));
						hasBall = false;
					}
				}
				else
				{
					// If the ball was destroyed elsewhere, hasBall is cleared so the next pickup
					// phase spawns a new one.
					hasBall = false;
				}
				animation3d.animation.Play("throw");
			}
			else {
				animation3d.animation.Play("stand");
			}
			
			if(timeCounter > resetTime) {
				timeCounter = 0;
			}
		}
	}
	
	public void Die () {
		// Play a sound
		ControlBasics.PlaySound(hitSound);
		
		AchievementsController.Earn("First blood");
		
		// Create some artificial fun
		Instantiate(hitParticle, this.transform.position, this.transform.rotation);
		Instantiate(smokeParticle, this.transform.position, this.transform.rotation);
		
		// Increase the points
		PlayerStats pStats = (PlayerStats)player.GetComponent(typeof(PlayerStats));
		pStats.AddPoints(numberOfPoints);
		pStats.AddPointsEnemies(numberOfPoints);
		
		// Create the points popup
		TextMesh pointTexts;
		
		pointTexts = (TextMesh)Instantiate(pointsPopup, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 2), this.transform.rotation);
		pointTexts.text = "+" + numberOfPoints;
		pointTexts.rigidbody.AddForceAtPosition(-this.transform.forward*Random.Range(1,2), this.transform.position + this.transform.up*Random.Range(2,6),ForceMode.Impulse);
		pointTexts.rigidbody.AddRelativeForce(new Vector3(Random.Range(-40, 40), 250, 0));
		
		// Create the dead body
		Rigidbody deadModel;
		deadModel = (Rigidbody)Instantiate(deadModelPrefab, this.transform.position, this.transform.rotation);
		
		// Rotate him around a little bit
		deadModel.transform.Rotate(new Vector3(0, 180, 180));
		
		// Give it a twist on the Y axis
		deadModel.AddTorque(Vector3.up*7);
		
		// A little push in the X axis
		deadModel.AddForceAtPosition(-this.transform.forward*Random.Range(1,2), this.transform.position + this.transform.up*Random.Range(2,6),ForceMode.Impulse);
		
		// Actually put him in the Z axis
		deadModel.AddRelativeForce(new Vector3(Random.Range(-40, 102), -250, 40));
		
		// Twist a little bit as he falls 
		deadModel.angularVelocity = new Vector3(0,0,270);
		
		// Destroys the enemy prefab
		Destroy(gameObject);
		
		// thrownBall is kept after the throw, so this also removes a ball already in flight.
		if(thrownBall != null) {
			Destroy(thrownBall.gameObject);
		}
		
		AchievementsController.Earn("I hate nature", 50);
	}
}
