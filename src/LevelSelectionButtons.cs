/*
 * Runs the level-selection screen's corner menus: three pop-up stacks (settings, scores, social)
 * that slide up from one shared resting line, plus back and help buttons. Update reads taps and
 * flips the three visibility flags. FixedUpdate then moves each stack's images one step toward
 * their slots or back down. Update also hides any image sitting at or below the resting line.
 * Settings taps write 1 or 2 into both PlayerPrefs and the static fields on ControlBasics, and the
 * next Update shows the matching On or Off image. Each tap handler clears the shared
 * ControlBasics.touchingScreen flag, so one release fires at most one of the handlers that check
 * it.
 */
using UnityEngine;

public class LevelSelectionButtons : MonoBehaviour {

	//load an image with a sound setting
	public GUITexture soundOnImage;
	public GUITexture soundOffImage;

	//load an image with a music setting
	public GUITexture musicOnImage;
	public GUITexture musicOffImage;

	//load an image with a vibrate setting
	public GUITexture vibOnImage;
	public GUITexture vibOffImage;

	//load an image with a info credits
	public GUITexture infoImage;

	//load an image to toggle the settings
	public GUITexture gearOnImage;
	public GUITexture gearOffImage;

	//load an image to the menu right arrow
	public GUITexture arrowOnImage;
	public GUITexture arrowOffImage;
	/// <summary>
	/// True while the settings stack should be raised; the gear buttons flip it, and both
	/// FixedUpdate and Update read it.
	/// </summary>
	private bool isSettingsVisible = false;
	/// <summary>
	/// True while the social stack (twitterImage, facebookImage, ofImage) should be raised; the
	/// arrow buttons flip it.
	/// </summary>
	private bool isSocialVisible = false;

	/// <summary>
	/// Social items: twitter rides to slot 1 and facebook to slot 2 above the resting line.
	/// </summary>
	public GUITexture twitterImage;
	public GUITexture facebookImage;

	/// <summary>
	/// True while the trophy and scores buttons should be raised; the achievements buttons flip it.
	/// </summary>
	private bool isScoresVisible = false;
	/// <summary>
	/// Top of the social stack at slot 3; tapping it loads the "scoreloop" level.
	/// </summary>
	public GUITexture ofImage;

	/// <summary>
	/// Tapping it loads the menu level through gameControl.
	/// </summary>
	public GUITexture backButtonImage;

	//achievements
	public GUITexture achievementsButtonImageOn;
	public GUITexture achievementsButtonImageOff;

	/// <summary>
	/// Top of the scores stack at slot 2; tapping it loads the "achievements" level.
	/// </summary>
	public GUITexture trophyButtonImage;

	//scores
	public GUITexture scoresButtonImage;

	//help button
	public GUITexture helpButtonImage;

	//arrows buttons
	public GameObject prevButtonImage;
	/// <summary>
	/// These arrow objects and their Off variants are only read: Update checks whether their
	/// GUITexture components are enabled to decide how far to shift the corner buttons sideways.
	/// </summary>
	public GameObject nextButtonImage;

	public GameObject prevOffButtonImage;
	public GameObject nextOffButtonImage;


	//sound
	public AudioClip audioClick;

	/// <summary>
	/// Distance moved per FixedUpdate step. Starting from the resting line with offsetY 0.12, the
	/// info image makes 68 moves toward slot 4 (0.48 up) before it snaps into place.
	/// </summary>
	public float moveSpeed = 0.007f;
	/// <summary>
	/// Vertical gap between slots; slot k sits at startY + offsetY * k.
	/// </summary>
	private float offsetY = 0.12f;

	/// <summary>
	/// The ControlBasics component on the object tagged "gameControl", used only for level loads;
	/// sound, vibration and setting values go through ControlBasics' statics.
	/// </summary>
	private ControlBasics gameControl;

	/// <summary>
	/// Horizontal step for shifting the corner buttons; Update multiplies it by 1 to 4 depending on
	/// the button.
	/// </summary>
	public Vector3 positioningOffset = new Vector3(0.1f,0,0);

	/// <summary>
	/// Resting line for every sliding image, read from gearOffImage's y in Start.
	/// </summary>
	private float startY;


	/// <summary>
	/// Start positions of the gear, achievements, arrow and help buttons. They are captured once,
	/// so Update can rebuild each shifted position from them every frame without drift.
	/// </summary>
	private Vector3 gearStartLoc;
	private Vector3 achievementsStartLoc;
	private Vector3 arrowStartLoc;
	private Vector3 helpStartLoc;

	/// <summary>
	/// Must run before any Update uses gameControl or startY. If no object has the "gameControl"
	/// tag, FindWithTag returns null and the GetComponent call throws.
	/// </summary>
	void Start () {
		//find the controller object to get its script
		GameObject control = GameObject.FindWithTag("gameControl");
		gameControl = control.GetComponent(typeof(ControlBasics)) as ControlBasics;

		startY = gearOffImage.transform.position.y;

		gearStartLoc = gearOnImage.transform.position;
		achievementsStartLoc = achievementsButtonImageOn.transform.position;
		arrowStartLoc = arrowOnImage.transform.position;
		helpStartLoc = helpButtonImage.transform.position;
	}
	
	/// <summary>
	/// Raising moves an image up by moveSpeed while it is more than 0.01 below its slot, then snaps
	/// it exactly. Example with startY 0.1: the sound slot is 0.22, so the image climbs while below
	/// 0.21 and is then set to 0.22. Because one 0.007 step is smaller than the 0.01 margin, no
	/// image moves past its slot.
	/// </summary>
	void FixedUpdate () {
		//settings images move
		if(isSettingsVisible){
			// Info is highest at slot 4, vibrate at 3, music at 2 and sound at 1. The On and Off
			// image of each setting move together, so whichever one is enabled is already in
			// place.
			if(infoImage.transform.position.y <  startY + (offsetY * 4) - 0.01f)
				infoImage.transform.Translate(0,moveSpeed,0);
			else
				infoImage.transform.position = new Vector3(infoImage.transform.position.x,startY + (offsetY * 4), vibOnImage.transform.position.z);

			if(vibOnImage.transform.position.y <  startY + (offsetY * 3) - 0.01f)
				vibOnImage.transform.Translate(0,moveSpeed,0);
			else
				vibOnImage.transform.position = new Vector3(vibOnImage.transform.position.x, startY + (offsetY * 3),vibOnImage.transform.position.z);

			if(vibOffImage.transform.position.y <  startY + (offsetY * 3) - 0.01f)
				vibOffImage.transform.Translate(0,moveSpeed,0);
			else
				vibOffImage.transform.position = new Vector3(vibOffImage.transform.position.x,startY + (offsetY * 3), vibOffImage.transform.position.z);

			if(musicOnImage.transform.position.y <  startY + (offsetY * 2) - 0.01f)
				musicOnImage.transform.Translate(0,moveSpeed,0);
			else
				musicOnImage.transform.position = new Vector3(musicOnImage.transform.position.x, startY + (offsetY * 2),musicOnImage.transform.position.z);

			if(musicOffImage.transform.position.y <  startY + (offsetY * 2) - 0.01f)
				musicOffImage.transform.Translate(0,moveSpeed,0);
			else
				musicOffImage.transform.position = new Vector3(musicOffImage.transform.position.x,startY + (offsetY * 2), musicOffImage.transform.position.z);

			if(soundOnImage.transform.position.y <  startY + offsetY - 0.01f)
				soundOnImage.transform.Translate(0,moveSpeed,0);
			else
				soundOnImage.transform.position = new Vector3(soundOnImage.transform.position.x, startY + offsetY,soundOnImage.transform.position.z);

			if(soundOffImage.transform.position.y <  startY + offsetY - 0.01f)
				soundOffImage.transform.Translate(0,moveSpeed,0);
			else
				soundOffImage.transform.position = new Vector3(soundOffImage.transform.position.x,startY + offsetY, soundOffImage.transform.position.z);
		}
		else{
			// Lowering moves an image down while it is above startY, so it can dip up to one
			// moveSpeed below the line for a tick before the else branch snaps it back.
			if(infoImage.transform.position.y >  startY)
				infoImage.transform.Translate(0,-moveSpeed,0);
			else
				infoImage.transform.position = new Vector3(infoImage.transform.position.x,startY, vibOnImage.transform.position.z);
			
			if(vibOnImage.transform.position.y >  startY)
				vibOnImage.transform.Translate(0,-moveSpeed,0);
			else
				vibOnImage.transform.position = new Vector3(vibOnImage.transform.position.x, startY,vibOnImage.transform.position.z);
			
			if(vibOffImage.transform.position.y >  startY)
				vibOffImage.transform.Translate(0,-moveSpeed,0);
			else
				vibOffImage.transform.position = new Vector3(vibOffImage.transform.position.x,startY, vibOffImage.transform.position.z);
			
			if(musicOnImage.transform.position.y >  startY)
				musicOnImage.transform.Translate(0,-moveSpeed,0);
			else
				musicOnImage.transform.position = new Vector3(musicOnImage.transform.position.x, startY,musicOnImage.transform.position.z);
			
			if(musicOffImage.transform.position.y >  startY)
				musicOffImage.transform.Translate(0,-moveSpeed,0);
			else
				musicOffImage.transform.position = new Vector3(musicOffImage.transform.position.x,startY, musicOffImage.transform.position.z);
			
			if(soundOnImage.transform.position.y >  startY)
				soundOnImage.transform.Translate(0,-moveSpeed,0);
			else
				soundOnImage.transform.position = new Vector3(soundOnImage.transform.position.x, startY,soundOnImage.transform.position.z);
			
			if(soundOffImage.transform.position.y >  startY)
				soundOffImage.transform.Translate(0,-moveSpeed,0);
			else
				soundOffImage.transform.position = new Vector3(soundOffImage.transform.position.x,startY, soundOffImage.transform.position.z);
		}

		//score images move
		if(isScoresVisible){
			// Scores stack: trophy goes to slot 2 and scores to slot 1.
			if(trophyButtonImage.transform.position.y <  startY + (offsetY * 2) - 0.01f)
				trophyButtonImage.transform.Translate(0,moveSpeed,0);
			else
				trophyButtonImage.transform.position = new Vector3(trophyButtonImage.transform.position.x,startY + (offsetY * 2), trophyButtonImage.transform.position.z);

			if(scoresButtonImage.transform.position.y <  startY + offsetY - 0.01f)
				scoresButtonImage.transform.Translate(0,moveSpeed,0);
			else
				scoresButtonImage.transform.position = new Vector3(scoresButtonImage.transform.position.x,startY + offsetY, scoresButtonImage.transform.position.z);
		}
		else{
			if(trophyButtonImage.transform.position.y >  startY)
				trophyButtonImage.transform.Translate(0,-moveSpeed,0);
			else
				trophyButtonImage.transform.position = new Vector3(trophyButtonImage.transform.position.x, startY,trophyButtonImage.transform.position.z);

			if(scoresButtonImage.transform.position.y >  startY)
				scoresButtonImage.transform.Translate(0,-moveSpeed,0);
			else
				scoresButtonImage.transform.position = new Vector3(scoresButtonImage.transform.position.x,startY, scoresButtonImage.transform.position.z);
		}

		//social images move
		if(isSocialVisible){
			// Social stack: ofImage goes to slot 3, facebook to 2 and twitter to 1.
			if(ofImage.transform.position.y <  startY + (offsetY * 3) - 0.01f)
				ofImage.transform.Translate(0,moveSpeed,0);
			else
				ofImage.transform.position = new Vector3(ofImage.transform.position.x, startY + (offsetY * 3),ofImage.transform.position.z);
			
			if(facebookImage.transform.position.y <  startY + (offsetY * 2) - 0.01f)
				facebookImage.transform.Translate(0,moveSpeed,0);
			else
				facebookImage.transform.position = new Vector3(facebookImage.transform.position.x,startY + (offsetY * 2), facebookImage.transform.position.z);

			if(twitterImage.transform.position.y <  startY + offsetY - 0.01f)
				twitterImage.transform.Translate(0,moveSpeed,0);
			else
				twitterImage.transform.position = new Vector3(twitterImage.transform.position.x, startY + offsetY,twitterImage.transform.position.z);
		}
		else{
			if(ofImage.transform.position.y >  startY)
				ofImage.transform.Translate(0,-moveSpeed,0);
			else
				ofImage.transform.position = new Vector3(ofImage.transform.position.x, startY,ofImage.transform.position.z);
			
			if(facebookImage.transform.position.y >  startY)
				facebookImage.transform.Translate(0,-moveSpeed,0);
			else
				facebookImage.transform.position = new Vector3(facebookImage.transform.position.x,startY, facebookImage.transform.position.z);
			
			if(twitterImage.transform.position.y >  startY)
				twitterImage.transform.Translate(0,-moveSpeed,0);
			else
				twitterImage.transform.position = new Vector3(twitterImage.transform.position.x, startY,twitterImage.transform.position.z);
		}
	}

	/// <summary>
	/// Works in this order: corner-button placement, image swaps, toggle taps, item taps, the
	/// visibility pass, then back and help. The swaps come before the hit tests because each test
	/// requires an enabled image, so a tap acts on whichever image is shown this frame.
	/// </summary>
	void Update () {

		// With neither previous-arrow texture enabled, the four buttons shift left, and the
		// earlier buttons in the row shift farther: with positioningOffset (0.1,0,0), gear moves
		// 0.4 and help 0.1. With neither next-arrow texture enabled they shift right instead, gear
		// by 0.1 and help by 0.4. Otherwise they return to their start spots.
		if(!prevButtonImage.guiTexture.enabled && !prevOffButtonImage.guiTexture.enabled){

			gearOnImage.transform.position = gearStartLoc - positioningOffset * 4;
			achievementsButtonImageOn.transform.position = achievementsStartLoc - positioningOffset * 3;
			arrowOnImage.transform.position = arrowStartLoc - positioningOffset * 2;
			helpButtonImage.transform.position = helpStartLoc - positioningOffset;
		}
		else if(!nextButtonImage.guiTexture.enabled && !nextOffButtonImage.guiTexture.enabled){
			gearOnImage.transform.position = gearStartLoc + positioningOffset;
			achievementsButtonImageOn.transform.position = achievementsStartLoc + positioningOffset * 2;
			arrowOnImage.transform.position = arrowStartLoc + positioningOffset * 3;
			helpButtonImage.transform.position = helpStartLoc + positioningOffset * 4;
		}
		else{
			gearOnImage.transform.position = gearStartLoc;
			achievementsButtonImageOn.transform.position = achievementsStartLoc;
			arrowOnImage.transform.position = arrowStartLoc;
			helpButtonImage.transform.position = helpStartLoc;
		}

		//change sound button image 
		if(ControlBasics.soundOnOff == 1){
			// A value of 1 shows the On image; any other value, such as the 2 written when the
			// setting is switched off, shows the Off image.
			soundOnImage.enabled = true; 
			soundOffImage.enabled = false; 
		}
		else{
			soundOnImage.enabled = false; 
			soundOffImage.enabled = true; 
		}

		//change music button image 
		if(ControlBasics.musicOnOff == 1){
			musicOnImage.enabled = true; 
			musicOffImage.enabled = false; 
		}
		else{
			musicOnImage.enabled = false; 
			musicOffImage.enabled = true; 
		}
		
		//change vibrate button image 
		if(ControlBasics.vibrateOnOff == 1){
			vibOnImage.enabled = true; 
			vibOffImage.enabled = false; 
		}
		else{
			vibOnImage.enabled = false; 
			vibOffImage.enabled = true; 
		}

		//change settings button image 
		if(isSettingsVisible){
			// The gear, arrow and achievements pairs mirror the three flags, so exactly one image
			// of each pair is enabled and can be tapped.
			gearOnImage.enabled = true; 
			gearOffImage.enabled = false; 
		}
		else{
			gearOnImage.enabled = false; 
			gearOffImage.enabled = true; 
		}

		//change arrow button image
		if(isSocialVisible){
			arrowOnImage.enabled = true; 
			arrowOffImage.enabled = false; 
		}
		else{
			arrowOnImage.enabled = false; 
			arrowOffImage.enabled = true; 
		}

		//change scores button image
		if(isScoresVisible){
			achievementsButtonImageOn.enabled = true; 
			achievementsButtonImageOff.enabled = false; 
		}
		else{
			achievementsButtonImageOn.enabled = false; 
			achievementsButtonImageOff.enabled = true; 
		}

		// A tap needs touchingScreen still set, a release of the primary button this frame and a
		// hit on an enabled image. Clearing touchingScreen stops later handlers in this frame from
		// also acting on the same release. This matters because the images swapped above keep
		// their state until the next frame, even after a flag flips.
		if(ControlBasics.touchingScreen && achievementsButtonImageOn.enabled && Input.GetMouseButtonUp(0) && achievementsButtonImageOn.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen = false;

			isScoresVisible = false;

			ControlBasics.PlaySound(audioClick);
		}
		else if(ControlBasics.touchingScreen && achievementsButtonImageOff.enabled && Input.GetMouseButtonUp(0) && achievementsButtonImageOff.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen = false;

			isScoresVisible = true;

			ControlBasics.PlaySound(audioClick);
		}

		if(ControlBasics.touchingScreen && arrowOnImage.enabled && Input.GetMouseButtonUp(0) && arrowOnImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen = false;

			isSocialVisible = false;

			ControlBasics.PlaySound(audioClick);
		}
		else if(ControlBasics.touchingScreen && arrowOffImage.enabled && Input.GetMouseButtonUp(0) && arrowOffImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen = false;

			isSocialVisible = true;

			ControlBasics.PlaySound(audioClick);
		}

		//settings
		if(ControlBasics.touchingScreen && gearOnImage.enabled && Input.GetMouseButtonUp(0) && gearOnImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen = false;
			isSettingsVisible = false;
			
			ControlBasics.PlaySound(audioClick);
		}
		else if(ControlBasics.touchingScreen && gearOffImage.enabled && Input.GetMouseButtonUp(0) && gearOffImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen = false;
			isSettingsVisible = true;
			
			ControlBasics.PlaySound(audioClick);
		}

		//settings switches
		if(isSettingsVisible){
			//change music switch
			if(ControlBasics.touchingScreen && musicOnImage.enabled &&  Input.GetMouseButtonUp(0) && musicOnImage.HitTest(Input.mousePosition)){
				// Tapping the On image stores 2 under "Music_on_off" in PlayerPrefs and in
				// ControlBasics; tapping Off stores 1. Writing both keeps the saved preference and
				// the value read each frame in step.
				ControlBasics.touchingScreen = false;
				PlayerPrefs.SetInt("Music_on_off",2);
				ControlBasics.musicOnOff = 2;

				ControlBasics.PlaySound(audioClick);
			}
			else if(ControlBasics.touchingScreen && musicOffImage.enabled &&  Input.GetMouseButtonUp(0) && musicOffImage.HitTest(Input.mousePosition)){
				ControlBasics.touchingScreen = false;
				PlayerPrefs.SetInt("Music_on_off",1);
				ControlBasics.musicOnOff = 1;

				ControlBasics.PlaySound(audioClick);
				
			}

			//change sound switch
			if(ControlBasics.touchingScreen && soundOnImage.enabled &&  Input.GetMouseButtonUp(0) && soundOnImage.HitTest(Input.mousePosition)){
				ControlBasics.touchingScreen = false;
				PlayerPrefs.SetInt("Sound_on_off",2);
				ControlBasics.soundOnOff = 2;

			}
			else if(ControlBasics.touchingScreen && soundOffImage.enabled &&  Input.GetMouseButtonUp(0) && soundOffImage.HitTest(Input.mousePosition)){
				ControlBasics.touchingScreen = false;
				PlayerPrefs.SetInt("Sound_on_off",1);
				ControlBasics.soundOnOff = 1;

				ControlBasics.PlaySound(audioClick);
			}

			//change vibrate switch
			if(ControlBasics.touchingScreen && vibOnImage.enabled &&  Input.GetMouseButtonUp(0) && vibOnImage.HitTest(Input.mousePosition)){
				ControlBasics.touchingScreen = false;
				PlayerPrefs.SetInt("Vibrate_on_off",2);
				ControlBasics.vibrateOnOff = 2;

				ControlBasics.PlaySound(audioClick);
			}
			else if(ControlBasics.touchingScreen && vibOffImage.enabled &&  Input.GetMouseButtonUp(0) && vibOffImage.HitTest(Input.mousePosition)){
				ControlBasics.touchingScreen = false;
				PlayerPrefs.SetInt("Vibrate_on_off",1);
				ControlBasics.vibrateOnOff = 1;
				
				ControlBasics.PlaySound(audioClick);
				
				// Switching vibrate on also calls ControlBasics.VibrateDevice once, after storing
				// 1.
				ControlBasics.VibrateDevice();
			}

			//credits
			if(infoImage.transform.position.y > startY + 0.1f && infoImage.enabled && Input.GetMouseButtonDown(0) && infoImage.HitTest(Input.mousePosition)) {
				// The credits branch fires on the press rather than the release. It only fires
				// once the info image is more than 0.1 above startY, and then loads the credits
				// level through gameControl.
				ControlBasics.PlaySound(audioClick);
				ControlBasics.touchingScreen = false;
				
				gameControl.LoadCreditsLevel();
			}
		}

		//twitter
		if(isSocialVisible){
			// Social, scores and trophy items accept taps only after rising more than 0.1 above
			// startY. Slot 1 at offsetY 0.12 clears that, so a fully raised item can always be
			// tapped, but one still sliding near the bottom cannot.
			if(ControlBasics.touchingScreen && twitterImage.transform.position.y > startY + 0.1f && twitterImage.enabled && Input.GetMouseButtonUp(0) && twitterImage.HitTest(Input.mousePosition)) {
				ControlBasics.PlaySound(audioClick);
				ControlBasics.touchingScreen = false;
				
				// Opens the social page through Application.OpenURL.
				Application.OpenURL("https://twitter.com/examplestudio");
			}

			//facebook
			if(ControlBasics.touchingScreen && facebookImage.transform.position.y > startY + 0.1f && facebookImage.enabled && Input.GetMouseButtonUp(0) && facebookImage.HitTest(Input.mousePosition)) {
				ControlBasics.PlaySound(audioClick);
				ControlBasics.touchingScreen = false;
				
				Application.OpenURL("http://www.facebook.com/ExampleStudio/");
			}

			//scoreloop screen
			if(ControlBasics.touchingScreen && ofImage.transform.position.y > startY + 0.1f && ofImage.enabled && Input.GetMouseButtonUp(0) && ofImage.HitTest(Input.mousePosition)) {
				ControlBasics.PlaySound(audioClick);
				ControlBasics.touchingScreen = false;
				
				gameControl.LoadLevel("scoreloop");
			}
		}

		//trophies
		if(isScoresVisible) {
			if(ControlBasics.touchingScreen && trophyButtonImage.transform.position.y > startY + 0.1f && trophyButtonImage.enabled && Input.GetMouseButtonUp(0) && trophyButtonImage.HitTest(Input.mousePosition)) {
				ControlBasics.PlaySound(audioClick);
				ControlBasics.touchingScreen = false;
				
				gameControl.LoadLevel("achievements");
			}
			
			//scores
			if(ControlBasics.touchingScreen && scoresButtonImage.transform.position.y > startY + 0.1f && scoresButtonImage.enabled && Input.GetMouseButtonUp(0) && scoresButtonImage.HitTest(Input.mousePosition)) {
				ControlBasics.PlaySound(audioClick);
				ControlBasics.touchingScreen = false;

				// Copies the last episode into "LevelScoresSelected" before the scores level
				// loads. The stored string must parse as an integer, or int.Parse throws and the
				// load below never runs.
				PlayerPrefs.SetInt("LevelScoresSelected",int.Parse(PlayerPrefs.GetString("LastEpisode")));
				gameControl.LoadLevel("scores");
			}
		}

		//just buttons visibility
		if(trophyButtonImage.transform.position.y <= startY) 
			trophyButtonImage.enabled = false;
		else
			trophyButtonImage.enabled = true;
		
		// An image at or below startY is disabled, so its hit test is skipped. Trophy, scores,
		// info and the social images are enabled again once they rise above the line.
		if(scoresButtonImage.transform.position.y <= startY) 
			scoresButtonImage.enabled = false;
		else
			scoresButtonImage.enabled = true;

		
		if(infoImage.transform.position.y <= startY) 
			infoImage.enabled = false;
		else
			infoImage.enabled = true;
		
		
		// The setting images are only ever disabled here; the swap step at the top of Update picks
		// which of them shows. Because rendering follows Update, an image re-enabled there is
		// hidden again before it is drawn while its stack rests at the bottom.
		if(vibOffImage.transform.position.y <= startY) 
			vibOffImage.enabled = false;
		
		if(vibOnImage.transform.position.y <= startY) 
			vibOnImage.enabled = false;
		
		
		if(soundOnImage.transform.position.y <= startY) 
			soundOnImage.enabled = false;
		
		if(soundOffImage.transform.position.y <= startY) 
			soundOffImage.enabled = false;
		
		
		if(musicOffImage.transform.position.y <= startY) 
			musicOffImage.enabled = false;
		
		if(musicOnImage.transform.position.y <= startY) 
			musicOnImage.enabled = false;
		
		
		//social
		if(twitterImage.transform.position.y <= startY) 
			twitterImage.enabled = false;
		else
			twitterImage.enabled = true;
		
		if(facebookImage.transform.position.y <= startY) 
			facebookImage.enabled = false;
		else
			facebookImage.enabled = true;
		
		
		if(ofImage.transform.position.y <= startY) 
			ofImage.enabled = false;
		else
			ofImage.enabled = true;



	
		//back button
		if(ControlBasics.touchingScreen && Input.GetMouseButtonUp(0) && backButtonImage.HitTest(Input.mousePosition)){
			// Back answers any release over it, whatever state the stacks are in, and loads the
			// menu level.
			ControlBasics.PlaySound(audioClick);
			ControlBasics.touchingScreen = false;
			gameControl.LoadMenuLevel();
		}

		//help button
		if(ControlBasics.touchingScreen && Input.GetMouseButtonUp(0) && helpButtonImage.HitTest(Input.mousePosition)){
			// Help moves sideways with the other corner buttons during placement and loads the
			// "help" level.
			ControlBasics.PlaySound(audioClick);
			ControlBasics.touchingScreen = false;
			gameControl.LoadLevel("help");
		}
	}
}
