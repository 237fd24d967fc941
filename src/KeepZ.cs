using UnityEngine;

/// <summary>
/// Skrypt do utrzymywania obiektu w pobli¿u osi z.
/// </summary>
public class KeepZ : MonoBehaviour {
	/// <summary>
	/// Depth captured at start; every later frame the object is snapped back to it, keeping it on
	/// its depth plane.
	/// </summary>
	private float posZ; //Przechowuje pozycjê na osi.
	
	// Use this for initialization
	private void Start () {
		posZ = transform.position.z;
	}
	
	/// <summary>
	/// Wykonywane raz na klatkê.
	/// </summary>
	private void Update () {
		if(transform.position.z != posZ){
			Vector3 tPos = transform.position;
			tPos.z = posZ;
			transform.position = tPos;
		}
	}
}
