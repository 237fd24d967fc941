/*
 * Shows one level entry in the scrolling list with GUITexture and GUIText elements and starts the
 * level when one of its mode labels is tapped. LevelsList creates each instance, sets level and
 * offsetY, and each frame writes isVisible and isPressing. Update rebuilds the entry from the
 * level's state and ends by hiding everything when isVisible is false. A tap counts only on the
 * frame the mouse button is released over a label, while isPressing and
 * ControlBasics.touchingScreen are both still set.
 */
using UnityEngine;

public class LevelHolder : MonoBehaviour {
	public LevelClass level;
	public float offsetY;
	public GUITexture background;
	public GUITexture goldStar,emptyStar,silverStar,mode1Bg,mode2Bg;
	public GUIText pointsText;
	public GUIText mode1Text,mode2Text;
	public GUIText levelNameText;
	public bool isVisible=true;
	private ControlBasics gameControl;
	public bool isPressing;

	
	// Use this for initialization
	void Start () {
		// Stars and mode backgrounds start hidden because Update only ever switches them on; the
		// isVisible block at the end is what turns them off again.
		goldStar.enabled=false;
		silverStar.enabled=false;
		emptyStar.enabled=false;
		mode1Bg.enabled=false;
		mode2Bg.enabled=false;
		GameObject gameControlObject = GameObject.FindWithTag ("gameControl");
		gameControl = (ControlBasics)gameControlObject.GetComponent (typeof (ControlBasics));
	}
	
	// Update is called once per frame
	void Update () {
		levelNameText.enabled=true;
		pointsText.enabled=true;
		mode2Text.enabled=true;
		mode1Text.enabled=true;
		background.enabled=true;
		levelNameText.text=level.name;
		if (level.done){
			if(level.goldScore<=level.hiscore){
				goldStar.enabled=true;
			}else{
				silverStar.enabled=true;
			}
		}else{
			emptyStar.enabled=true;
		}
		if(level.unlocked){
			if(level.type=="normal"){
				mode1Text.text="normal mode";
				mode1Bg.enabled=true;
				mode2Text.enabled=false;
				// isPressing is cleared by LevelsList once a drag passes 30 pixels, so releasing
				// after a scroll does not start a level.
				if (isPressing && Input.GetMouseButtonUp(0) && mode1Text.HitTest(Input.mousePosition) && ControlBasics.touchingScreen){
					ControlBasics.touchingScreen=false;
					ControlBasics.gameplayMode=GameplayMode.NormalPlay;
					PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
					gameControl.LoadLevel(level.fileName);
					
				}
				// The second mode is offered only for normal levels that have been finished.
				if(level.done){
				mode2Text.enabled=true;
				mode2Text.text="rush mode";
					mode2Bg.enabled=true;
					if (isPressing && Input.GetMouseButtonUp(0) && mode2Text.HitTest(Input.mousePosition) && ControlBasics.touchingScreen){
						ControlBasics.touchingScreen=false;
						ControlBasics.gameplayMode=GameplayMode.EasyFast;
						PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
						gameControl.LoadLevel(level.fileName);
						
					}
				}
			}else if(level.type=="special1"){
				mode1Text.text="escort mode";
				mode2Text.enabled=false;
				mode1Bg.enabled=true;
				if (isPressing && Input.GetMouseButtonUp(0) && mode1Text.HitTest(Input.mousePosition) && ControlBasics.touchingScreen){
					ControlBasics.touchingScreen=false;
					ControlBasics.gameplayMode=2;
					PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
					gameControl.LoadLevel(level.fileName);
					
				}
			}else if(level.type=="special2"){
				mode1Text.text="fly mode";
				mode2Text.enabled=false;
				mode1Bg.enabled=true;
				if (isPressing && Input.GetMouseButtonUp(0) && mode1Text.HitTest(Input.mousePosition) && ControlBasics.touchingScreen){
					ControlBasics.touchingScreen=false;
					ControlBasics.gameplayMode=GameplayMode.NormalPlay;
					PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,ControlBasics.tempPos);
					gameControl.LoadLevel(level.fileName);
					
				}
			}
			pointsText.text=level.hiscore+" pts";
		}else{
			mode2Text.enabled=false;
			mode1Text.enabled=false;
			pointsText.text="LOCKED";
		}
		// Runs last so it overrides every element enabled above for entries scrolled out of range;
		// the next visible frame enables them again.
		if(isVisible==false){
			mode2Text.enabled=false;
			mode1Text.enabled=false;
			mode2Bg.enabled=false;
			mode1Bg.enabled=false;
			goldStar.enabled=false;
			silverStar.enabled=false;
			emptyStar.enabled=false;
			levelNameText.enabled=false;
			pointsText.enabled=false;
			background.enabled=false;
			
		}
	}
}
