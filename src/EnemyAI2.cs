/*
 * Drives a flying enemy that patrols a horizontal strip from its start point, swoops up or down
 * toward a player ahead of it, and either dies or hurts the player on contact. Update runs only
 * while the player is within 4 units vertically, unless isPlayerIndependent is set. Each frame it
 * picks a heading from the patrol bounds, then a vertical speed and a dive multiplier, writes the
 * rigidbody velocity and turns the model toward the heading. Update and Die rely on Start having
 * recorded the start point and found the player and the child MeshAnimation.
 */
using UnityEngine;

public class EnemyAI2 : MonoBehaviour {
	
	public int numberOfPoints = 100;
	
	public AudioClip hitSound;
	
	public GameObject hitParticle;
	
	public GameObject smokeParticle;
		
	public bool rightCollider;
	public bool leftCollider;
	public bool bottomRightCollider = true;
	public bool bottomLeftCollider = true;
	public bool bottomCollider;
	
	/// <summary>
	/// Heading: 1 moves right and 0 moves left. Any other value leaves horizontal speed at 0.
	/// Update rewrites it at the patrol bounds.
	/// </summary>
	public int directionToGo;
	
	private float startX;
	private float startY;
	
	/// <summary>
	/// 0 patrols from startX rightwards to startX + areaX, and 1 patrols from startX leftwards to
	/// startX - areaX. Other values never change directionToGo.
	/// </summary>
	public int areaDirectionX;
	
	public float areaX = 10;
	
	/// <summary>
	/// The player must be strictly between startY - areaY and startY for the enemy to chase
	/// vertically. For example, startY 5 and areaY 2 give the band 3 to 5.
	/// </summary>
	public float areaY = 2;
	
	/// <summary>
	/// Horizontal half-width around the enemy in which the player triggers vertical chasing and
	/// doubled horizontal speed.
	/// </summary>
	public float diveXArea = 4;
	
	public float floatingSpeed = 1;
	
	private MeshAnimation animation3d;
	
	public bool isPlayerIndependent;
	
	public TextMesh pointsPopup;
	
	private GameObject player;
	
	public Rigidbody deadModelPrefab;
	
	// Initialization
	void Start (){
		// Flattens z to 0 before the start point is recorded, so the enemy patrols in the z = 0
		// plane.
		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0);
		animation3d = (MeshAnimation)GetComponentInChildren(typeof(MeshAnimation));
		startX = this.transform.position.x;
		startY = this.transform.position.y;
		player = GameObject.FindWithTag("Player");
	}
	
	void Update (){
		if((player != null && Mathf.Abs(player.transform.position.y - this.transform.position.y) < 4) || isPlayerIndependent) {
			
			// The heading only flips once the enemy is past a bound, so it overshoots by up to one
			// frame of travel. For example, startX 0 and areaX 10 turn it left only once x exceeds
			// 10.
			if(areaDirectionX == 0) {
				if(this.transform.position.x < startX) {
					directionToGo = 1;
				}
				if(this.transform.position.x > startX + areaX) {
					directionToGo = 0;
				}
			}
			else if(areaDirectionX == 1) {
				if(this.transform.position.x > startX) {
					directionToGo = 0;
				}
				if(this.transform.position.x < startX - areaX) {
					directionToGo = 1;
				}
			}
			
			float moveX = 0;
			float moveY = 0;
			float diveMultiplier = 1;
			
			// Without a player none of the branches below run, so moveY stays 0 and only the
			// horizontal patrol continues.
			if(player != null)
			if(player.transform.position.y > startY - areaY) {
				if(player.transform.position.y < startY) {
					// Chasing only happens when the player is ahead in the current heading.
					// Otherwise the enemy climbs back toward startY.
					if((directionToGo == 1 && player.transform.position.x > this.transform.position.x) || (directionToGo == 0 && player.transform.position.x < this.transform.position.x)) {
						// Dive down
						if(player.transform.position.y < this.transform.position.y) {
							// The 0.4 dead zone keeps vertical speed at 0 while the enemy is
							// within 0.4 of the player's height.
							if(Mathf.Abs(player.transform.position.y - this.transform.position.y) > 0.4) {
								if(player.transform.position.x < (this.transform.position.x + diveXArea)) {
									if(player.transform.position.x > (this.transform.position.x - diveXArea)) {
										moveY = -floatingSpeed;
									}
								}
							}
						}
						// Float upwards
						if(player.transform.position.y > this.transform.position.y) {
							if(Mathf.Abs(player.transform.position.y - this.transform.position.y) > 0.4) {
								if(player.transform.position.x < (this.transform.position.x + diveXArea)) {
									if(player.transform.position.x > (this.transform.position.x - diveXArea)) {
										moveY = floatingSpeed;
									}
								}
							}
						}
						// Example: floatingSpeed 1, enemy at (0, 4.5) heading right, player inside
						// the band at (3, 3.5), diveXArea 4. The dive sets moveY to -1 and this
						// doubles x, giving velocity (2, -1, 0).
						if(player.transform.position.x < (this.transform.position.x + diveXArea)) {
							if(player.transform.position.x > (this.transform.position.x - diveXArea)) {
								diveMultiplier = 2;
							}
						}
					}
					else
					{
						// When the player is behind, above startY or outside the band, the enemy
						// only rises back to startY and never descends.
						if(this.transform.position.y < startY) {
							moveY = floatingSpeed;
						}
					}
				}
				else
				{
					if(this.transform.position.y < startY) {
						moveY = floatingSpeed;
					}
				}
			}
			else
			{
				if(this.transform.position.y < startY) {
					moveY = floatingSpeed;
				}
			}
			if(directionToGo == 1) {
				moveX = floatingSpeed;
			}
			if(directionToGo == 0) {
				moveX = -floatingSpeed;
			}
			
			// z velocity is forced to 0 to hold the plane, and the dive multiplier scales only x.
			this.rigidbody.velocity = new Vector3(moveX * diveMultiplier, moveY, 0);
			
			animation3d.animation.Play("fly");
			
			// Turns the model 15 degrees per frame toward 270 when heading left and toward 90 when
			// heading right. A full half turn takes 12 frames.
			if(animation3d.transform.eulerAngles.y < 270 && directionToGo == 0) {
				animation3d.transform.Rotate(new Vector3(0, 15, 0));
			}
			if(animation3d.transform.eulerAngles.y > 90 && directionToGo == 1) {
				animation3d.transform.Rotate(new Vector3(0, -15, 0));
			}
			
			// Clamps yaw to the 90 to 270 range so the 15-degree steps cannot pass either facing.
			if(animation3d.transform.eulerAngles.y < 90) {
				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x, 90, animation3d.transform.eulerAngles.z);
			}
			if(animation3d.transform.eulerAngles.y > 270) {
				animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x, 270, animation3d.transform.eulerAngles.z);
			}
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.tag == "Player") {
			ControlScript script = (ControlScript)other.GetComponent(typeof(ControlScript));
			// A player who is airborne and not climbing kills the enemy, with alreadyCollided set
			// before Die. Touching it while grounded or climbing instead costs 1 damage and a
			// PushBack(1).
			if(!script.motor.grounded && script.climbingCouter <= 0) {
				script.alreadyCollided = true;
				Die();
			}
			else
			{
				PlayerStats pStats = (PlayerStats)other.GetComponent(typeof(PlayerStats));
				pStats.Damage(1);
				script.PushBack(1);
			}
		}
	}
	
	/// <summary>
	/// Awards achievements, plays the hit sound and spawns particles. It credits numberOfPoints to
	/// both the total and enemy scores, launches a points popup and a tumbling dead body, then
	/// destroys this enemy. It reads the player found in Start.
	/// </summary>
	public void Die () {
		// Try earning the achievement
		AchievementsController.Earn("First blood");
		// Play a sound
		ControlBasics.PlaySound(hitSound);
		// Create some artificial fun
		Instantiate(hitParticle, this.transform.position, this.transform.rotation);
		Instantiate(smokeParticle, this.transform.position, this.transform.rotation);
		
		// Increase the points
		PlayerStats pStats = (PlayerStats)player.GetComponent(typeof(PlayerStats));
		pStats.AddPoints(numberOfPoints);
		pStats.AddPointsEnemies(numberOfPoints);
		
		// Create the points popup
		TextMesh pointTexts;
		
		// The popup is placed 2 units lower in z than the enemy and shows a plus sign followed by
		// numberOfPoints.
		pointTexts = (TextMesh)Instantiate(pointsPopup, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 2), this.transform.rotation);
		pointTexts.text = "+" + numberOfPoints;
		// Random.Range with integer arguments excludes its maximum, so the impulse is always 1 and
		// the push point sits 2 to 5 units up.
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
		deadModel.AddRelativeForce(new Vector3(Random.Range(-40, 102), -150, 0));
		
		// Twist a little bit as he falls 
		deadModel.angularVelocity = new Vector3(0,0,270);
		
		// Destroys the enemy prefab
		Destroy(gameObject);
		
		
		// Destroy takes effect at the end of the frame, so this call still runs.
		AchievementsController.Earn("I hate nature", 50);
	}
}
