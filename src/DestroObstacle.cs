/*
 * Breakable obstacle. Die awards numberOfPoints to the Player-tagged object's stats, plays the hit
 * sound and particle, throws a points popup and removes the obstacle. Eliminate removes it with
 * none of those effects.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
public class DestroObstacle : MonoBehaviour
{
    public AudioClip hitSound;
    public GameObject hitParticle;
    public TextMesh pointsPopup;
    public int numberOfPoints = 15;

    public void Die()
    {
        ControlBasics.PlaySound(this.hitSound);
        Object.Instantiate(this.hitParticle, base.transform.position, base.transform.rotation);
        GameObject player = GameObject.FindWithTag("Player");
        PlayerStats stats = (PlayerStats) player.GetComponent(typeof(PlayerStats));
        stats.AddPoints(this.numberOfPoints);
        stats.AddPointsEnemies(this.numberOfPoints);
        TextMesh popup = (TextMesh) Object.Instantiate(this.pointsPopup, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 2f), base.transform.rotation);
        popup.text = "+" + this.numberOfPoints;
        // Int Random.Range(1, 2) always returns 1, so the impulse is one unit along -forward,
        // applied 2 to 5 units up. The relative force then adds a sideways push between -40 and 39
        // and a lift of 250.
        popup.rigidbody.AddForceAtPosition(-base.transform.forward * Random.Range(1, 2), base.transform.position + (base.transform.up * Random.Range(2, 6)), ForceMode.Impulse);
        popup.rigidbody.AddRelativeForce(new Vector3(Random.Range(-40, 40), 250f, 0f));
        Object.Destroy(base.gameObject);
    }

    public void Eliminate()
    {
        Object.Destroy(base.gameObject);
    }

    private void Start()
    {
    }
}
