/*
 * Spawns three debris prefabs at the button's position when the mouse button is released over its
 * enabled GUI texture.
 */
using UnityEngine;

public class ButtonCrashEffect : MonoBehaviour
{
	public GameObject debrisPrefab;

	void Start ()
	{
	}

	void FixedUpdate ()
	{
		// During the first 0.1 seconds after a level loads, a release over the button spawns
		// nothing.
		if (Time.timeSinceLevelLoad > 0.1f)
		if (guiTexture.enabled && guiTexture.HitTest (Input.mousePosition)) {
			if (Input.GetMouseButtonUp (0)) {
				if (debrisPrefab) {
					Instantiate (debrisPrefab, transform.position, transform.rotation);
					Instantiate (debrisPrefab, transform.position, transform.rotation);
					Instantiate (debrisPrefab, transform.position, transform.rotation);
				}
			}
		}
	}
}
