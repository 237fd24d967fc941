/*
 * A short-lived trigger that kills objects it overlaps. While it exists, OnTriggerStay maps the
 * other object's tag to its script type, calls that script's Die, and destroys this trigger.
 * Update removes the trigger on its own once it has lived a little over 0.1 seconds, even if it
 * touched nothing.
 */
using UnityEngine;

public class BlockExplodeColliderScript : MonoBehaviour
{
	float lifeTime;

	void Update ()
	{ 
		lifeTime += Time.deltaTime;
		
		// Time is accumulated per frame, so the frame that pushes the total past 0.1 seconds is
		// the last one.
		if (lifeTime > 0.1) {
			Destroy (gameObject);
		}
	}

	void OnTriggerStay (Collider other)
	{
		if (other.tag == "enemy") {
			EnemyAI1 script = other.GetComponent<EnemyAI1> ();
			script.Die ();
			Destroy (gameObject);
		} else if (other.tag == "enemy2") {
			EnemyAI2 script = other.GetComponent<EnemyAI2> ();
			script.Die ();
			Destroy (gameObject);
		} else if (other.tag == "enemy3") {
			EnemyAI3 script = other.GetComponent<EnemyAI3> ();
			script.Die ();
			Destroy (gameObject);
		} else if (other.tag == "enemy4") {
			EnemyAI4 script = other.GetComponent<EnemyAI4> ();
			script.Die ();
			Destroy (gameObject);
		} else if (other.tag == "destroObstacle") {
			DestroObstacle script = other.GetComponent<DestroObstacle> ();
			script.Die ();
			Destroy (gameObject);
		} else if (other.tag == "chestObject") {
			ChestObject script = other.GetComponent<ChestObject> ();
			script.Die ();
			Destroy (gameObject);
		}
	}
}
