/*
 * Pulses the x and y scale up to 1/70 above the start size on a |sin(2t)| wave, while z gets a
 * fixed +1.
 */
using UnityEngine;

public class PulseButton : MonoBehaviour
{
    Vector3 startSize;

    void Start()
    {
        startSize = transform.localScale;
    }

    void FixedUpdate()
    {
        transform.localScale = startSize + new Vector3(Mathf.Abs(Mathf.Sin(Time.time * 2.0f)) / 70.0f, Mathf.Abs(Mathf.Sin(Time.time * 2.0f)) / 70.0f, 1.0f);
    }
}
