/*
 * Screen where the player edits a user name and email, then either saves them to the online score
 * service or returns to level select.
 */
using UnityEngine;
public class ScoreloopSettings : MonoBehaviour {
	
	public GUITexture backButtonImage;
	
	public string userName = string.Empty;
	public string userEmail = string.Empty;
	
	public GUIText saveText;
	public GUIText messageText;
	
	ControlBasics gameControl;
	
	public GUISkin skin;
	
	public AudioClip audioClick;
	
	void Start () {
		GameObject gameControlObject = GameObject.FindWithTag("gameControl");
        gameControl = gameControlObject.GetComponent(typeof(ControlBasics)) as ControlBasics;
	}
	void Update () {
		
		if(Input.GetMouseButtonDown(0) && backButtonImage.HitTest(Input.mousePosition)){
			
			ControlBasics.PlaySound(audioClick);
			gameControl.LoadLevelSelect();
		}
		
		if(Input.GetMouseButtonDown(0) && saveText.HitTest(Input.mousePosition)){
			
			// Storing region 1 here makes the scores screen open on the local list next time.
			PlayerPrefs.SetInt("LevelScoresSelectedRegion", 1);
			ControlBasics.PlaySound(audioClick);
			OnlineScoresController.instance.UpdateLoginAndEmail(userName, userEmail);
		}
	}
	
	void OnGUI(){
		
		GUI.skin = skin;
		
		// Scales a 1200 by 750 layout to the screen, so on a 2400 by 1500 screen the fields are
		// drawn at twice their size and coordinates.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1200.0f, Screen.height / 750.0f, 1.0f));
		
		userName = GUI.TextField(new Rect(220, 180, 860, 65), userName);
		userEmail = GUI.TextField(new Rect(220, 300, 860, 65), userEmail);
	}
}
