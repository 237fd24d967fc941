/*
 * Die switches the chest into a timed opening run that FixedUpdate drives by counting
 * dieingCounter down once per physics step: the lid rotates while the count is above 20, the item
 * and a particle spawn at 50, the item then sways along a sine path, the chest shrinks below 20,
 * and it destroys itself at 2.
 */
using UnityEngine;

public class ChestObject : MonoBehaviour {

	public AudioClip pickupSound;

	public Transform chestTop;
	public Transform chestBottom;

	public GameObject spawnedItemPrefab;

	public GameObject particle;
	public GameObject particle2;

	private bool isDieing;
	private GameObject spawnedItem;

	private bool wasAudioPlayed;

	/// <summary>
	/// From 60, the decrements to 59 through 21 turn the lid 39 times, 2 degrees each.
	/// </summary>
	public int dieingCounter = 60;

	void Start () {
		transform.position = new Vector3(transform.position.x,transform.position.y,0.25f);

	}

	void FixedUpdate () {

		if(isDieing)
		{

			if(!wasAudioPlayed)
			{
				ControlBasics.PlaySound(pickupSound);
				wasAudioPlayed = true;
			}

			dieingCounter--;

			if(dieingCounter > 20)
			{
				chestTop.Rotate(new Vector3(-2,0,0));
			}
			
			if(dieingCounter < 20)
			{
				transform.localScale = new Vector3(transform.localScale.x - 0.05f,transform.localScale.y - 0.05f,transform.localScale.z - 0.05f);
			}

			if(dieingCounter == 50 && spawnedItem == null)
			{
				spawnedItem = (GameObject)Instantiate(spawnedItemPrefab,transform.position,transform.rotation);
				Instantiate(particle,transform.position,transform.rotation);
			}

			if(spawnedItem !=null && dieingCounter < 50)
			{
				spawnedItem.transform.Translate(new Vector3(0,-Mathf.Sin(dieingCounter/8f)/14f,-0.01f));
			}

			if(dieingCounter == 2)
			{
				Destroy(gameObject);

			}


		}

	}

	public void Die()
	{
		rigidbody.useGravity = false;

		if(!isDieing)
		{
			Instantiate(particle2,transform.position,transform.rotation);
		}

		isDieing = true;

	}
}
