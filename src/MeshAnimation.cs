/*
 * An empty marker component. Pickup finds it among its children and spins it.
 */
using UnityEngine;

public class MeshAnimation : MonoBehaviour
{
	void Start()
	{
	}
}
