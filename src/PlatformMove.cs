/*
 * Slides the object along x between its start position and start plus height, following a sine of
 * time. timingOffset shifts the phase, and one cycle takes 2π/speed seconds.
 */
using UnityEngine;

public class PlatformMove : MonoBehaviour
{
	public float height = 3.2f;
	public float speed = 2.0f;
	public float timingOffset;
	private Vector3 originalPosition;

	void Start()
	{
		originalPosition = transform.position;
	}

	void Update()
	{
		float pos = (1 + Mathf.Sin((Time.time * speed) + timingOffset)) * height / 2;
		transform.position = originalPosition + new Vector3(pos, 0, 0);
	}
}
