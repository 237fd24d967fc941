using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows one tutorial at a time from the ordered list, with arrows to page through them and a back
/// button to level select.
/// </summary>
public class HelpMenu : MonoBehaviour {
	public List<GUITexture> tutorials; //Lista stworzona do przechowywania tutoriali.
	public AudioClip audioClick;
	private int activeTutorial = 0; //Licznik aktywnych tutoriali.
	public GUITexture backButtonImage;
	public GUITexture rightArrow;
	public GUITexture leftArrow;
	public GUIText title; //Zmienny do opisup w tutorialu
	
	private ControlBasics gameControl; //Skrypt zarz¹dcy
	
	/// <summary>
	/// Inicjalizacja skryptu (wykonana tylko raz on razu).
	/// </summary>
	private void Start(){
		// Clears the shared touch flag so a touch left over from the previous scene cannot trigger
		// a button here.
		ControlBasics.touchingScreen = false; //Mamy pewnoœæ, ¿e ekran nie za dotkniêty po zakoñczeniu poprzedniej sceny.
		GameObject gameControlObject = GameObject.FindWithTag ("gameControl"); //Dostêp do skrptu "gameControl"
		gameControl = gameControlObject.GetComponent (typeof(ControlBasics)) as ControlBasics; //Zmienna gameControl wskazuje na skrypt "gameControl"
	}
	
	/// <summary>
	/// Sprawdzaj¹ca czy zaszy³y coœ zmiany (wykonywana raz na klatkê).
	/// </summary>
	private void Update(){
		// After the loop i equals the tutorial count, so the last valid index is i-1; with an
		// empty list no arrows are shown.
		int i = 0; 
		foreach(GUITexture tutorial in tutorials){ //Za pomoc¹ zmiennej i numerujemy ka¿dy tutorial (w kolejnoœci z tutorials).
			if(i==activeTutorial){ //Je¿eli numer tutoria³u jest taki, jak numer aktywnego tutoria³u...
				tutorial.enabled = true; //W³¹czamy go (widaæ).
				// Every tutorial texture must carry a TutorialDesc component, since its title is
				// read without a null check.
				TutorialDesc tutorialDesc = tutorial.GetComponent(typeof(TutorialDesc)) as TutorialDesc;
				title.text = tutorialDesc.title; //Tytu³ z komponetu "TutorialDesc".
			} else { //Wszystkie pozosta³e tutoriale wy³¹czamy.
				tutorial.enabled = false;
			}
			i++;
		}
		
		if(activeTutorial<(i-1)){ 
			rightArrow.enabled = true; //Je¿eli mo¿na przejœæ do nastêpnego tutoria³u, prawa strza³ka jest dostêpna.
		} else {
			rightArrow.enabled = false; //Je¿eli nie mo¿na przejœæ do nastêpnego tutoria³u, prawa strza³ka jest ukryta.
		}
		
		if(activeTutorial>0){
			leftArrow.enabled = true; //Je¿eli mo¿na przejœæ do poprzedniego tutoria³u, lewa strza³ka jest dostêpna.
		} else {
			leftArrow.enabled = false; //Je¿eli nie mo¿na przejœæ do poprzedniego tutoria³u, lewa strza³ka jest ukryta.
		}
		
		// Each press requires the shared touch flag, and clearing it means one release moves at
		// most one page even if buttons overlap.
		if (ControlBasics.touchingScreen && Input.GetMouseButtonUp (0) && rightArrow.HitTest (Input.mousePosition) && activeTutorial<(i-1)){ 					
			ControlBasics.touchingScreen = false; 
			activeTutorial++; //Zmieñ aktyny tutorial.
			ControlBasics.PlaySound (audioClick);
		}
		
		if (ControlBasics.touchingScreen && Input.GetMouseButtonUp (0) && leftArrow.HitTest (Input.mousePosition) && activeTutorial>0){ 
			ControlBasics.touchingScreen = false;
			activeTutorial--; //Zmieñ aktywny tutorial.
			ControlBasics.PlaySound (audioClick);
		}
		
		// The flag is cleared before loading level select so the same release is not seen again in
		// the next scene.
		if (ControlBasics.touchingScreen && Input.GetMouseButtonUp (0) && backButtonImage.HitTest (Input.mousePosition)){					
			ControlBasics.PlaySound (audioClick);
			ControlBasics.touchingScreen = false; 
			gameControl.LoadLevelSelect(); //Wciœniêcie daje przejœcie do okna "LevelSelect".
		}
	}
}
