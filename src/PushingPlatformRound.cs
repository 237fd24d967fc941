/*
 * Moves a platform back and forth along x, or along y when isVertical is set, spins its
 * animation3d mesh while it travels, and shoves the player away from its sides. Each physics step
 * picks a direction from the position relative to the start, rotates the mesh, and moves moveSpeed
 * units once the start delay has passed. It then casts short horizontal rays from both sides, half
 * a unit below and above centre. A Player hit on the left gets PushBackPlatform(0), and one on the
 * right gets PushBackPlatform(1).
 */
using UnityEngine;

public class PushingPlatformRound : MonoBehaviour
{
    public bool isVertical = false;
    public float moveDirection = 0f;
    public float moveDistance = 3.0f;
    public float moveSpeed = 0.05f;
    float directionX = 1.0f;

    public MeshAnimation animation3d;

    private bool rightCollider = false;
    private bool leftCollider = false;

    public float offset = 0f;
    int timeCounter = 0;

    /// <summary>
    /// Holds the starting y instead of x when isVertical is set, so the range checks work on either
    /// axis.
    /// </summary>
    float startX;

    int directionToGo = 0;

    void Start()
    {
        if (isVertical)
        {
            startX = transform.position.y;
        }
        else
        {
            startX = transform.position.x;
        }
    }

    void FixedUpdate()
    {
        float myPos = 0f;
        if (isVertical)
        {
            myPos = transform.position.y;
        }
        else
        {
            myPos = transform.position.x;
        }

        // Only 0 and 1 set a range. Any other value leaves directionToGo at 0, and the platform
        // keeps moving in the negative direction.
        if (moveDirection == 0f)
        {
            if (myPos < startX) directionToGo = 1;
            if (myPos > startX + moveDistance) directionToGo = 0;
        }
        else if (moveDirection == 1f)
        {
            if (myPos > startX) directionToGo = 0;
            if (myPos < startX - moveDistance) directionToGo = 1;
        }

        // The mesh turns about its y axis opposite to the travel direction, at 20 degrees per unit
        // of speed, so the default 0.05 gives 1 degree per step. It turns even during the start
        // delay.
        if (directionToGo == 0)
        {
            directionX = -1.0f;
            animation3d.transform.Rotate(new Vector3(0f, 20.0f * moveSpeed, 0f));
        }
        if (directionToGo == 1)
        {
            directionX = 1.0f;
            animation3d.transform.Rotate(new Vector3(0f, -20.0f * moveSpeed, 0f));
        }

        if (timeCounter > offset)
        {
            if (isVertical)
            {
                transform.Translate(new Vector3(0f, moveSpeed * directionX, 0f));
            }
            else
            {
                transform.Translate(new Vector3(moveSpeed * directionX, 0f, 0f));
            }
        }
        else
        {
            timeCounter += 1;
        }

        // The rays stay horizontal in vertical mode too, starting 0.5 units either side of centre
        // and reaching 0.4 units further.
        Vector3 right = transform.TransformDirection(Vector3.right);
        Vector3 left = transform.TransformDirection(Vector3.left);

        Vector3 lowerLeftPosition = new Vector3(transform.position.x - 0.5f, transform.position.y - 0.5f, transform.position.z);
        Vector3 lowerRightPosition = new Vector3(transform.position.x + 0.5f, transform.position.y - 0.5f, transform.position.z);

        RaycastHit leftHit;
        RaycastHit rightHit;

        rightCollider = Physics.Raycast(lowerRightPosition, right, out rightHit, 0.4f);
        leftCollider = Physics.Raycast(lowerLeftPosition, left, out leftHit, 0.4f);

        if (leftCollider && leftHit.collider.tag == "Player")
        {
            ControlScript theControlScript = (ControlScript)leftHit.collider.GetComponent(typeof(ControlScript));
            theControlScript.PushBackPlatform(0);
        }

        if (rightCollider && rightHit.collider.tag == "Player")
        {
            ControlScript theControlScript = (ControlScript)rightHit.collider.GetComponent(typeof(ControlScript));
            theControlScript.PushBackPlatform(1);

        }

        Vector3 upperLeftPosition = new Vector3(transform.position.x - 0.5f, transform.position.y + 0.5f, transform.position.z);
        Vector3 upperRightPosition = new Vector3(transform.position.x + 0.5f, transform.position.y + 0.5f, transform.position.z);

        rightCollider = Physics.Raycast(upperRightPosition, right, out rightHit, 0.4f);
        leftCollider = Physics.Raycast(upperLeftPosition, left, out leftHit, 0.4f);

        if (leftCollider && leftHit.collider.tag == "Player")
        {
            ControlScript theControlScript = (ControlScript)leftHit.collider.GetComponent(typeof(ControlScript));
            theControlScript.PushBackPlatform(0);
        }

        if (rightCollider && rightHit.collider.tag == "Player")
        {
            ControlScript theControlScript = (ControlScript)rightHit.collider.GetComponent(typeof(ControlScript));
            theControlScript.PushBackPlatform(1);

        }
    }
}
