/*
 * Controls a ground enemy that walks back and forth on platforms. Short raycasts find ground and
 * walls, and a longer raycast that sees the player makes it speed up. It dies when the player
 * lands on it and damages the player on side contact. Update does all sensing and steering each
 * frame while the player is within 4 units vertically, storing the ray results in the public
 * collider flags. FixedUpdate only counts down rotateCounter, which holds back the velocity for
 * some fixed steps after each turn.
 */
using UnityEngine;

public class EnemyAI4 : MonoBehaviour {
	
	public int numberOfPoints = 100;
	
	public AudioClip hitSound;
	
	public GameObject hitParticle;
	
	public GameObject smokeParticle;
		
	public bool rightCollider;
	public bool leftCollider;
	public bool rightLongCollider;
	public bool leftLongCollider;
	public bool bottomRightCollider = true;
	public bool bottomLeftCollider = true;
	public bool topCollider;
	
	/// <summary>
	/// 1 walks right and 0 walks left. -1 marks no ground under either diagonal; neither velocity
	/// branch matches it.
	/// </summary>
	public int directionToGo;
	
	/// <summary>
	/// Guards Die so scoring and effects happen once, even if Die is called again before Destroy
	/// takes effect.
	/// </summary>
	private bool dead;
	
	public TextMesh pointsPopup;
	
	private MeshAnimation animation3d;
	private GameObject player;
	
	public Rigidbody deadModelPrefab;
	
	/// <summary>
	/// Speed used while charging; the walking speed is 0.5.
	/// </summary>
	public float chargeSpeed = 2;
	
	public int aiType; // 0 - regular; 1 - charger; 
	
	/// <summary>
	/// Fixed steps after a turn during which Update does not set the velocity.
	/// </summary>
	private int rotateCounterDelay = 20;
	private int rotateCounter;
	
	// Initialization
	void Start (){
		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0);
		animation3d = (MeshAnimation)GetComponentInChildren(typeof(MeshAnimation));
		player = GameObject.FindWithTag("Player");
	}
	
	void FixedUpdate() {
		if(rotateCounter > 0) {
			rotateCounter --;
		}
	}
	
	void Update () {
	if(player != null)
		if(Mathf.Abs(player.transform.position.y - this.transform.position.y) < 4) {
			
			// Enemy movement
			float enemyMultiplier = 0.5f;

			Vector3 downRight = transform.TransformDirection(Vector3.down + Vector3.right);
			Vector3 downLeft = transform.TransformDirection(Vector3.down + Vector3.left);
			Vector3 right = transform.TransformDirection(Vector3.right);
			Vector3 left = transform.TransformDirection(Vector3.left);
			
			// True means ground lies along that diagonal within 0.9 units.
			bottomRightCollider = Physics.Raycast(this.transform.position, downRight, 0.9f);
			bottomLeftCollider = Physics.Raycast(this.transform.position, downLeft, 0.9f);
			
			RaycastHit rightHit;
			RaycastHit leftHit;
			
			rightCollider = Physics.Raycast(this.transform.position, right, out rightHit, 0.9f);
			leftCollider = Physics.Raycast(this.transform.position, left, out leftHit, 0.9f);
			
			// Long colliders
			
			// Needed for charger moves
			RaycastHit rightLongHit;
			RaycastHit leftLongHit;
			rightLongCollider = Physics.Raycast(this.transform.position, right, out rightLongHit, 4.9f);
			leftLongCollider = Physics.Raycast(this.transform.position, left, out leftLongHit, 4.9f);
			
			// For the top
			RaycastHit topHit;
			Vector3 up = transform.TransformDirection(Vector3.up);
			topCollider = Physics.Raycast(this.transform.position, up, out topHit, 1.2f);
			
			// At a ledge only one diagonal finds ground, so the enemy heads toward that side. A
			// pause is set only when the heading actually changes.
			if(bottomRightCollider && !bottomLeftCollider) {
				if(directionToGo != 1) {
					directionToGo = 1;
					rotateCounter = rotateCounterDelay;
				}
			}
			if(!bottomRightCollider && bottomLeftCollider) {
				if(directionToGo != 0) {
					directionToGo = 0;
					rotateCounter = rotateCounterDelay;
				}
			}
			
			// Body colliders
			if(topCollider && topHit.collider.tag == "Player") {
				
				// A player within 1.2 units straight above kills the enemy and is then bounced
				// back.
				Die();
				
				ControlScript script = (ControlScript)topHit.collider.GetComponent(typeof(ControlScript));
				
				script.BounceBack();
			}
			
			// Side rays count only in the current heading. Hitting the player costs 1 damage,
			// pushes them away and reverses without a pause. Any other obstacle reverses with the
			// turn pause.
			if(directionToGo == 0 && leftCollider) {
				if(leftHit.collider.tag == "Player") {
					
					PlayerStats pStats = (PlayerStats)leftHit.collider.GetComponent(typeof(PlayerStats));
					pStats.Damage(1);
					
					ControlScript script = (ControlScript)leftHit.collider.GetComponent(typeof(ControlScript));
				
					
			
					script.PushBack(0);
					
					directionToGo = 1;
				}
				else
				{
					if(directionToGo != 1) {
						rotateCounter = rotateCounterDelay;
					}
					directionToGo = 1;
				}
			}
			if(directionToGo == 1 && rightCollider) {
				if(rightHit.collider.tag == "Player") {
					
					PlayerStats pStats = (PlayerStats)rightHit.collider.GetComponent(typeof(PlayerStats));
					pStats.Damage(1);
					
					ControlScript script = (ControlScript)rightHit.collider.GetComponent(typeof(ControlScript));
			
					script.PushBack(1);
					
					directionToGo = 0;
				}
				else
				{
					if(directionToGo != 0) {
						rotateCounter = rotateCounterDelay;
					}
					directionToGo = 0;
				}
			}
			
			// Charging part
			if((directionToGo == 1 && rightLongCollider) || (aiType == 1 && rightLongCollider)) {
				// Charging needs the 4.9-unit ray to hit the player itself. A regular enemy checks
				// only its heading side, while aiType 1 checks both sides even when facing away.
				if(rightLongHit.collider.tag == "Player") {
					enemyMultiplier = chargeSpeed;
				}
			}
			if((directionToGo == 0 && leftLongCollider) || (aiType == 1 && leftLongCollider)) {
				if(leftLongHit.collider.tag == "Player") {
					enemyMultiplier = chargeSpeed;
				}
			}
			
			// During the turn pause no velocity is assigned this frame. With chargeSpeed 2 and the
			// player ahead within 4.9 units, the velocity is (2, 0, 0) heading right, else (0.5,
			// 0, 0).
			if(directionToGo == 1 && rotateCounter <= 0) {
				this.rigidbody.velocity = new Vector3(1 * enemyMultiplier, 0, 0);
			}
			if(directionToGo == 0 && rotateCounter <= 0) {
				this.rigidbody.velocity = new Vector3(-1 * enemyMultiplier, 0, 0);
			}
			
			// Makes sure the enemy doesn't move if there are no solid colliders
			if(!bottomRightCollider && !bottomLeftCollider) {
				// Set after velocity is written, so -1 takes effect from the next frame. Once both
				// diagonals find ground again, the enemy restarts heading left.
				directionToGo = -1;
			}
			if(bottomRightCollider && bottomLeftCollider && directionToGo == -1) {
				directionToGo = 0;
			}
			// Walking plays at the 0.5 walking speed; running plays only when chargeSpeed is above
			// 1.
			if(enemyMultiplier <= 1) {
				animation3d.animation.Play("walking");
			}
			else
			{
				animation3d.animation.Play("running");
			}
			
			// Same 15-degree stepped turn and 90 to 270 clamp as the flying enemy. The model keeps
			// turning while the pause withholds velocity.
			if(animation3d.transform.eulerAngles.y < 270 && directionToGo == 0) {
				animation3d.transform.Rotate(new Vector3(0, 15, 0));
			}
			if(animation3d.transform.eulerAngles.y > 90 && directionToGo == 1) {
				animation3d.transform.Rotate(new Vector3(0, -15, 0));
			}
			
			if(animation3d.transform.eulerAngles.y < 90) {
				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x, 90, animation3d.transform.eulerAngles.z);
			}
			if(animation3d.transform.eulerAngles.y > 270) {
				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x, 270, animation3d.transform.eulerAngles.z);
			}
		}
	}
	
	public void Die () {
		if(!dead) {
			dead = true;
			// Play a sound
			ControlBasics.PlaySound(hitSound);
			
			AchievementsController.Earn("First blood");
			
			// Create some artificial fun
			Instantiate(hitParticle, this.transform.position, this.transform.rotation);
			Instantiate(smokeParticle, this.transform.position, this.transform.rotation);
			
			// Looks the player up by tag again, so scoring uses whichever object carries the tag
			// at the moment of death.
			GameObject player = GameObject.FindWithTag("Player");
			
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
			
			AchievementsController.Earn("I hate nature", 50);
		}
	}
}
