/*
 * A component with an empty constructor and an empty Start; it adds no behaviour.
 */
using UnityEngine;

public class CameraOrientation : MonoBehaviour
{
	public CameraOrientation ()
	{
	}

	void Start ()
	{
	}
}
