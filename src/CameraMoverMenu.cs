/*
 * Rocks the camera gently around its x axis.
 */
using UnityEngine;

public class CameraMoverMenu : MonoBehaviour
{
	void Start ()
	{
	}

	void FixedUpdate ()
	{
		// Euler angles are in degrees, so the tilt swings between -1 and 1 degree. Dividing time
		// by 4 makes one full swing take 8π, about 25 seconds.
		transform.eulerAngles = new Vector3 (Mathf.Sin (Time.time / 4), 0, 0);
	}
}
