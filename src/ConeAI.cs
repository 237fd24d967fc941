/*
 * Hanging cone with a timed life. For its first growToTime seconds it creeps down slowly, and then
 * it releases dropPrefab below itself at intervals. Once timeCounter passes dropTime it falls at
 * dropSpeed and turns hostile. Before that, a player touching it scores pointsToAdd and breaks it;
 * afterwards any contact breaks it, and a player who is not slashing is also damaged and pushed
 * back. Both paths end in Die, which uses the child ConeAISound's visibility to decide whether the
 * crash sound plays.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
public class ConeAI : MonoBehaviour
{
    public int dropTime = 5;
    public int growToTime = 2;
    public int dropSpeed = 3;
    public AudioClip crashSound;
    public GameObject particle;
    public GameObject dropPrefab;
    public TextMesh pointsPopup;
    public int pointsToAdd = 50;
    private float timeCounter;
    private bool isHostile;
    private int dropCounter;
    private ConeAISound childMesh;
    private bool isAlive = true;

    private void Start()
    {
        this.childMesh = (ConeAISound) base.GetComponentInChildren(typeof(ConeAISound));
    }

    private void FixedUpdate()
    {
        // The && short-circuits, so dropCounter only advances after growToTime and before the cone
        // turns hostile. Reaching 41 fires a drop and resets the counter to 0, which gives one
        // drop every 41 physics steps.
        if ((!this.isHostile && (this.timeCounter > this.growToTime)) && (++this.dropCounter > 40))
        {
            this.dropCounter = 0;
            Object.Instantiate(this.dropPrefab, new Vector3(base.transform.position.x, base.transform.position.y - 0.5f, base.transform.position.z), base.transform.rotation);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        // A cone that has died already waits for its destroy, and several physics steps can
        // come first in one slow frame; it neither scores nor hurts again.
        if (!this.isAlive)
        {
            return;
        }
        if (this.isHostile)
        {
            if (other.tag == "Player")
            {
                PlayerStats stats = (PlayerStats) other.GetComponent(typeof(PlayerStats));
                ControlScript script = (ControlScript) other.GetComponent(typeof(ControlScript));
                if (!script.isSlashing)
                {
                    stats.Damage(1);
                    script.PushBack(0);
                }
            }
            this.Die();
        }
        else if (other.tag == "Player")
        {
            PlayerStats stats = (PlayerStats) other.GetComponent(typeof(PlayerStats));
            stats.AddPoints(this.pointsToAdd);
            stats.AddPointsEnemies(this.pointsToAdd);
            TextMesh popup = (TextMesh) Object.Instantiate(this.pointsPopup, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 2f), base.transform.rotation);
            popup.text = "+" + this.pointsToAdd;
            popup.rigidbody.AddForceAtPosition(-base.transform.forward * UnityEngine.Random.Range(1, 2), base.transform.position + (base.transform.up * UnityEngine.Random.Range(2, 6)), ForceMode.Impulse);
            popup.rigidbody.AddRelativeForce(new Vector3(UnityEngine.Random.Range(-40, 40), 250f, 0f));
            this.Die();
        }
    }

    private void Die()
    {
        // Destroy only takes effect at the end of the frame, so the transform is still readable
        // below. The isAlive check keeps a repeat call in the same frame from replaying the sound
        // and particle.
        Object.Destroy(base.gameObject);
        if (this.isAlive)
        {
            if (this.childMesh.isVisible)
            {
                ControlBasics.PlaySound(this.crashSound);
            }
            Object.Instantiate(this.particle, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 1f), base.transform.rotation);
            this.isAlive = false;
        }
    }

    private void Update()
    {
        // Past dropTime the counter stops advancing, so the cone keeps falling and stays hostile
        // until something it touches ends it.
        if (this.timeCounter > this.dropTime)
        {
            base.transform.Translate(new Vector3(0f, -this.dropSpeed * Time.deltaTime, 0f));
            this.isHostile = true;
        }
        else
        {
            this.timeCounter += Time.deltaTime;
            if (this.timeCounter < this.growToTime)
            {
                base.transform.Translate(new Vector3(0f, -0.1f * Time.deltaTime, 0f));
            }
        }
    }
}
