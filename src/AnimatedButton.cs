/*
 * Briefly shows a pressed-state image over a GUI texture button. In IMAGE_TYPE mode, a click on
 * the enabled texture shows animImage and sets pressedCounter to 10. The counter drops by one each
 * fixed step, and the image is hidden once it reaches zero. ZOOM_TYPE has no effect in this code.
 */
using UnityEngine;

public class AnimatedButton : MonoBehaviour
{

	public enum animationTypes
	{
		ZOOM_TYPE,
		IMAGE_TYPE
	}

	public animationTypes animType = animationTypes.ZOOM_TYPE;
	public GUITexture animImage;
	public int pressedCounter = 0;

	void Start ()
	{
		if (animImage != null)
			animImage.enabled = false;
	}

	void FixedUpdate ()
	{

		if (pressedCounter > 0)
			pressedCounter--;

		if (guiTexture.enabled && guiTexture.HitTest (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			if (animType == animationTypes.IMAGE_TYPE) {
				if (animImage != null) {
					animImage.enabled = true;
					pressedCounter = 10;
				}
			}
		} else {
			if (animType == animationTypes.IMAGE_TYPE) {
				if (animImage != null && pressedCounter == 0) {
					animImage.enabled = false;
				}
			}
		}
	}
}
