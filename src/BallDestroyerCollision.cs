/*
 * Destroys any object tagged Ball that enters this object's trigger.
 */
using UnityEngine;

public class BallDestroyerCollision : MonoBehaviour
{

	void Start ()
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Ball") {
			Destroy (other.gameObject); 
		}
	}

	void OnDrawGizmos ()
	{
	}
}
