/*
 * Moves an object along a sine wave between its start position and height units above it, or to
 * the right when isVertical is false.
 */
using UnityEngine;

public class FloatingObject : MonoBehaviour {
	
	public float height = 3.2f;
	public float speed = 2f;
	public float timingOffset = 0f;
	public bool isVertical;
	public MeshAnimation animation3d;
	private Vector3 originalPosition;
	
	void Start ()
	{
		originalPosition = transform.position;
	}
	
	void Update ()
	{
		// (1 + sin) / 2 runs from 0 to 1, so the offset spans 0 to height.
		float movement = (1 + Mathf.Sin(Time.time * speed + timingOffset))*height/2;
		
		if(isVertical) {
			transform.position = originalPosition + new Vector3(0, movement, 0);
		}
		else{
			transform.position = originalPosition + new Vector3(movement, 0, 0);
		}
	}
}
