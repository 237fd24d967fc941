/*
 * Falling drop that moves 0.05 units down each physics step and removes itself on entering any
 * trigger contact.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
public class DropBehaviour : MonoBehaviour
{
    private void FixedUpdate()
    {
        base.transform.Translate(new Vector3(0f, -0.05f, 0f));
    }

    private void OnTriggerEnter(Collider other)
    {
        Object.Destroy(base.gameObject);
    }

    private void Start()
    {
    }
}
