/*
 * Carries a LevelClass and a lock GUITexture; its Start and Update do nothing.
 */
using UnityEngine;

public class LevelSelectionHolder : MonoBehaviour {

	public LevelClass level;

	public GUITexture lockTexture;

	void Start () {
	
	}

	void Update () {
	}
}
