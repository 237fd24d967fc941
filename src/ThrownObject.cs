/*
 * Player's thrown projectile. On entering a trigger, it kills tagged enemies, spikes or
 * destructible blocks through their Die methods. Its own Die plays a hit sound, spawns a particle,
 * credits numberOfPoints to the player and launches a "+points" popup before destroying the
 * object. It passes through the player, other balls and destructible blocks, and dies on anything
 * else.
 */
using UnityEngine;

public class ThrownObject : MonoBehaviour {
	
	public AudioClip hitSound;
	public GameObject hitParticle;

	public TextMesh pointsPopup;
	public int numberOfPoints = 15;
	
	/// <summary>
	/// Guards Die: Destroy only takes effect at the end of the frame, so more trigger hits in the
	/// same frame would otherwise award the points again.
	/// </summary>
	private bool isAlive = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player"){
			//dont want to get points from hitting own character
		}else if (other.tag == "enemy"){
			EnemyAI1 eScript = (EnemyAI1)other.collider.GetComponent(typeof(EnemyAI1));
			eScript.Die();
			Die();
		}else if (other.tag == "enemy2"){
			EnemyAI2 eScript = (EnemyAI2)other.collider.GetComponent(typeof(EnemyAI2));
			eScript.Die();
			Die();
		}else if (other.tag == "enemy3"){
			EnemyAI3 eScript = (EnemyAI3)other.collider.GetComponent(typeof(EnemyAI3));
			eScript.Die();
			Die();
		
		}else if (other.tag == "enemy4"){
			EnemyAI4 eScript = (EnemyAI4)other.collider.GetComponent(typeof(EnemyAI4));
			eScript.Die();
			Die();
		
		}else if (other.tag == "destroBlock"){
			DestructableObject dScript = (DestructableObject)other.collider.GetComponent(typeof(DestructableObject));
			dScript.Die();
		}else if (other.tag == "Spike"){
			//destroy the throwing ball
			SpikeAI sScript = (SpikeAI)other.collider.GetComponent(typeof(SpikeAI));
			sScript.Die();
			Die();
		}else if (other.tag == "Ball"){
			//should pass through
		}else{
			//destroy self
			Die();
		}
	}
	
	void Die(){
		if (isAlive){
			//play sound
			ControlBasics.PlaySound(hitSound);
			
			//spawn particle
			Instantiate(hitParticle, transform.position, transform.rotation);
			
			//add the points
			GameObject Player = GameObject.FindWithTag("Player");
			PlayerStats pStats = (PlayerStats)Player.GetComponent(typeof(PlayerStats));
			pStats.AddPoints(numberOfPoints);
			pStats.AddPointsEnemies(numberOfPoints);
			
			//spawn points text
			TextMesh popup = (TextMesh)Instantiate(pointsPopup, new Vector3(transform.position.x, transform.position.y, transform.position.z - 2), new Quaternion(0, 0, 0, 0));
			popup.text = "+" + numberOfPoints;
			// Integer Random.Range excludes its maximum, so the backward impulse scale is always
			// 1, the push point sits 2 to 5 units up, and the sideways force runs from -40 to 39.
			popup.rigidbody.AddForceAtPosition(-transform.forward * Random.Range(1,2), transform.position + transform.up * Random.Range(2,6), ForceMode.Impulse);
			popup.rigidbody.AddRelativeForce(new Vector3(Random.Range(-40,40), 250, 0));
			
			//destroy the gameObject
			Destroy(gameObject);
			isAlive = false;
		}
	}
}
