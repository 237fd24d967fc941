/*
 * Eases this object's y toward the target's y each physics step with SmoothDamp, leaving x and z
 * unchanged. velocity.y carries SmoothDamp's state between steps.
 */
using UnityEngine;

public class SmoothFollowCamera2D : MonoBehaviour {
	
	public Transform target;
	public float smoothTime = 0.3f;
	
	private Transform thisTransform;
	private Vector2 velocity;
 
	 void Start()
    {
        thisTransform = transform;
    }

    void FixedUpdate()
    {
        if (target != null)
        {
            float newPosY = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);

            thisTransform.position = new Vector3(transform.position.x, newPosY, transform.position.z);
        }
    }
}
