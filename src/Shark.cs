/*
 * Moves an enemy that patrols horizontally at speed 1 while riding 5 units above the object tagged
 * WaterRising, turning its model toward its heading. Start records startX and finds the water
 * object and the model. FixedUpdate then pins the height, flips the heading at the patrol bounds
 * and sets the velocity.
 */
using UnityEngine;

public class Shark : MonoBehaviour {
	
	public int numberOfPoints = 100;
	
	public int directionToGo;
	
	private float startX;
	
	private float offsetYdive;
	
	public int areaDirectionX;
	
	public float areaX = 10;
	
	public float areaY = 2;
	
	public float diveXArea = 4;
	
	private MeshAnimation animation3d;
	
	private GameObject waterObj;
	
	// Initialization
	void Start (){
		
		waterObj = GameObject.FindWithTag("WaterRising");
		
		animation3d = (MeshAnimation)GetComponentInChildren(typeof(MeshAnimation));
		
		startX = this.transform.position.x;
	}
	
	void FixedUpdate () {
		
		// y is reassigned every fixed step, so the shark follows the water's height whatever the
		// physics does.
		this.transform.position = new Vector3(this.transform.position.x, waterObj.transform.position.y + 5, this.transform.position.z);
		
		// areaDirectionX 0 patrols from startX to startX + areaX, and 1 patrols from startX to
		// startX - areaX. The heading flips only once the shark is past a bound.
		if(areaDirectionX == 0) {
			if(this.transform.position.x < startX) {
				directionToGo = 1;
			}
			if(this.transform.position.x > startX + areaX) {
				directionToGo = 0;
			}
		}
		else if(areaDirectionX == 1) {
			if(this.transform.position.x > startX) {
				directionToGo = 0;
			}
			if(this.transform.position.x < startX - areaX) {
				directionToGo = 1;
			}
		}
		
		float moveX = 0;
		float multiplier = 1;

		if(directionToGo == 1) {
			moveX = 1;
		}
		if(directionToGo == 0) {
			moveX = -1;
		}
		
		this.rigidbody.velocity = new Vector3(moveX * multiplier, offsetYdive, 0);
		
		// Turns 15 degrees per step toward 270 for left or 90 for right, then clamps yaw to that
		// range.
		if(animation3d.transform.eulerAngles.y < 270 && directionToGo == 0) {
			animation3d.transform.Rotate(new Vector3(0, 15, 0));
		}
		if(animation3d.transform.eulerAngles.y > 90 && directionToGo == 1) {
			animation3d.transform.Rotate(new Vector3(0, -15, 0));
		}
		
		if(animation3d.transform.eulerAngles.y < 90) {
			animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x, 90, animation3d.transform.eulerAngles.z);
		}
		if(animation3d.transform.eulerAngles.y > 270) {
			animation3d.transform.eulerAngles = new Vector3(animation3d.transform.eulerAngles.x, 270, animation3d.transform.eulerAngles.z);
		}
	}
}
