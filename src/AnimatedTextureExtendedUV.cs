using UnityEngine;

/// <summary>
/// Steps through sprite-sheet cells by moving the texture offset and scale.
/// </summary>
public class AnimatedTextureExtendedUV : MonoBehaviour
{
	public int colCount = 4;
	public int rowCount = 4;

	public int rowNumber = 0; //Zero Indexed
	public int colNumber = 0; //Zero Indexed

	public int totalCells = 4;
	public int lastIndex = 0;
	public Vector2 offset;
	public float fps = 10f;
	private float timePassed = 0f;

	void Start ()
	{
		SetSpriteAnimation (colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}

	/// <summary>
	/// Meant to be called once per frame; one frame advances when the accumulated fps times time
	/// reaches 1, so it is not called again after Start here.
	/// </summary>
	public void SetSpriteAnimation (int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, float fps)
	{
		int index = lastIndex;
		// totalCells must not be zero.
		index = index % totalCells;

		Vector2 size = new Vector2 (1.0f / colCount, 1.0f / rowCount);
		float u = (index % colCount);
		float v = (index / colCount);

		// Rows count down from the top of the texture, e.g. 4 by 4 with index 5 gives u 1, v 1 and
		// an offset of 0.25, 0.5.
		offset = new Vector2 ((u + colNumber) * size.x, (1.0f - size.y) - (v + rowNumber) * size.y);

		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);

		timePassed += Time.deltaTime * fps;

		if (timePassed >= 1.0f) {
			timePassed = 0f;
			lastIndex++;
		}
		if (lastIndex >= totalCells) {
			lastIndex = 0;
		}
	}

	public void ResetAnimation ()
	{
		lastIndex = 0;
		timePassed = 0;
	}
}
