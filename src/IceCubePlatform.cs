using UnityEngine;

/// <summary>
/// Moves the platform up by the WaterRising object's own rise, after the same delay, so both stay
/// level in every mode.
/// </summary>
public class IceCubePlatform : MonoBehaviour {
	private float timePassed = 0;           //Zmienna przechowuj¹ca up³yw czasu od pocz¹tku gry.

	private float waterHeight;				// The water's height when the platform last followed it.
	private float timeTillStart = 5.0f;		//Zmienna przechowuj¹ca czas, po którym zacznie wzrastaæ poziom wody(Najlepiej aby by³ równy czasowi animacji prulania wody).

	private ControlBasics gameControl; 		//Skrypt zarz¹dcy
	private WaterRising water;				//Zmienna wskazuj¹ca na skrypt "WaterRising".

	/// <summary>
	/// Inicjalizacja skryptu (wykonana tylko raz na razu).
	/// </summary>
	void Start () {
		GameObject gameControlObject = GameObject.FindWithTag ("gameControl"); //Dostêp do skrptu "gameControl"
		gameControl = gameControlObject.GetComponent (typeof(ControlBasics)) as ControlBasics;
		
		GameObject waterObject = GameObject.FindWithTag("WaterRising");  //Dostêp do objektu typu "WaterRising".
		water = waterObject.GetComponent(typeof(WaterRising)) as WaterRising; //Zmienna water wskazuje na obiekt typu "WaterRising".
		// The delay is copied once at start, so later changes on the water object are not
		// followed.
		waterHeight = water.transform.position.y;
		timeTillStart = water.timeTillStart;	//Przepisanie wartoœci, po którym zacznie wzrastaæ poziom wody.
	}
	
	/// <summary>
	/// Sprawdzanie czy zaszy³y coœ zmiany (wykonywane raz na klatkê).
	/// </summary>
	void Update(){
		if(gameControl.gameState == GameState.Playing && !gameControl.isPaused && water.isRising){ //Je¿eli skrypt "gameControl" wskazuje na trwaj¹c¹ grê...
      			
			timePassed += Time.deltaTime;
			// Clamping timePassed keeps the float from growing without bound once rising has
			// begun.
			if(timePassed >= timeTillStart){
				transform.Translate(new Vector3(0, water.transform.position.y - waterHeight, 0));
				waterHeight = water.transform.position.y;
				timePassed = timeTillStart;
			} 
		
			// Zeroing velocity every frame stops physics from pushing the platform off its
			// scripted path.
			rigidbody.velocity = new Vector3(0, 0, 0); //Zerowanie prêdkoœci.
      	
		}
	}
}
