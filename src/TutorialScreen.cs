using UnityEngine;

/// <summary>
/// Shows a tutorial picture once per tutorialName, and removes it on a touch after about one
/// second.
/// </summary>
public class TutorialScreen : MonoBehaviour {
	
	public string tutorialName = "tutorial";

	public Texture loadedTexture;
	public GUITexture loadedGuiTexture;
	public GUIText loadedGuiText;
	public GUITexture guiTextBg;
	
	private ControlBasics gameControl;
	private float counterTime;
	private float lastRealtime;
	// Use this for initialization
	void Start () {
		GameObject GC = GameObject.FindWithTag("gameControl");
		gameControl = (ControlBasics)GC.GetComponent(typeof(ControlBasics));
		lastRealtime = Time.realtimeSinceStartup;
		
		
		// An unset key reads as 0, so the tutorial shows until it has been dismissed once.
		if (PlayerPrefs.GetInt("tutorial " + tutorialName) == 0){
						loadedGuiTexture.texture = loadedTexture;
						loadedGuiTexture.enabled = true;
						
						gameControl.isTutorialShown = true;
						//Add the texts
						loadedGuiText.text = tutorialName + "\nTouch the screen to continue";
						guiTextBg.enabled = true;
				}else{
						//the tutorial was shown already
						loadedGuiTexture.enabled = false;
						loadedGuiText.enabled = false;
						guiTextBg.enabled = false;
				}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// Real time, since time stands still while the tutorial shows, so the one-second delay
		// is the same at any frame rate.
		counterTime += Time.realtimeSinceStartup - lastRealtime;
		lastRealtime = Time.realtimeSinceStartup;
		if (gameControl.isTutorialShown){
			if (Input.GetMouseButton(0)){
				if (counterTime > 1){
					loadedGuiTexture.enabled = false;
					loadedGuiText.enabled = false;
					gameControl.isTutorialShown = false;
					
					guiTextBg.enabled = false;
					PlayerPrefs.SetInt("tutorial " + tutorialName, 1);
					Destroy(loadedGuiTexture);
					Destroy(loadedGuiText);
					Destroy(gameObject);
				}
			}
		}
		
	}
}
