/*
 * Patrolling ground enemy steered each frame by five short raycasts: two diagonal downward rays
 * find ledges, side rays find walls and the player, and an upward ray finds a player on top. It
 * reverses at ledges and walls, pauses for rotateCounterDelay physics steps after most turns,
 * hurts a player it walks into and dies when the player is above it. The child MeshAnimation plays
 * the walk and turns between 90 and 270 degrees on y. Die runs once, scoring and spawning effects
 * and a thrown dead model.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
#pragma warning disable 618
public class EnemyAI1 : MonoBehaviour
{
    public AudioClip hitSound;
    public GameObject hitParticle;
    public GameObject smokeParticle;
    public bool rightCollider;
    public bool leftCollider;
    public bool topCollider;
    public bool bottomRightCollider = true;
    public bool bottomLeftCollider = true;
    /// <summary>
    /// 1 moves right along +x, 0 moves left, and -1 means neither ground ray hit.
    /// </summary>
    public int directionToGo;
    private bool dead;
    public TextMesh pointsPopup;
    public float moveSpeed = 1f;
    public int numberOfPoints = 100;
    private MeshAnimation animation3d;
    private int rotateCounter;
    private int rotateCounterDelay = 20;
    public Rigidbody deadModelPrefab;

    private void FixedUpdate()
    {
        if (this.rotateCounter > 0)
        {
            this.rotateCounter--;
        }
    }

    private void Start()
    {
        // Pins z to 0 so the rays run in the z = 0 plane.
        base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, 0f);
        this.animation3d = (MeshAnimation) base.GetComponentInChildren(typeof(MeshAnimation));
    }

    private void Update()
    {
        RaycastHit rightHit;
        RaycastHit leftHit;
        RaycastHit topHit;
        Vector3 downRight = base.transform.TransformDirection(Vector3.down + Vector3.right);
        Vector3 downLeft = base.transform.TransformDirection(Vector3.down + Vector3.left);
        Vector3 right = base.transform.TransformDirection(Vector3.right);
        Vector3 left = base.transform.TransformDirection(Vector3.left);
        Vector3 up = base.transform.TransformDirection(Vector3.up);
        this.bottomRightCollider = Physics.Raycast(base.transform.position, downRight, 0.9f);
        this.bottomLeftCollider = Physics.Raycast(base.transform.position, downLeft, 0.9f);
        this.rightCollider = Physics.Raycast(base.transform.position, right, out rightHit, 0.6f);
        this.leftCollider = Physics.Raycast(base.transform.position, left, out leftHit, 0.6f);
        this.topCollider = Physics.Raycast(base.transform.position, up, out topHit, 1.2f);
        // Ground only under the right ray means the left side is a drop, so the enemy heads right;
        // the next test is the mirror case. Each such turn starts the pause.
        if ((this.bottomRightCollider && !this.bottomLeftCollider) && (this.directionToGo != 1))
        {
            this.directionToGo = 1;
            this.rotateCounter = this.rotateCounterDelay;
        }
        if ((!this.bottomRightCollider && this.bottomLeftCollider) && (this.directionToGo != 0))
        {
            this.directionToGo = 0;
            this.rotateCounter = this.rotateCounterDelay;
        }
        // Die only queues the destroy, so the player still gets BounceBack and the rest of this
        // Update still runs this frame.
        if (this.topCollider && (topHit.collider.tag == "Player"))
        {
            this.Die();
            ControlScript script = (ControlScript) topHit.collider.GetComponent(typeof(ControlScript));
            script.BounceBack();
        }
        // A player on the left is hurt only if the enemy is walking left into them, and the enemy
        // then turns right without a pause. Any other left hit, such as a wall or a player behind
        // it, also turns it right, pausing only if it was not already heading right.
        if (this.leftCollider)
        {
            if ((leftHit.collider.tag == "Player") && (this.directionToGo == 0))
            {
                PlayerStats stats = (PlayerStats) leftHit.collider.GetComponent(typeof(PlayerStats));
                stats.Damage(1);
                ControlScript script = (ControlScript) leftHit.collider.GetComponent(typeof(ControlScript));
                script.PushBack(0);
                this.directionToGo = 1;
            }
            else
            {
                if (this.directionToGo != 1)
                {
                    this.rotateCounter = this.rotateCounterDelay;
                }
                this.directionToGo = 1;
            }
        }
        // Mirror of the left case, with PushBack(1) and a turn to the left.
        if (this.rightCollider)
        {
            if ((rightHit.collider.tag == "Player") && (this.directionToGo == 1))
            {
                PlayerStats stats = (PlayerStats) rightHit.collider.GetComponent(typeof(PlayerStats));
                stats.Damage(1);
                ControlScript script = (ControlScript) rightHit.collider.GetComponent(typeof(ControlScript));
                script.PushBack(1);
                this.directionToGo = 0;
            }
            else
            {
                if (this.directionToGo != 0)
                {
                    this.rotateCounter = this.rotateCounterDelay;
                }
                this.directionToGo = 0;
            }
        }
        // Velocity is left untouched while paused and while directionToGo is -1.
        if ((this.directionToGo == 1) && (this.rotateCounter <= 0))
        {
            base.rigidbody.velocity = new Vector3(this.moveSpeed, 0f, 0f);
        }
        if ((this.directionToGo == 0) && (this.rotateCounter <= 0))
        {
            base.rigidbody.velocity = new Vector3(-this.moveSpeed, 0f, 0f);
        }
        // With no ground under either ray the enemy stops steering. Once both rays hit again it
        // resumes by walking left.
        if (!this.bottomRightCollider && !this.bottomLeftCollider)
        {
            this.directionToGo = -1;
        }
        if ((this.bottomRightCollider && this.bottomLeftCollider) && (this.directionToGo == -1))
        {
            this.directionToGo = 0;
        }
        if (this.directionToGo == 1)
        {
            this.animation3d.animation.Play("walking");
        }
        if (this.directionToGo == 0)
        {
            this.animation3d.animation.Play("walking");
        }
        // The mesh turns 7 degrees per frame toward 270 when going left or 90 when going right, so
        // a half turn takes about 26 frames. The clamps below snap any overshoot back into 90 to
        // 270.
        if ((this.animation3d.transform.eulerAngles.y < 270f) && (this.directionToGo == 0))
        {
            this.animation3d.transform.Rotate(new Vector3(0f, 7f, 0f));
        }
        if ((this.animation3d.transform.eulerAngles.y > 90f) && (this.directionToGo == 1))
        {
            this.animation3d.transform.Rotate(new Vector3(0f, -7f, 0f));
        }
        if (this.animation3d.transform.eulerAngles.y < 90f)
        {
            this.animation3d.transform.eulerAngles = new Vector3(this.animation3d.transform.eulerAngles.x, 90f, this.animation3d.transform.eulerAngles.z);
        }
        if (this.animation3d.transform.eulerAngles.y > 270f)
        {
            this.animation3d.transform.eulerAngles = new Vector3(this.animation3d.transform.eulerAngles.x, 270f, this.animation3d.transform.eulerAngles.z);
        }
    }

    /// <summary>
    /// dead makes repeat calls before the deferred Destroy do nothing, so points and effects come
    /// once.
    /// </summary>
    public void Die()
    {
        if (!this.dead)
        {
            ControlBasics.PlaySound(this.hitSound);
            this.dead = true;
            AchievementsController.Earn("First blood");
            Object.Instantiate(this.hitParticle, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), base.transform.rotation);
            Object.Instantiate(this.smokeParticle, base.transform.position, base.transform.rotation);
            GameObject player = GameObject.FindWithTag("Player");
            PlayerStats stats = (PlayerStats) player.GetComponent(typeof(PlayerStats));
            stats.AddPoints(this.numberOfPoints);
            stats.AddPointsEnemies(this.numberOfPoints);
            TextMesh popup = (TextMesh) Object.Instantiate(this.pointsPopup, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 2f), base.transform.rotation);
            popup.text = "+" + this.numberOfPoints;
            popup.rigidbody.AddForceAtPosition(-base.transform.forward * Random.Range(1, 2), base.transform.position + (base.transform.up * Random.Range(2, 6)), ForceMode.Impulse);
            popup.rigidbody.AddRelativeForce(new Vector3(Random.Range(-40, 40), 250f, 0f));
            Rigidbody deadModel = (Rigidbody) Object.Instantiate(this.deadModelPrefab, base.transform.position, base.transform.rotation);
            // Relative to its spawn rotation, the flip on y and z equals a half turn about x, so
            // local up points down and the -250 local push throws the model upward. The other
            // values are a one-unit impulse 2 to 5 units up, a sideways push of -40 to 101 and a
            // set z spin of 270.
            deadModel.transform.Rotate(new Vector3(0f, 180f, 180f));
            deadModel.AddTorque(Vector3.up * 7f);
            deadModel.AddForceAtPosition(-base.transform.forward * Random.Range(1, 2), base.transform.position + (base.transform.up * Random.Range(2, 6)), ForceMode.Impulse);
            deadModel.AddRelativeForce(new Vector3(Random.Range(-40, 102), -250f, 40f));
            deadModel.angularVelocity = new Vector3(0f, 0f, 270f);
            Object.Destroy(base.gameObject);
            AchievementsController.Earn("I hate nature", 50);
        }
    }
}
