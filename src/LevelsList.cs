/*
 * Builds the scrollable level list for the current episode and scrolls it by vertical drags. Start
 * fetches the episode's levels, creates a LevelHolder per level spaced 0.3 apart and restores the
 * saved scroll position. Update moves each holder, decides its visibility, passes on whether the
 * current press is still a tap, and eases the scroll toward the drag target.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelsList : MonoBehaviour {
	public List< LevelClass > levels;
	public GUITexture backButtonImage;
	public LevelHolder levelHolderPrefab;
	private List< LevelHolder > levelHolders=new List< LevelHolder >();
	private ControlBasics gameControl;
	private float scrollOffsetY;
	private float offset;
	private float dragStart;
	private float dragLength;
	private float oldOffsetY;
	private float offsetY;
	private bool isDragging;
	private float cameraStartPosY;
	private bool isPressing=true;
	private float velocityY=100f;
	
	
	// Use this for initialization
	void Start () {
		cameraStartPosY=transform.position.y;
		GameObject levelsControlObject = GameObject.FindWithTag ("LevelsController");
		LevelsController levelsController = (LevelsController)levelsControlObject.GetComponent (typeof (LevelsController));
		levels=levelsController.GetLevelsListByEpisode(ControlBasics.episodeName);
		GameObject gameControlObject = GameObject.FindWithTag ("gameControl");
		gameControl = (ControlBasics)gameControlObject.GetComponent (typeof (ControlBasics));
		scrollOffsetY=PlayerPrefs.GetFloat("MenuPos "+ControlBasics.episodeName);
		dragLength=PlayerPrefs.GetFloat("MenuPos "+ControlBasics.episodeName);
		foreach(LevelClass l in levels){
			LevelHolder levelHolderCopy=(LevelHolder)Instantiate(levelHolderPrefab);
			levelHolderCopy.level=l;
			levelHolderCopy.offsetY=offsetY;
			levelHolders.Add(levelHolderCopy);
			offsetY-=0.3f;
		}
		// Scroll limit in pixels: four levels leave offsetY at -1.2, so on an 800-pixel screen
		// offset is 0.4 * 800 = 320 and the drag target is kept between -320 and 0.
		offset=-(offsetY+0.8f)*Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
		ControlBasics.tempPos=scrollOffsetY;
		foreach(LevelHolder l in levelHolders){
			if(scrollOffsetY<l.offsetY*Screen.height+0.9*Screen.height && scrollOffsetY>l.offsetY*Screen.height-0.3*Screen.height){
				l.isVisible=true;
			}else{
				l.isVisible=false;
			}
			l.isPressing=isPressing;
			l.transform.position=new Vector3( 1,l.offsetY+-scrollOffsetY/Screen.height, 0.5f);
		}
		
		if(Input.GetMouseButtonDown(0) && isDragging==false){
			dragStart=-Input.mousePosition.y;
			oldOffsetY=scrollOffsetY;
			isDragging=true;
			isPressing=true;
		}
		
		if(Input.GetMouseButton(0) && isDragging==true){
			// Equals oldOffsetY plus the distance from the press point down to the pointer, since
			// dragStart holds the negated press height.
			dragLength=oldOffsetY-Input.mousePosition.y-dragStart;
		}
		if(Input.GetMouseButtonUp(0)){
			isDragging=false;
		}
		
		if(dragLength>0){
			dragLength=0;
		}
		
		if(dragLength<-offset){
			dragLength=-offset;
		}
		
		// A move of more than 30 pixels turns the press into a scroll, and holders then ignore the
		// release.
		if(isDragging && Mathf.Abs(dragLength-oldOffsetY)>30){
			isPressing=false;	
		}
		
		
		scrollOffsetY=Mathf.SmoothDamp(scrollOffsetY,dragLength,ref velocityY,0.1f);
		if(ControlBasics.touchingScreen && Input.GetMouseButtonDown(0) && backButtonImage.HitTest(Input.mousePosition)){
			ControlBasics.touchingScreen=false;
			gameControl.LoadLevel("episodes");	
		}
		transform.position=new Vector3(transform.position.x,cameraStartPosY+scrollOffsetY/10, transform.position.z);

	}
}
