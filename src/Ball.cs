/*
 * Damaging projectile: when a Player-tagged collider enters its trigger, it calls Damage(1) and a
 * PushBack that matches the player's animationDirection. It then destroys its parent object and
 * spawns the ice particle one unit lower on z.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
public class Ball : MonoBehaviour
{
    public GameObject iceParticlePrefab;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            PlayerStats stats = (PlayerStats) other.GetComponent(typeof (PlayerStats));
            stats.Damage(1);
            ControlScript script = (ControlScript) other.GetComponent(typeof (ControlScript));
            if (script.animationDirection == 0)
            {
                script.PushBack(0);
            }
            if (script.animationDirection == 1)
            {
                script.PushBack(1);
            }
            // Destroy is deferred until the end of the frame, so the transform read on the next
            // line still holds this ball's position.
            Object.Destroy(base.transform.parent.gameObject);
            Object.Instantiate(this.iceParticlePrefab, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 1f), base.transform.rotation);
        }
    }

    private void Start()
    {
    }
}
