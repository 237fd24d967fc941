/*
 * A collectible that spins its MeshAnimation child every physics step. When an object tagged
 * "Player" enters it, it removes itself and applies the effect for its pickupType: a jump
 * power-up, a rocket, a hammer, a life, or points with a floating "+N" popup. Every type also
 * plays a sound and spawns the particle object at its position. The entering object must carry
 * ControlScript or PlayerStats, depending on the type, or the lookup below fails.
 */
using System;
using UnityEngine;

public class Pickup : MonoBehaviour
{
	public enum pickupTypeEnum
	{
		POWER_JUMP,
		HEALTH,
		POINTS,
		ROCKET,
		MEGA_HAMMER
	}
	public pickupTypeEnum pickupType;
	public int numberOfPoints = 300;
	public TextMesh pointsPopup;
	public GameObject particle;
	public AudioClip pickupSound;
	public AudioClip rocketSound;

	private MeshAnimation animation3d;
	void Start()
	{
		// FixedUpdate needs this child to exist.
		animation3d = GetComponentInChildren(typeof(MeshAnimation)) as MeshAnimation;
	}

	void FixedUpdate()
	{
		animation3d.transform.Rotate(new Vector3(0f, 1f, 0f));
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{

			// Unity defers Destroy to the end of the frame, so the effect code below still runs
			// with this transform.
			Die();
			
			if (pickupType == pickupTypeEnum.POWER_JUMP)
			{
				ControlScript player =other.GetComponent(typeof(ControlScript)) as ControlScript;
				player.powerupJumpTimer = 0;
				ControlBasics.PlaySound(pickupSound);
			}

			if (pickupType == pickupTypeEnum.ROCKET)
			{
				ControlScript player = other.GetComponent(typeof(ControlScript)) as ControlScript;
				player.SpawnRocket();
				ControlBasics.PlaySound(rocketSound);
			}

            if (pickupType == pickupTypeEnum.MEGA_HAMMER)
			{
				ControlScript player = other.GetComponent(typeof(ControlScript)) as ControlScript;
				player.SpawnHammer();
				ControlBasics.PlaySound(pickupSound);
			}

			if (pickupType == pickupTypeEnum.HEALTH)
			{
				PlayerStats playerStats = other.GetComponent(typeof (PlayerStats)) as PlayerStats;
				playerStats.AddLife();
				ControlBasics.PlaySound(pickupSound);
			}

			if (pickupType == pickupTypeEnum.POINTS)
			{
				PlayerStats playerStats = other.GetComponent(typeof(PlayerStats)) as PlayerStats;
				playerStats.AddPoints(numberOfPoints);
				playerStats.AddPointsPickups(numberOfPoints);

				TextMesh newPop = Instantiate(pointsPopup,
					new Vector3(transform.position.x,
						transform.position.y,
						transform.position.z - 2), transform.rotation) as TextMesh;

				newPop.text = "+" + numberOfPoints;
				// With integer arguments, Random.Range excludes the maximum. The backward impulse
				// is therefore 1, applied 2 to 5 units above the pickup.
				newPop.rigidbody.AddForceAtPosition(
					-transform.forward * UnityEngine.Random.Range(1, 2),
					transform.position + transform.up * UnityEngine.Random.Range(2, 6),
					ForceMode.Impulse);

				// Adds a sideways push from -40 to 101 and a fixed upward push of 150.
				newPop.rigidbody.AddRelativeForce(new Vector3(UnityEngine.Random.Range(-40, 102), 150, 0));
                

				AchievementsController.Earn("Materialist", 50);
				ControlBasics.PlaySound(pickupSound);
			}

            // Spawned for every pickup type.
            Instantiate(particle, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);
		}
	}

	private void Die()
	{
		Destroy(this.gameObject);
	}
}
