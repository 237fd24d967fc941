/*
 * Lets the player push or pull this object sideways while grabbing it. Each physics step casts a
 * ray 1.6 units left and right from half a unit below the centre. When a ray hits the Player,
 * facing this side (animationDirection 0 for the left ray, 1 for the right) refreshes the player's
 * grabbingCounter. While isGrabbing is set, the object's horizontal velocity follows the player's
 * input.
 */
using UnityEngine;

public class PushableObject : MonoBehaviour
{
    public bool rightCollider = false;
    public bool leftCollider = false;

    public AudioClip pushingSound;
    /// <summary>
    /// Shared by both sides, it counts physics steps so the push sound replays only every 30 steps,
    /// for example every 0.6 s at Unity's default 0.02 s step.
    /// </summary>
    private int audioCounter = 0;

    void Start()
    {
    }
    void FixedUpdate()
    {
        Vector3 right = transform.TransformDirection(Vector3.right);
        Vector3 left = transform.TransformDirection(Vector3.left);

        Vector3 raycastPosition = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z);

        RaycastHit leftHit;
        RaycastHit rightHit;

        rightCollider = Physics.Raycast(raycastPosition, right, out rightHit, 1.6f);
        leftCollider = Physics.Raycast(raycastPosition, left, out leftHit, 1.6f);

        // leftHit is read only when its ray reported a hit; without that check the collider would be
        // null.
        if (leftCollider && leftHit.collider.tag == "Player")
        {
            ControlScript theControlScript = (ControlScript)leftHit.collider.GetComponent(typeof(ControlScript));
            if (theControlScript.animationDirection == 0)
            {
                theControlScript.grabbingCounter = 2.0f;
            }

            if (theControlScript.isGrabbing)
            {
                if (theControlScript.motor.inputMoveDirection.x != 0)
                {
                    if (audioCounter == 0)
                    {
                        ControlBasics.PlaySound(pushingSound);
                    }
                    // The count is not reset when input stops, so a new push may start mid-cycle
                    // without a sound.
                    audioCounter++;
                    if (audioCounter == 30)
                    {
                        audioCounter = 0;
                    }
                }

                // An input x of 1 gives 5 units per second. The y velocity is kept so gravity
                // still acts, and z is zeroed to keep the object on the play plane.
                rigidbody.velocity = new Vector3(theControlScript.motor.inputMoveDirection.x * 5, rigidbody.velocity.y, 0);
            }
        }

        if (rightCollider && rightHit.collider.tag == "Player")
        {
            ControlScript theControlScript = (ControlScript)rightHit.collider.GetComponent(typeof(ControlScript));
            if (theControlScript.animationDirection == 1)
            {
                theControlScript.grabbingCounter = 2.0f;
            }

            if (theControlScript.isGrabbing)
            {
                if (theControlScript.motor.inputMoveDirection.x != 0)
                {
                    if (audioCounter == 0)
                    {
                        ControlBasics.PlaySound(pushingSound);
                    }
                    audioCounter++;
                    if (audioCounter == 30)
                    {
                        audioCounter = 0;
                    }
                }

                rigidbody.velocity = new Vector3(theControlScript.motor.inputMoveDirection.x * 5, rigidbody.velocity.y, 0);
            }
        }
    }
}
