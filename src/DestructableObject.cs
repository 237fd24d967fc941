/*
 * Breakable block with an optional cone spawner. On a Player trigger it accepts the hit only if
 * alreadyCollided is clear or the player has a rocket. It then scores, throws a popup, explosion
 * and spinning dead model, removes itself and its last cone, and adjusts the player's movement by
 * power-up. Die repeats the effects without scoring or touching the player. While isSpawningCones
 * is set and the player is within 14 units on y, Update creates a cone every coneSpawnTime
 * seconds.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using Mathf = UnityEngine.Mathf;
public class DestructableObject : MonoBehaviour
{
    public AudioClip hitSound;
    public GameObject particle;
    public GameObject particle2;
    public GameObject blockExplodePrefab;
    public Rigidbody deadModelPrefab;
    public GameObject conePrefab;
    public int coneSpawnTime = 8;
    public bool isSpawningCones;
    public int coneSpawnOffset;
    private float spawnTimer;
    public TextMesh pointsPopup;
    public int numberOfPoints;
    private ControlScript controlScript;
    private PlayerStats playerStats;
    private GameObject player;
    private GameObject cone;

    private void Start()
    {
        this.player = GameObject.FindWithTag("Player");
        this.spawnTimer = this.coneSpawnOffset;
    }

    private void OnDrawGizmos()
    {
        if (this.isSpawningCones)
        {
            Gizmos.DrawIcon(base.transform.position, "cone_gizmo.psd");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // GetComponent runs before the tag check, so for any other collider the field is
        // overwritten but never read.
        this.controlScript = (ControlScript) other.GetComponent(typeof(ControlScript));
        if (other.tag == "Player")
        {
            // alreadyCollided is set straight after this test, so without a rocket a second block
            // touched while the flag stays set gives nothing. The hammer branch below clears the
            // flag again, so the next block also accepts the hit.
            if ((!this.controlScript.alreadyCollided || this.controlScript.hasRocket))
            {
                this.controlScript.alreadyCollided = true;
                this.playerStats = (PlayerStats) other.GetComponent(typeof(PlayerStats));
                this.playerStats.AddPoints(this.numberOfPoints);
                this.playerStats.AddPointsBlocks(this.numberOfPoints);
                this.controlScript.lastBounceTime = 30;
                TextMesh popup = (TextMesh) Object.Instantiate(this.pointsPopup, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 2f), base.transform.rotation);
                popup.text = "+" + this.numberOfPoints;
                popup.rigidbody.AddForceAtPosition(-base.transform.forward * Random.Range(1, 2), base.transform.position + (base.transform.up * Random.Range(2, 6)), ForceMode.Impulse);
                // Int Range(-40, 102) yields -40 to 101, so this popup is pushed more toward
                // positive local x and lifted 150 rather than 250.
                popup.rigidbody.AddRelativeForce(new Vector3(Random.Range(-40, 102), 150f, 0f));
                Object.Instantiate(this.blockExplodePrefab, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), base.transform.rotation);
                ControlBasics.PlaySound(this.hitSound);
                Object.Destroy(base.gameObject);
                // Only the most recently spawned cone is tracked, because each spawn overwrites
                // this field.
                if (this.cone != null)
                {
                    Object.Destroy(this.cone);
                }
                Rigidbody deadModel = (Rigidbody) Object.Instantiate(this.deadModelPrefab, base.transform.position, base.transform.rotation);
                // The throw mirrors the popup's: a one-unit impulse along -forward, 2 to 5 units
                // up, then a relative push of 70 to 131 on x and 350 upward.
                deadModel.AddTorque(Vector3.up * 7f);
                deadModel.AddForceAtPosition(-base.transform.forward * Random.Range(1, 2), base.transform.position + (base.transform.up * Random.Range(2, 6)), ForceMode.Impulse);
                deadModel.AddRelativeForce(new Vector3(Random.Range(70, 132), 350f, 0f));
                // A plain hit ends the player's jump on the block, while a rocket or hammer
                // carries the player on.
                if (!this.controlScript.hasRocket && !this.controlScript.hasPowerHammer)
                {
                    this.controlScript.StopJump();
                }
                if (this.controlScript.hasPowerHammer)
                {
                    this.controlScript.motor.movement.velocity = new Vector3(this.controlScript.motor.movement.velocity.x, this.controlScript.motor.movement.velocity.y + 1f, this.controlScript.motor.movement.velocity.z);
                    this.controlScript.alreadyCollided = false;
                    // alreadyCollidedHammer limits the hammer particle to the first block hit
                    // while it stays set. Later blocks still add the upward velocity.
                    if (!this.controlScript.alreadyCollidedHammer)
                    {
                        Object.Instantiate(this.particle2, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 1f), base.transform.rotation);
                    }
                    this.controlScript.alreadyCollidedHammer = true;
                }
                if (!this.controlScript.hasPowerHammer)
                {
                    Object.Instantiate(this.particle, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 1f), base.transform.rotation);
                }
            }
        }
    }

    public void Die()
    {
        Object.Instantiate(this.blockExplodePrefab, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), base.transform.rotation);
        ControlBasics.PlaySound(this.hitSound);
        Rigidbody deadModel = (Rigidbody) Object.Instantiate(this.deadModelPrefab, base.transform.position, base.transform.rotation);
        deadModel.AddTorque(Vector3.up * 7f);
        deadModel.AddForceAtPosition(-base.transform.forward * Random.Range(1, 2), base.transform.position + (base.transform.up * Random.Range(2, 6)), ForceMode.Impulse);
        deadModel.AddRelativeForce(new Vector3(Random.Range(70, 132), 350f, 0f));
        Object.Destroy(base.gameObject);
    }

    private void Update()
    {
        // The timer only runs inside the 14-unit window. Because Start seeds it with
        // coneSpawnOffset, a larger offset brings the first cone earlier.
        if ((this.isSpawningCones && (this.player != null)) && (Mathf.Abs(this.player.transform.position.y - base.transform.position.y) < 14f))
        {
            this.spawnTimer += Time.deltaTime;
            if (this.spawnTimer > this.coneSpawnTime)
            {
                this.cone = (GameObject) Object.Instantiate(this.conePrefab, base.transform.position, base.transform.rotation);
                this.spawnTimer = 0f;
            }
        }
    }
}
