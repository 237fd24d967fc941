using UnityEngine;

/// <summary>
/// Level exit: on player contact it ends the level, scores it and grants achievements, then plays
/// the finishing scene.
/// </summary>
public class LevelFinish : MonoBehaviour {
	private ControlBasics gameControl; 
	private PlayerStats playerStats; 
	private MeshAnimation animation3d; //Zmienna wskazuje na komponent "MeshAnimation", który odpowiada za animacje.
	public GameObject fireworks;
	public GameObject bubble;
	private int timer = 0;
	public bool middleFinish = false;
	public AudioClip fireworksSound;
	
	/// <summary>
	/// Inicjalizacja skryptu (wykonana tylko raz na razu).
	/// </summary>
	void Start () {
		GameObject gameControlObject = GameObject.FindWithTag ("gameControl"); //Dostêp do skrptu "gameControl".
		gameControl = gameControlObject.GetComponent(typeof(ControlBasics)) as ControlBasics;
		
		GameObject playerObject = GameObject.FindWithTag ("Player"); //Dostêp do skrptu "Player".
		playerStats = playerObject.GetComponent(typeof(PlayerStats)) as PlayerStats;
		
		//Animacja pingwina.
		animation3d = transform.GetComponentInChildren(typeof(MeshAnimation)) as MeshAnimation;
		
		//«cianka 
		if(middleFinish){
			bubble.transform.localScale = new Vector3(0, 0, 0);
		}
	}
	
	/// <summary>
	/// Wykonwane raz na 0.02 s.
	/// </summary>
	private void FixedUpdate(){
		// Timer counts fixed steps, about 0.02 s each, so 60 ticks is roughly 1.2 s and the whole
		// scene is frame-rate independent.
		if(!middleFinish){
			if(gameControl.gameState == GameState.ScreenResults){
				if(timer>50 && timer<120){
					if(timer > 60){ 	// odwleczenie animacji 
						if(!animation3d.animation.IsPlaying("hugloop")){ //Je¿eli animacja "hugloop" nie zosta³a odtworzona
							animation3d.animation.Play("hug"); //Zapuæ animacje "hug"
						}
						// Queueing hugloop after hug makes the loop follow once the single hug
						// finishes.
						animation3d.animation.PlayQueued("hugloop"); 
					}
					if(animation3d.transform.eulerAngles.y>45f){ 
						animation3d.transform.Rotate(0,-7,0); 	
					}
				}
				if(timer>120 && timer<150){
					// Turning by 7 degrees stops once the angle wraps below zero into the 300 to
					// 360 range.
					if(animation3d.transform.eulerAngles.y>0f && animation3d.transform.eulerAngles.y<300f){
						animation3d.transform.Rotate(0,-7,0); 
					}
				}
				if(timer>145 && timer<650){
					animation3d.transform.eulerAngles = new Vector3(0,0,0);
					animation3d.animation.Play("slowwalk");
					transform.Translate(new Vector3(-0.01f, 0.02f, 0.05f)); 
				}
				if(timer>650){
					transform.localScale = new Vector3(0, 0, 0); //Od razu zaburzyæ wszystkie obiekty 
				}
				timer++; //podobna liczba niezale¿na od klatek
				// A firework with sound spawns every 60 ticks at a random offset above and in
				// front of the exit.
				if(timer%60==0){ 	//co 60 tików
					ControlBasics.PlaySound (fireworksSound);
					Instantiate(fireworks, transform.position +new Vector3(0+Random.Range(0f,4f),2+Random.Range(0f,3f),4) , transform.rotation); //Tworzenie obiektów okreœlonego typu.
				}			
			}
		} else {
			if(gameControl.gameState == GameState.ScreenResults){
				// At a middle exit the bubble, hidden at start, appears about 1 s after the player
				// arrives.
				if(timer>50){ // Czas od wciœniêcia wylotu
					bubble.transform.localScale = new Vector3(1,1,1);
				}
				timer++;
				animation3d.animation.Play("idle");
			}
		}
	}
		
	/// <summary>
	/// Wykrywanie kolizji.
	/// </summary>
	private void OnTriggerEnter(Collider other){
		if (other.tag == "Player"){  //Je¿eli gracz dotrze do wylotu...
			if(middleFinish){
				gameControl.isMiddleFinished = true; //Warunek koñca po drodze.
			}
			gameControl.gameState = GameState.ScreenResults; //Koniec gry.
			
			AchievementsController.Earn("The beginning");
			if(ControlBasics.episodeName=="1"){
				AchievementsController.Earn("Hello Tundra");
			}
			
			// Mode 10 doubles points and mode 1 multiplies by 1.5 and truncates: 101 points gives
			// 151.
			if(ControlBasics.gameplayMode == 10){
				playerStats.finalPoints = playerStats.points*2; //Podwojenie punkty dla hardcore.
			} else if (ControlBasics.gameplayMode == GameplayMode.EasyFast){
				playerStats.finalPoints = ((int)(playerStats.points*1.5f)); //Wzrostanie o po³owê punkty dla high level.
			} else {
				playerStats.finalPoints = playerStats.points;
			}
			// Bonus per remaining life, e.g. 3 lives with lifesLeftMulti 100 adds 300.
			playerStats.finalPoints+=(playerStats.GetRemainingLifes())*playerStats.lifesLeftMulti; //Doda przez ka¿de pozstaj¹ce sercê x*lifesLeftMulti jako bonus za roborzenie ¿yciami.
			
			LevelsController.Finished(Application.loadedLevelName, playerStats.finalPoints); //Finalny wynik.
			
			// Counted after this run's score is stored, so the run that reaches a threshold counts.
			// Gold star thresholds are checked separately, so reaching 30 also grants the 10 and
			// 20 achievements.
			int goldStars = LevelsController.CountGoldStars();
			if(goldStars>=10){
				AchievementsController.Earn("10 gold scores");
			}
			if(goldStars>=20){
				AchievementsController.Earn("20 gold scores");
			}
			if(goldStars>=30){
				AchievementsController.Earn("30 gold scores");
			}
		}
	}
}
