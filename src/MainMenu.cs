/*
 * Runs the main menu: a play button, a settings panel with music and sound toggles, and a social
 * panel with two link buttons. Update shows the on or off image for each toggle from ControlBasics
 * and the two panel flags, then handles taps; each tap clears ControlBasics.touchingScreen so one
 * press acts once. FixedUpdate slides the panel buttons up to their slots while a panel is open
 * and back down to 0.07 when it is closed. The music and sound choices are kept both in
 * ControlBasics and in PlayerPrefs.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GUITexture soundOnImage,soundOffImage,musicOnImage,musicOffImage,gearOnImage,gearOffImage,arrowOnImage,arrowOffImage, twitterImage, facebookImage, playText;
	public GUIText liteText;
	public AudioClip audioClick;
	/// <summary>
	/// Open-panel states read by FixedUpdate for movement and by Update for the gear and arrow
	/// images and the social taps.
	/// </summary>
	private bool isSettingsVisible=false;
	private bool isSocialVisible=false;
	private ControlBasics gameControl;
	/// <summary>
	/// Distance in viewport units added or removed per fixed step by FixedUpdate.
	/// </summary>
	public float moveSpeed=0.007f;
	
	// Use this for initialization
	void Start () {
		
		GameObject gameControlObject = GameObject.FindWithTag ("gameControl");
		gameControl = (ControlBasics)gameControlObject.GetComponent (typeof (ControlBasics));
		// liteText is switched on for the demo build only; nothing here turns it off.
		if(ControlBasics.isDemoVersion==true){
			liteText.enabled=true;
		}
	}
	/// <summary>
	/// Each button moves moveSpeed per fixed step: with 0.007 a button needs about 42 steps to
	/// travel from 0.07 to 0.3617151, and a button that reaches or passes its target is snapped
	/// onto it.
	/// </summary>
	void FixedUpdate(){
		if(isSettingsVisible==true){
			// Both images of a toggle move together, since Update decides which of them is drawn.
			if(musicOnImage.transform.position.y<0.3617151f){
				musicOnImage.transform.Translate( 0,moveSpeed , 0);
				
			}else{
				musicOnImage.transform.position=new Vector3(musicOnImage.transform.position.x, 0.3617151f, musicOnImage.transform.position.z);
			}
			if(musicOffImage.transform.position.y<0.3617151f){
				musicOffImage.transform.Translate( 0,moveSpeed , 0);
				
			}else{
				musicOffImage.transform.position=new Vector3(musicOffImage.transform.position.x, 0.3617151f, musicOffImage.transform.position.z);
			}
			if(soundOnImage.transform.position.y<0.2158569f){
				soundOnImage.transform.Translate( 0,moveSpeed , 0);
				
			}else{
				soundOnImage.transform.position=new Vector3(soundOnImage.transform.position.x, 0.2158569f, soundOnImage.transform.position.z);
			}
			if(soundOffImage.transform.position.y<0.2158569f){
				soundOffImage.transform.Translate( 0,moveSpeed , 0);
				
			}else{
				soundOffImage.transform.position=new Vector3(soundOffImage.transform.position.x, 0.2158569f, soundOffImage.transform.position.z);
			}
		}else{
			if(musicOnImage.transform.position.y>0.07f){
				musicOnImage.transform.Translate( 0,-moveSpeed , 0);
				
			}else{
				musicOnImage.transform.position=new Vector3(musicOnImage.transform.position.x, 0.07f, musicOnImage.transform.position.z);
			}
			if(musicOffImage.transform.position.y>0.07f){
				musicOffImage.transform.Translate( 0,-moveSpeed , 0);
				
			}else{
				musicOffImage.transform.position=new Vector3(musicOffImage.transform.position.x, 0.07f, musicOffImage.transform.position.z);
			}
			if(soundOnImage.transform.position.y>0.07f){
				soundOnImage.transform.Translate( 0,-moveSpeed , 0);
				
			}else{
				soundOnImage.transform.position=new Vector3(soundOnImage.transform.position.x, 0.07f, soundOnImage.transform.position.z);
			}
			if(soundOffImage.transform.position.y>0.07f){
				soundOffImage.transform.Translate( 0,-moveSpeed , 0);
				
			}else{
				soundOffImage.transform.position=new Vector3(soundOffImage.transform.position.x, 0.07f, soundOffImage.transform.position.z);
			}
		}
		// The social panel puts its two icons in the same slots as the music and sound buttons.
		if(isSocialVisible==true){
			if(facebookImage.transform.position.y<0.3617151f){
				facebookImage.transform.Translate( 0,moveSpeed , 0);
				
			}else{
				facebookImage.transform.position=new Vector3(facebookImage.transform.position.x, 0.3617151f, facebookImage.transform.position.z);
			}
			if(twitterImage.transform.position.y<0.2158569f){
				twitterImage.transform.Translate( 0,moveSpeed , 0);
				
			}else{
				twitterImage.transform.position=new Vector3(twitterImage.transform.position.x, 0.2158569f, twitterImage.transform.position.z);
			}
		}else{
			if(facebookImage.transform.position.y>0.07f){
				facebookImage.transform.Translate( 0,-moveSpeed , 0);
				
			}else{
				facebookImage.transform.position=new Vector3(facebookImage.transform.position.x, 0.07f, facebookImage.transform.position.z);
			}
			if(twitterImage.transform.position.y>0.07f){
				twitterImage.transform.Translate( 0,-moveSpeed , 0);
				
			}else{
				twitterImage.transform.position=new Vector3(twitterImage.transform.position.x, 0.07f, twitterImage.transform.position.z);
			}
		}

	}
	// Update is called once per frame
	void Update () {
		// A stored value of 1 means on; any other value, such as the 2 written when switching off,
		// shows the off image.
		if(ControlBasics.soundOnOff==1){
			soundOnImage.enabled=true;
			soundOffImage.enabled=false;
		}else{
			soundOnImage.enabled=false;
			soundOffImage.enabled=true;
		}
		if(ControlBasics.musicOnOff==1){
			musicOnImage.enabled=true;
			musicOffImage.enabled=false;
		}else{
			musicOnImage.enabled=false;
			musicOffImage.enabled=true;
		}
		if(isSettingsVisible==true){
			gearOnImage.enabled=true;
			gearOffImage.enabled=false;
		}else{
			gearOnImage.enabled=false;
			gearOffImage.enabled=true;
		}
		if(isSocialVisible==true){
			arrowOnImage.enabled=true;
			arrowOffImage.enabled=false;
		}else{
			arrowOnImage.enabled=false;
			arrowOffImage.enabled=true;
		}
		
		// Each pair uses else-if and clears the flag so a single release toggles the state once
		// instead of flipping it back in the same frame.
		if(ControlBasics.touchingScreen && arrowOnImage.enabled &&  Input.GetMouseButtonUp(0) && arrowOnImage.HitTest(Input.mousePosition)){
		ControlBasics.touchingScreen=false;
			isSocialVisible=false;
			ControlBasics.PlaySound(audioClick);
		}else if(ControlBasics.touchingScreen && arrowOffImage.enabled &&  Input.GetMouseButtonUp(0) && arrowOffImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen=false;
			isSocialVisible=true;
			ControlBasics.PlaySound(audioClick);
		}
		if(ControlBasics.touchingScreen && gearOnImage.enabled &&  Input.GetMouseButtonUp(0) && gearOnImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen=false;
			isSettingsVisible=false;
			ControlBasics.PlaySound(audioClick);
		}else if(ControlBasics.touchingScreen && gearOffImage.enabled &&  Input.GetMouseButtonUp(0) && gearOffImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen=false;
			isSettingsVisible=true;
			ControlBasics.PlaySound(audioClick);
		}
		if(ControlBasics.touchingScreen && musicOnImage.enabled &&  Input.GetMouseButtonUp(0) && musicOnImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen=false;
			// Music uses 2 for off and 1 for on, both in PlayerPrefs under Music_on_off and in
			// ControlBasics.musicOnOff.
			PlayerPrefs.SetInt("Music_on_off",2);
			ControlBasics.musicOnOff=2;
			ControlBasics.PlaySound(audioClick);
		}else if(ControlBasics.touchingScreen && musicOffImage.enabled &&  Input.GetMouseButtonUp(0) && musicOffImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen=false;
			PlayerPrefs.SetInt("Music_on_off",1);
			ControlBasics.musicOnOff=1;
			ControlBasics.PlaySound(audioClick);
		}
		
		
		// Turning sound off plays no click, while turning it back on does.
		if(ControlBasics.touchingScreen && soundOnImage.enabled &&  Input.GetMouseButtonUp(0) && soundOnImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen=false;
			PlayerPrefs.SetInt("Sound_on_off",2);
			ControlBasics.soundOnOff=2;
		}else if(ControlBasics.touchingScreen && soundOffImage.enabled &&  Input.GetMouseButtonUp(0) && soundOffImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen=false;
			PlayerPrefs.SetInt("Sound_on_off",1);
			ControlBasics.soundOnOff=1;
			ControlBasics.PlaySound(audioClick);
		}
		
		// Play reacts on press rather than release, and shrinks its image before asking
		// ControlBasics to open level select.
		if(ControlBasics.touchingScreen && Input.GetMouseButtonDown(0) && playText.HitTest(Input.mousePosition)){
			playText.transform.localScale=new Vector3(0.3f,0.18f,1);
			ControlBasics.PlaySound(audioClick);
			ControlBasics.touchingScreen=false;
			gameControl.LoadLevelSelect();	
		}
		
		if(isSocialVisible){
			if(ControlBasics.touchingScreen){
				// The 0.2 threshold means an icon only responds once it has slid most of the way
				// to its open slot, not while it rests at 0.07.
				if(twitterImage.transform.position.y>0.2f && twitterImage.enabled && Input.GetMouseButtonDown(0) && twitterImage.HitTest(Input.mousePosition)){
					ControlBasics.PlaySound(audioClick);
					ControlBasics.touchingScreen=false;
					Application.OpenURL ("http://twitter.com/");
				}
			}
			if(ControlBasics.touchingScreen){
				if(facebookImage.transform.position.y>0.2f && facebookImage.enabled && Input.GetMouseButtonDown(0) && facebookImage.HitTest(Input.mousePosition)){
					ControlBasics.PlaySound(audioClick);
					ControlBasics.touchingScreen=false;
					Application.OpenURL ("http://facebook.com/");
				}
			}
		}
	}
}
