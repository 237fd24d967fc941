/*
 * Defines a component whose Start and Update methods have empty bodies.
 */
using UnityEngine;

public class IceCubePlatformRotate : MonoBehaviour {
	void Start () 
	{
	}
	
	void Update () {
	
	}
}
