/*
 * Moves a sprite sideways across an orthographic camera's view each physics tick, plays its sprite
 * animation, and puts it back at the right edge once it passes the left.
 */
using UnityEngine;

public class LevelSelectionBird : MonoBehaviour
{
	public AnimatedTextureExtendedUV animation2d;
	public Camera orthoCamera;
	
	public float moveSpeed = 0.5f;
	private float areaXStart = -200f;
	private float areaXEnd = 150f;
	private float moveDirection = -1f;
	
	private void Start()
	{
		// The view's half-width is aspect × orthographicSize; for example, aspect 1.5 and size 100
		// give bounds of -150 and 150.
		areaXStart = orthoCamera.aspect * orthoCamera.orthographicSize * -1;
		areaXEnd = orthoCamera.aspect * orthoCamera.orthographicSize;
	}
	
	private void FixedUpdate()
	{
		if (transform.position.x<areaXStart)
		{
			transform.position = new Vector3(areaXEnd,transform.position.y,transform.position.z);
		}
		
		if (transform.position.x>areaXEnd)
		{
			moveDirection = -1f;
		}
		
		animation2d.SetSpriteAnimation(5,4,0,0,18,animation2d.fps);
		transform.Translate(new Vector3(moveSpeed*moveDirection,0,0));
	}
}
