/*
 * Spawns spawnObjectPrefab at this position every spawnTime seconds, counting time only while the
 * main camera is within activationDistance on y.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Mathf = UnityEngine.Mathf;
public class BallSpawn : MonoBehaviour
{
    public GameObject spawnObjectPrefab;
    public int spawnTime = 5;
    public float activationDistance = 10f;
    public int spawnStartOffset;
    private float timeCount;

    private void Start()
    {
        // With an offset of 3 and a spawnTime of 5, the first spawn comes after just over 2
        // seconds in range.
        this.timeCount = this.spawnStartOffset;
    }

    private void Update()
    {
        if (Mathf.Abs(Camera.mainCamera.transform.position.y - base.transform.position.y) < this.activationDistance)
        {
            this.timeCount += Time.deltaTime;
            if (this.timeCount > this.spawnTime)
            {
                Object.Instantiate(this.spawnObjectPrefab, base.transform.position, base.transform.rotation);
                this.timeCount = 0f;
            }
        }
    }

    private void OnDrawGizmos()
    {
    }
}
