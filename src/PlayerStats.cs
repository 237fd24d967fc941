/*
 * Tracks the player's lives, score, per-category score and count totals, and status flags that
 * other code reads and calls into. Start finds the ControlBasics component on the object tagged
 * gameControl, so it must run before Die, which uses it to set the game-over state. Damage lowers
 * lives unless isImmune is set, and calls Die once lives fall below zero. Die spawns a tumbling
 * dead-model copy and destroys this object.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour {
	
	public Rigidbody deadModelPrefab;
	
	public int points = 0;
	public int finalPoints = 0;
	
	public bool isImmune = false;
	
	public bool isPoweruppedJump = false;
	public bool isPoweruppedJumpEnding = false;
	
	//Achievement counters
	public int scoreBlocks = 0;
	public int scoreEnemies = 0;
	public int scorePickups = 0; 
	public int numBlocks = 0;
	public int numEnemies = 0;
	public int numPickups = 0;
	
	public int lives = 3;
	public int lifesLeftMulti = 300;
	
	ControlBasics gameControl;
	
	
	void Start () {
		GameObject gameControlObject = GameObject.FindWithTag("gameControl");
        gameControl = gameControlObject.GetComponent(typeof(ControlBasics)) as ControlBasics;
	}
	
    public int GetRemainingLifes()
    {
        return lives;
    }
 
    public void SubstractLife()
    {
        lives -= 1;
    }
	
	public void AddLife()
    {
        lives += 1;
		// Lives are capped at 3, the number a level starts with.
		if(lives > 3){
			lives = 3;
		}
    }
	
	public void Die(){
		
		AchievementsController.Earn ("Try harder");
		
		
		//Create ragdolman:
		Rigidbody rbd = (Rigidbody)Instantiate(deadModelPrefab, transform.position, transform.rotation);
		rbd.transform.Rotate(new Vector3(0f, 180f, 180f));
		
		rbd.AddTorque(Vector3.up * 7f);
		
		rbd.AddForceAtPosition(-transform.forward * Random.Range(1, 2), transform.position + transform.up * Random.Range(2, 6), ForceMode.Impulse);
		
		rbd.AddRelativeForce(new Vector3(Random.Range(-40, 102), -150, 0));
		
		rbd.angularVelocity = new Vector3(0f, 0f, 270);
		
		// Destroy only takes effect at the end of the frame, so the lines after it still run on
		// this object.
		Destroy (gameObject);
		gameControl.gameState = GameState.GameOver;
		
		AchievementsController.Earn ("Again and again", 30);
	}
	
	/// <summary>
	/// With 3 lives, three hits of 1 leave 0, and only a fourth brings lives to -1 and calls Die.
	/// The below-zero check runs even while immune.
	/// </summary>
	public void Damage(int substractLifes){
		
		if(!isImmune){
			//Haptic feedback
			ControlBasics.VibrateDevice();
			lives -= substractLifes;
		}
		
		if(lives < 0){
			lives = -1;
			Die ();
		}
		
	}
	
	public void AddPoints(int pointsToAdd){
		
		points += pointsToAdd;
	}
	public void AddPointsEnemies(int pointsToAdd){
		
		scoreEnemies += pointsToAdd;
		numEnemies += 1;
	}
	public void AddPointsBlocks(int pointsToAdd){
		
		scoreBlocks += pointsToAdd;
		numBlocks += 1;
	}
	public void AddPointsPickups(int pointsToAdd){
		
		scorePickups += pointsToAdd;
		numPickups += 1;
	}
	
}
