/*
 * Moves one piece of debris along a simple arc: a random drift and lift per physics step, lift
 * reduced by 0.001 each step, and removal below y -0.06.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
public class DebrisScript : MonoBehaviour
{
    private float moveX;
    private float moveY;

    private void FixedUpdate()
    {
        this.moveY -= 0.001f;
        base.transform.Translate(new Vector3(this.moveX, this.moveY, 0f));
        if (base.transform.position.y < -0.06f)
        {
            Object.Destroy(base.gameObject);
        }
    }

    private void Start()
    {
        this.moveX = UnityEngine.Random.Range(-0.01f, 0.01f);
        // Starting at a lift of 0.02, moveY reaches zero after 20 steps, which is the top of the
        // arc.
        this.moveY = UnityEngine.Random.Range(0.02f, 0.03f);
    }
}
