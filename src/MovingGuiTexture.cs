/*
 * Bobs the object along one chosen axis by adding a sine-based step of at most 1/4000 unit each
 * physics step. timeOffset shifts the phase so copies move out of step.
 */
using UnityEngine;

public class MovingGuiTexture : MonoBehaviour
{
	public enum directions { VERTICAL, HORIZONTAL };
	public directions animationDirection;
	public float timeOffset;

	void Start()
	{
	}

	void FixedUpdate()
	{
		if (animationDirection == directions.VERTICAL)
		{
			transform.position = new Vector3(transform.position.x,
				transform.position.y + (Mathf.Sin(timeOffset + Time.time * 2)) / 4000,
				transform.position.z);
		}

		if (animationDirection == directions.HORIZONTAL)
		{
			transform.position = new Vector3(transform.position.x + (Mathf.Sin(timeOffset + Time.time * 2)) / 4000,
				transform.position.y,
				transform.position.z);
		}
	}
}
