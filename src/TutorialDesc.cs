using UnityEngine;

/// <summary>
/// Holds a title and description string for a tutorial.
/// </summary>
public class TutorialDesc : MonoBehaviour {
	
	public string title;
	public string desc;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
