using UnityEngine;

/// <summary>
/// Keeps a sprite pinned near the left edge of an orthographic camera view and steps its animation
/// each frame.
/// </summary>
public class LevelSelectionGirl : MonoBehaviour {

	public AnimatedTextureExtendedUV animation2d;
	public Camera orthoCamera;

	public float offsetX = 0.5f;

	void Start () {
	
	}

	void Update () {
		//keep the sprite pinned to the left side of the camera view
		float limit = (orthoCamera.aspect * orthoCamera.orthographicSize / 2.4f) * -1;

		transform.position = new Vector3(limit + orthoCamera.transform.position.x,transform.position.y,transform.position.z);

		animation2d.SetSpriteAnimation(animation2d.colCount, animation2d.rowCount, animation2d.rowNumber, animation2d.colNumber, animation2d.totalCells,animation2d.fps);
	}
}
