/*
 * Runs two slide-out button columns: a settings column (sound, music, vibration, info) opened by
 * the gear button and a social column opened by the arrow button. Update reads the static on/off
 * flags in ControlBasics to pick which texture of each pair is shown, turns taps into state
 * changes and saves settings to PlayerPrefs. FixedUpdate slides each column toward its shown or
 * hidden height, based on the two private visibility flags. Each handled tap clears
 * ControlBasics.touchingScreen, so one touch acts on at most one of the buttons that check that
 * flag.
 */
using UnityEngine;

public class SocialSettings : MonoBehaviour {
	public GUITexture soundOnImage;
	public GUITexture soundOffImage;
	public GUITexture musicOnImage;
	public GUITexture musicOffImage;
	public GUITexture vibOnImage;
	public GUITexture vibOffImage;
	public GUITexture infoImage;
	public GUITexture gearOnImage;
	public GUITexture gearOffImage;
	public GUITexture arrowOnImage;
	public GUITexture arrowOffImage;
	
	public GUITexture twitterImage;
	public GUITexture facebookImage;
	
	public AudioClip audioClick;
	
	/// <summary>
	/// Distance moved per physics step, in the GUI textures' screen-relative units, where y runs
	/// from 0 at the bottom to 1 at the top.
	/// </summary>
	public float moveSpeed = 0.007f;
	
	/// <summary>
	/// Update flips these on gear and arrow taps, and FixedUpdate slides each column toward the
	/// matching heights. Update only accepts taps on a column's buttons while its flag is true.
	/// </summary>
	private bool isSettingsVisible = false;
	private bool isSocialVisible = false;
	/// <summary>
	/// Looked up once in Start by the gameControl tag; it is used only to load the credits level
	/// from the info button.
	/// </summary>
	private ControlBasics gameControl;
	// Use this for initialization
	void Start () {
		GameObject GC = GameObject.FindWithTag("gameControl");
		gameControl = (ControlBasics)GC.GetComponent(typeof(ControlBasics));
	}
	
	/// <summary>
	/// Each button moves one moveSpeed step toward its target and is snapped exactly onto it once
	/// it reaches or passes it. Example: the sound button rising from 0.07 stays below 0.2158 for
	/// 21 moves, reaching 0.217. The next step snaps it to 0.2158569, so it overshoots by less than
	/// one step for a single frame.
	/// </summary>
	void FixedUpdate () {
		if (isSettingsVisible){
			// Shown heights stack the column in rows about 0.15 apart: info, vibration, music,
			// sound. Each on/off pair moves together, so whichever texture is enabled sits in the
			// same place.
			if (infoImage.transform.position.y < 0.661f){
				infoImage.transform.Translate(0, moveSpeed, 0);
			}else{
				infoImage.transform.position = new Vector3(infoImage.transform.position.x, 0.6617151f, vibOnImage.transform.position.z);
			}
			if (vibOnImage.transform.position.y < 0.5117f){
				vibOnImage.transform.Translate(0, moveSpeed, 0);
			}else{
				vibOnImage.transform.position = new Vector3(vibOnImage.transform.position.x, 0.5117151f, vibOnImage.transform.position.z);
			}
			if (vibOffImage.transform.position.y < 0.5117f){
				vibOffImage.transform.Translate(0, moveSpeed, 0);
			}else{
				vibOffImage.transform.position = new Vector3(vibOffImage.transform.position.x, 0.5117151f, vibOffImage.transform.position.z);
			}
			if (musicOnImage.transform.position.y < 0.3617f){
				musicOnImage.transform.Translate(0, moveSpeed, 0);
			}else{
				musicOnImage.transform.position = new Vector3(musicOnImage.transform.position.x, 0.3617151f, musicOnImage.transform.position.z);
			}
			if (musicOffImage.transform.position.y < 0.3617f){
				musicOffImage.transform.Translate(0, moveSpeed, 0);
			}else{
				musicOffImage.transform.position = new Vector3(musicOffImage.transform.position.x, 0.3617151f, musicOffImage.transform.position.z);
			}
			if (soundOnImage.transform.position.y < 0.2158f){
				soundOnImage.transform.Translate(0, moveSpeed, 0);
			}else{
				soundOnImage.transform.position = new Vector3(soundOnImage.transform.position.x, 0.2158569f, soundOnImage.transform.position.z);
			}
			if (soundOffImage.transform.position.y < 0.2158f){
				soundOffImage.transform.Translate(0, moveSpeed, 0);
			}else{
				soundOffImage.transform.position = new Vector3(soundOffImage.transform.position.x, 0.2158569f, soundOffImage.transform.position.z);
			}
		}else{
			// Hidden: every settings button sinks to the same 0.07 row. Update gates their taps on
			// isSettingsVisible, and the info button also on its height.
			if (infoImage.transform.position.y > 0.07f){
				infoImage.transform.Translate(0, -moveSpeed, 0);
			}else{
				infoImage.transform.position = new Vector3(infoImage.transform.position.x, 0.07f, vibOnImage.transform.position.z);
			}
			if (vibOnImage.transform.position.y > 0.07f){
				vibOnImage.transform.Translate(0, -moveSpeed, 0);
			}else{
				vibOnImage.transform.position = new Vector3(vibOnImage.transform.position.x, 0.07f, vibOnImage.transform.position.z);
			}
			if (vibOffImage.transform.position.y > 0.07f){
				vibOffImage.transform.Translate(0, -moveSpeed, 0);
			}else{
				vibOffImage.transform.position = new Vector3(vibOffImage.transform.position.x, 0.07f, vibOffImage.transform.position.z);
			}
			if (musicOnImage.transform.position.y > 0.07f){
				musicOnImage.transform.Translate(0, -moveSpeed, 0);
			}else{
				musicOnImage.transform.position = new Vector3(musicOnImage.transform.position.x, 0.07f, musicOnImage.transform.position.z);
			}
			if (musicOffImage.transform.position.y > 0.07f){
				musicOffImage.transform.Translate(0, -moveSpeed, 0);
			}else{
				musicOffImage.transform.position = new Vector3(musicOffImage.transform.position.x, 0.07f, musicOffImage.transform.position.z);
			}
			if (soundOnImage.transform.position.y > 0.07f){
				soundOnImage.transform.Translate(0, -moveSpeed, 0);
			}else{
				soundOnImage.transform.position = new Vector3(soundOnImage.transform.position.x, 0.07f, soundOnImage.transform.position.z);
			}
			if (soundOffImage.transform.position.y > 0.07f){
				soundOffImage.transform.Translate(0, -moveSpeed, 0);
			}else{
				soundOffImage.transform.position = new Vector3(soundOffImage.transform.position.x, 0.07f, soundOffImage.transform.position.z);
			}
		}
		// The social column reuses the music and sound rows but follows its own flag.
		if (isSocialVisible){
			if (facebookImage.transform.position.y < 0.3617151f){
				facebookImage.transform.Translate(0, moveSpeed, 0);
			}else{
				facebookImage.transform.position = new Vector3(facebookImage.transform.position.x, 0.3617151f, facebookImage.transform.position.z);
			}
			if (twitterImage.transform.position.y < 0.2158569f){
				twitterImage.transform.Translate(0, moveSpeed, 0);
			}else{
				twitterImage.transform.position = new Vector3(twitterImage.transform.position.x, 0.2158569f, twitterImage.transform.position.z);
			}
		}else{
			if (facebookImage.transform.position.y > 0.07f){
				facebookImage.transform.Translate(0, -moveSpeed, 0);
			}else{
				facebookImage.transform.position = new Vector3(facebookImage.transform.position.x, 0.07f, facebookImage.transform.position.z);
			}
			if (twitterImage.transform.position.y > 0.07f){
				twitterImage.transform.Translate(0, -moveSpeed, 0);
			}else{
				twitterImage.transform.position = new Vector3(twitterImage.transform.position.x, 0.07f, twitterImage.transform.position.z);
			}
		}
	}
		
	// Update is called once per frame
	void Update () {
		//show the right buttons
		if (ControlBasics.soundOnOff == 1){
			// A flag of 1 means on; any other value, such as the 2 written when a setting is
			// switched off, shows the off texture.
			soundOnImage.enabled = true;
			soundOffImage.enabled = false;
		}else{
			soundOnImage.enabled = false;
			soundOffImage.enabled = true;
		}
		if (ControlBasics.musicOnOff == 1){
			musicOnImage.enabled = true;
			musicOffImage.enabled = false;
		}else{
			musicOnImage.enabled = false;
			musicOffImage.enabled = true;
		}
		if (ControlBasics.vibrateOnOff == 1){
			vibOnImage.enabled = true;
			vibOffImage.enabled = false;
		}else{
			vibOnImage.enabled = false;
			vibOffImage.enabled = true;
		}
		
		// The gear and arrow textures mirror the visibility flags. The tap checks below rely on
		// exactly one texture of each pair being enabled to decide which way to toggle.
		if (isSettingsVisible){
			gearOnImage.enabled = true;
			gearOffImage.enabled = false;
		}else{
			gearOnImage.enabled = false;
			gearOffImage.enabled = true;
		}
		
		if (isSocialVisible){
			arrowOnImage.enabled = true;
			arrowOffImage.enabled = false;
		}else{
			arrowOnImage.enabled = false;
			arrowOffImage.enabled = true;
		}
		
		
		// Arrow taps act on release, and only while touchingScreen is still set. Clearing it
		// consumes the touch, so the gear and column checks later in this same frame skip it.
		if (ControlBasics.touchingScreen && arrowOnImage.enabled && Input.GetMouseButtonUp(0)){
				if (arrowOnImage.HitTest(Input.mousePosition)){
					ControlBasics.touchingScreen = false;
					isSocialVisible = false;
					ControlBasics.PlaySound(audioClick);
				}
		}else if (ControlBasics.touchingScreen && arrowOffImage.enabled && Input.GetMouseButtonUp(0)){
				if (arrowOffImage.HitTest(Input.mousePosition)){
					ControlBasics.touchingScreen = false;
					isSocialVisible = true;
					ControlBasics.PlaySound(audioClick);
				}
		}
		
		
		// Opening settings here also runs the settings block below in this frame. The cleared
		// touch flag keeps the newly shown buttons from taking this same release.
		if (ControlBasics.touchingScreen && gearOnImage.enabled && Input.GetMouseButtonUp(0)){
				if (gearOnImage.HitTest(Input.mousePosition)){
					ControlBasics.touchingScreen = false;
					isSettingsVisible = false;
					ControlBasics.PlaySound(audioClick);
				}
		}else if (ControlBasics.touchingScreen && gearOffImage.enabled && Input.GetMouseButtonUp(0)){
				if (gearOffImage.HitTest(Input.mousePosition)){
					ControlBasics.touchingScreen = false;
					isSettingsVisible = true;
					ControlBasics.PlaySound(audioClick);
				}
		}
		
		
		if (isSettingsVisible){
			//music
			if (ControlBasics.touchingScreen && musicOnImage.enabled && Input.GetMouseButtonUp(0)){
				if (musicOnImage.HitTest(Input.mousePosition)){
					ControlBasics.touchingScreen = false;
					// Settings are saved as 2 for off and 1 for on, and copied into the static
					// fields read at the top of Update, so the textures swap on the next frame.
					PlayerPrefs.SetInt("Music_on_off", 2);
					ControlBasics.musicOnOff = 2;
					ControlBasics.PlaySound(audioClick);
				}
			}else if (ControlBasics.touchingScreen && musicOffImage.enabled && Input.GetMouseButtonUp(0)){
				if (musicOffImage.HitTest(Input.mousePosition)){
					ControlBasics.touchingScreen = false;
					PlayerPrefs.SetInt("Music_on_off", 1);
					ControlBasics.musicOnOff = 1;
					ControlBasics.PlaySound(audioClick);
				}
			}
			
			//sound
			if (ControlBasics.touchingScreen && soundOnImage.enabled && Input.GetMouseButtonUp(0)){
				if (soundOnImage.HitTest(Input.mousePosition)){
					ControlBasics.touchingScreen = false;
					PlayerPrefs.SetInt("Sound_on_off", 2);
					ControlBasics.soundOnOff = 2;
				}
			}else if (ControlBasics.touchingScreen && soundOffImage.enabled && Input.GetMouseButtonUp(0)){
				if (soundOffImage.HitTest(Input.mousePosition)){
					ControlBasics.touchingScreen = false;
					PlayerPrefs.SetInt("Sound_on_off", 1);
					ControlBasics.soundOnOff = 1;
					ControlBasics.PlaySound(audioClick);
				}
			}
			
			//vibrate
			if (ControlBasics.touchingScreen && vibOnImage.enabled && Input.GetMouseButtonUp(0)){
				if (vibOnImage.HitTest(Input.mousePosition)){
					ControlBasics.touchingScreen = false;
					PlayerPrefs.SetInt("Vibrate_on_off", 2);
					ControlBasics.vibrateOnOff = 2;
					ControlBasics.PlaySound(audioClick);
				}
			}else if (ControlBasics.touchingScreen && vibOffImage.enabled && Input.GetMouseButtonUp(0)){
				if (vibOffImage.HitTest(Input.mousePosition)){
					ControlBasics.touchingScreen = false;
					PlayerPrefs.SetInt("Vibrate_on_off", 1);
					ControlBasics.vibrateOnOff = 1;
					ControlBasics.PlaySound(audioClick);
					ControlBasics.VibrateDevice();
				}
			}
			
			//info
			if (infoImage.transform.position.y > 0.20f){
				if (infoImage.enabled && Input.GetMouseButtonDown(0)){
					if (infoImage.HitTest(Input.mousePosition)){
						ControlBasics.PlaySound(audioClick);
						ControlBasics.touchingScreen = false;
						gameControl.LoadCreditsLevel();
					}
				}
			}
		}
		
		
		if (isSocialVisible){
			//Twitter
			if (ControlBasics.touchingScreen){
				if (twitterImage.transform.position.y > 0.2f){
					if (twitterImage.enabled && Input.GetMouseButtonDown(0)){
						if (twitterImage.HitTest(Input.mousePosition)){
							ControlBasics.PlaySound(audioClick);
							ControlBasics.touchingScreen = false;
							//Open the twitter link
							Application.OpenURL("https://twitter.com/examplestudio");
						}
					}
				}
			}
			
			//Facebook
			if (ControlBasics.touchingScreen){
				if (facebookImage.transform.position.y > 0.2f){
					if (facebookImage.enabled && Input.GetMouseButtonDown(0)){
						if (facebookImage.HitTest(Input.mousePosition)){
							ControlBasics.PlaySound(audioClick);
							ControlBasics.touchingScreen = false;
							//Open the facebook link
							Application.OpenURL("http://www.facebook.com/examplestudio/");
						}
					}
				}
			}
			
		}
	}
}
