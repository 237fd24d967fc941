/*
 * A trigger that destroys every object entering it except ones tagged "Player".
 */
using UnityEngine;


public class ObjectCatchFloor : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			return;
		}

		Destroy(other.gameObject);
	}
}
