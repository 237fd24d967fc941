/*
 * Drives one level entry in a level-select screen built from scene objects. Every frame it hides
 * all its markers, then shows a gold, silver or empty star, the lock plane, the signs and the mode
 * texts from the fields of its LevelClass. Clicks are found by a raycast from the main camera on
 * the frame the mouse button goes down. A hit on the reload plane or a mode text, while
 * ControlBasics.touchingScreen is set, plays a click, clears that flag, picks a gameplay mode,
 * saves the list's scroll position and asks ControlBasics to load the level's file.
 */
using UnityEngine;


public class LevelCageHolder : MonoBehaviour {
	public LevelClass level;
	public AudioClip audioClick;
	public GameObject goldStar, emptyStar, silverStar, reloadPlane, rightSign, leftSign, lockedPlane;
	public TextMesh pointsText;
	public GameObject mode1Text,mode2Text;
	public TextMesh levelNameText;
	private ControlBasics gameControl;
	public bool isPressing;
	

	
	// Use this for initialization
	void Start () {
		GameObject gameControlObject = GameObject.FindWithTag ("gameControl");
		gameControl = (ControlBasics)gameControlObject.GetComponent (typeof (ControlBasics));
	}
	
	// Update is called once per frame
	void Update () {
		// hit stays default unless the raycast below succeeds, so its collider is null on every
		// frame without a fresh press, and no collider comparison further down can match.
		RaycastHit hit=new RaycastHit();
		if(Input.GetMouseButtonDown(0)){
			
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)){
				
			}
		}
		// Everything is switched off first so that each frame shows only what the level's current
		// state enables below.
		leftSign.renderer.enabled=false;
		rightSign.renderer.enabled=false;
		reloadPlane.renderer.enabled=false;
		goldStar.renderer.enabled=false;
		silverStar.renderer.enabled=false;
		emptyStar.renderer.enabled=false;
		lockedPlane.renderer.enabled=false;
		
		levelNameText.text=level.name;
		if (level.done){
			// Gold needs a high score at or above goldScore: with goldScore 500, a hiscore of 600
			// shows gold and 400 shows silver.
			if(level.goldScore<=level.hiscore){
				goldStar.renderer.enabled=true;
			}else{
				silverStar.renderer.enabled=true;
			}
		}else{
			emptyStar.renderer.enabled=true;
		}
		if(level.unlocked){
			leftSign.renderer.enabled=true;
			mode2Text.renderer.enabled=false;
			if(level.done){
				rightSign.renderer.enabled=true;
				reloadPlane.renderer.enabled=true;
				// A finished level swaps the first mode text for the reload plane and the second
				// mode text, and turning off the first text's collider keeps the raycast from
				// stopping on it.
				mode1Text.collider.enabled=false;
				mode1Text.renderer.enabled=false;
				mode2Text.renderer.enabled=true;
				if(level.type=="normal"){
					if(reloadPlane.collider.Equals(hit.collider) && ControlBasics.touchingScreen){
						ControlBasics.PlaySound(audioClick);
						// Clearing the shared flag keeps later checks in this frame that require
						// it from starting a second load.
						ControlBasics.touchingScreen=false;
						ControlBasics.gameplayMode=GameplayMode.NormalPlay;
						// Stores tempPos, which LevelsList updates each frame, under "MenuPos "
						// plus the episode name so the list reopens at the same scroll position.
						PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
						gameControl.LoadLevel(level.fileName);
						
					}
					if(mode2Text.collider.Equals(hit.collider) && ControlBasics.touchingScreen){
						ControlBasics.PlaySound(audioClick);
						ControlBasics.touchingScreen=false;
						ControlBasics.gameplayMode=GameplayMode.EasyFast;
						PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
						gameControl.LoadLevel(level.fileName);
						
					}
				}else if(level.type=="special1"){
					// For these level types the second mode is not offered, so only the reload
					// plane responds.
					rightSign.renderer.enabled=false;
					mode2Text.renderer.enabled=false;
					if(reloadPlane.collider.Equals(hit.collider) && ControlBasics.touchingScreen){
						ControlBasics.PlaySound(audioClick);
						ControlBasics.touchingScreen=false;
						ControlBasics.gameplayMode=2;
						PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
						gameControl.LoadLevel(level.fileName);
						
					}
				}else if(level.type=="special2"){
					rightSign.renderer.enabled=false;
					mode2Text.renderer.enabled=false;
					if(reloadPlane.collider.Equals(hit.collider) && ControlBasics.touchingScreen){
						ControlBasics.PlaySound(audioClick);
						ControlBasics.touchingScreen=false;
						ControlBasics.gameplayMode=GameplayMode.NormalPlay;
						PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
						gameControl.LoadLevel(level.fileName);
						
					}
				}
			}else{
				// Until the level is done, the first mode text is the only click target.
				reloadPlane.collider.enabled=false;
				if(level.type=="normal"){
					if(mode1Text.collider.Equals(hit.collider) && ControlBasics.touchingScreen){
						ControlBasics.PlaySound(audioClick);
						ControlBasics.touchingScreen=false;
						ControlBasics.gameplayMode=GameplayMode.NormalPlay;
						PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
						gameControl.LoadLevel(level.fileName);
						
					}
				}else if(level.type=="special1"){
					mode2Text.renderer.enabled=false;
					if(mode1Text.collider.Equals(hit.collider) && ControlBasics.touchingScreen){
						ControlBasics.PlaySound(audioClick);
						ControlBasics.touchingScreen=false;
						ControlBasics.gameplayMode=2;
						PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
						gameControl.LoadLevel(level.fileName);
						
					}
				}else if(level.type=="special2"){
					mode2Text.renderer.enabled=false;
					if(mode1Text.collider.Equals(hit.collider) && ControlBasics.touchingScreen){
						ControlBasics.PlaySound(audioClick);
						ControlBasics.touchingScreen=false;
						ControlBasics.gameplayMode=GameplayMode.NormalPlay;
						PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
						gameControl.LoadLevel(level.fileName);
						
					}
				}
			}
			pointsText.text=level.hiscore+" pts";
			
			
		}else{
			mode2Text.renderer.enabled=false;
			mode1Text.renderer.enabled=false;
			pointsText.text="LOCKED";
			lockedPlane.renderer.enabled=true;
		}
	}
}
