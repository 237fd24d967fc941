/*
 * Records through Unity's visibility callbacks whether this renderer is on screen; ConeAI reads
 * isVisible to decide whether to play its crash sound.
 */
using UnityEngine;
public class ConeAISound : MonoBehaviour
{
    public bool isVisible;

    private void OnBecameInvisible()
    {
        this.isVisible = false;
    }

    private void OnBecameVisible()
    {
        this.isVisible = true;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
