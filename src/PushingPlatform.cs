/*
 * Moves a platform back and forth along its x axis and shoves the player away from its ends. Each
 * physics step first picks a direction from the position relative to startX, then moves moveSpeed
 * units once the start delay has passed. It then casts short rays outward from both sides, half a
 * unit below and above centre. A Player hit on the left gets PushBackPlatform(0), and one on the
 * right gets PushBackPlatform(1).
 */
using UnityEngine;

public class PushingPlatform : MonoBehaviour
{
    /// <summary>
    /// A value of 0 makes the platform travel between startX and startX + moveDistance, and 1
    /// between startX and startX - moveDistance.
    /// </summary>
    public float moveDirection = 0;
    public float moveDistance = 3.0f;
    public float moveSpeed = 0.05f;
    float directionX = 1.0f;

    private bool rightCollider = false;
    private bool leftCollider = false;

    public float offset = 0f;
    int timeCounter = 0;

    float startX;

    int directionToGo = 0;

    void Start()
    {
        startX = transform.position.x;
    }

    void FixedUpdate()
    {
        // For moveDirection 0 with startX 0, directionToGo starts at 0, so the first move is to
        // -0.05. The next step sees x below startX and turns right, then turns back once x passes
        // 3.
        if (moveDirection == 0)
        {
            if (transform.position.x < startX) directionToGo = 1;
            if (transform.position.x > startX + moveDistance) directionToGo = 0;
        }
        else if (moveDirection == 1)
        {
            if (transform.position.x > startX) directionToGo = 0;
            if (transform.position.x < startX - moveDistance) directionToGo = 1;
        }

        if (directionToGo == 0) directionX = -1.0f;
        if (directionToGo == 1) directionX = 1.0f;

        // offset counts physics steps to wait. With 0, the first step only bumps timeCounter to 1,
        // and movement starts on the second.
        if (timeCounter > offset)
        {
            transform.Translate(new Vector3(moveSpeed * directionX, 0f, 0f));
        }
        else
        {
            timeCounter += 1;
        }

        Vector3 right = transform.TransformDirection(Vector3.right);
        Vector3 left = transform.TransformDirection(Vector3.left);

        // The origins sit 3.5 units either side of centre, so only a player within 0.4 units
        // beyond those points is pushed.
        Vector3 lowerLeftPosition = new Vector3(transform.position.x - 3.5f, transform.position.y - 0.5f, transform.position.z);
        Vector3 lowerRightPosition = new Vector3(transform.position.x + 3.5f, transform.position.y - 0.5f, transform.position.z);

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

        Vector3 upperLeftPosition = new Vector3(transform.position.x - 3.5f, transform.position.y + 0.5f, transform.position.z);
        Vector3 upperRightPosition = new Vector3(transform.position.x + 3.5f, transform.position.y + 0.5f, transform.position.z);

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
