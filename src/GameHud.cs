/*
 * Drives the in-level heads-up display: it slides in a level intro message, blinks the lives icon
 * when the life count changes, animates an achievement banner, and runs the pause menu with its
 * sound, music and vibration toggles and the game-over and results panels. Start links to the
 * ControlBasics component on the object tagged "gameControl" and to the PlayerStats in the scene.
 * Every later frame polls their state instead of being told of changes. FixedUpdate does the
 * fixed-step motion and the lives blink, while Update reads taps, advances shared tick counters
 * about every tenth of a second, counts up the final score and switches each panel on or off. Many
 * images are switched off at the top of their block in Update and switched back on only when the
 * current game state needs them, so their visibility is rebuilt every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameHud : MonoBehaviour 
{
    /// <summary>
    /// Clips handed to ControlBasics.PlaySound: the click for buttons and toggles, countSound for
    /// the score count-up, pickupSound for the gold star and crashSound for the ice effect.
    /// </summary>
    public AudioClip audioClick; 
    public AudioClip pickupSound; 
    public AudioClip countSound; 
    public AudioClip crashSound; 

    //progress bar
    public GUITexture progressImage;
    public GUITexture progressSelectorImage;
    public Vector3 positionMargin;
    /// <summary>
    /// Screen positions indexed by ControlBasics.currentLevelNumber; the results screen puts the
    /// selector image at the current level's entry plus positionMargin, so the list needs an entry
    /// for every level number that can reach that screen, or the index throws.
    /// </summary>
    public List <Vector3> coordsLocksList = new List <Vector3>();

    //hud images
    public GUITexture powerupJumpImage;
    public GUITexture achievementsImage;
    public GUITexture pausedBgImage;
    public GUITexture endBgImage;
    public GUITexture pausedButtonImage;
    public GUITexture emptyStarImage;
    public GUITexture silverStarImage;
    public GUITexture middleStarImage;
    public GUITexture goldStarImage;
    public GUITexture buttonResume;
    public GUITexture buttonReload;
    public GUITexture buttonExit;

    /// <summary>
    /// Its texture is chosen each FixedUpdate from lifeDead and life0 to life3 by the player's life
    /// count, and swapped to the previous count's image during the blink.
    /// </summary>
    public GUITexture lifesImages;
    public Texture lifeDead;
    public Texture life0;
    public Texture life1;
    public Texture life2;
    public Texture life3;

    public GUITexture soundOnImage;
    public GUITexture soundOffImage;
    public GUITexture musicOnImage;
    public GUITexture musicOffImage;
    public GUITexture vibOnImage;
    public GUITexture vibOffImage;
    public GUITexture gearOnImage;
    public GUITexture gearOffImage;

    //settings
    private bool isSettingsVisible = false;
    /// <summary>
    /// Per-frame step of the settings slide, scaled by Time.fixedDeltaTime * 50; with a
    /// fixedDeltaTime of 0.02 that scale is 1, so each frame moves an icon 0.007 in y.
    /// </summary>
    public float moveSpeed = 0.007f;

    //hud text
    public GUIText lifesText;
    public GUIText finalScoreText;
    public GUIText pointsText;
    public GUIText achievementText;   
    public GUIText getReadyText;
    public GUIText extraScoreLivesText;
    public GUIText extraScoreModeText;
    public GUIText scoreEnemiesText;
    public GUIText scoreBlocksText;
    public GUIText scorePickupsText;
    private string currentLevelName = string.Empty;

    public GameObject endLevelParticlePrefab;
    public GameObject endLevelParticleIcePrefab;
    
    
    private PlayerStats playerInfo;
    private ControlBasics gameControl;
    
    /// <summary>
    /// Score shown on the results screen; Update raises it toward playerInfo.finalPoints in steps
    /// so the total counts up, and the star choice reads this value, not the final score.
    /// </summary>
    private int finalPointsToShow = 0;

    /// <summary>
    /// Counts ticks since an achievement was shown: below achievementDuration the banner and its
    /// text are visible, below 10 they slide down, and between 30 and the duration they slide back
    /// up. Starting at 40, the same as the default duration, keeps the banner hidden until the
    /// timer is set lower.
    /// </summary>
    public float achievementTimer = 40;
    public int achievementDuration = 40;
    public string achivementName = string.Empty;

    /// <summary>
    /// Seconds gathered toward the next tick of the timers advanced in Update.
    /// </summary>
    private float timePassed;
    /// <summary>
    /// Gold score of the loaded level, read once in Start.
    /// </summary>
    private int goldScore;

    /// <summary>
    /// Ticks since the level began, used only for the intro text; held at 45 once the text is
    /// hidden.
    /// </summary>
    private int getReadyTimer = 0;

    /// <summary>
    /// Make each end-of-level particle effect and its sound start only once per results screen.
    /// </summary>
    private bool wasGoldStarParticleInstanced;
    private bool wasIceStarParticleInstanced;

    //life up / down effect
    private int lifeChangeCounter;
    private int lifeTypeShow;
    private bool lifesIncrease;
    /// <summary>
    /// Life count seen on the previous fixed step; starting at 2 means a player who begins with
    /// another count also triggers a blink on the first step.
    /// </summary>
    private int lastLifeCount = 2;

    /// <summary>
    /// Ticks to wait after entering GameOver before the game-over panel appears.
    /// </summary>
    private int gameOverCounter = 15;
 
    /// <summary>
    /// Links the HUD to the game controller and player stats, reads the level's gold score and
    /// display name by the loaded scene name, and hides the extra score texts and the level
    /// progress images until the results screen turns them on.
    /// </summary>
    void Start () 
    {
        GameObject gameControlObj = GameObject.FindWithTag ("gameControl");
        gameControl = (ControlBasics)gameControlObj.GetComponent (typeof(ControlBasics));
        playerInfo = (PlayerStats)FindObjectOfType(typeof(PlayerStats));
        if (!playerInfo)
        {
            Debug.Log("No link to player's state manager.");
        }

        goldScore = LevelsController.GetLevelGoldScore(Application.loadedLevelName);
        currentLevelName = LevelsController.GetLevelName(Application.loadedLevelName);

        getReadyText.text = currentLevelName + " Get ready";


        this.extraScoreLivesText.enabled = false;
        this.extraScoreModeText.enabled = false;
        this.progressImage.enabled = false;
        this.progressSelectorImage.enabled = false;
    }

    /// <summary>
    /// Marks the game paused when the application goes to the background, so the pause menu can
    /// show on return. gameControl is looked up here when still null, so the callback works even if
    /// it runs before Start has set it.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (gameControl == null)
        {
            GameObject gameControlObj = GameObject.FindWithTag("gameControl"); 
            gameControl = (ControlBasics)gameControlObj.GetComponent(typeof(ControlBasics));
        }

        // Only going to the background pauses; the call on start and on resume does not.
        if (pauseStatus)
        {
            gameControl.isPaused = true;
        }
    }

	/// <summary>
	/// Runs the fixed-step animations: the sliding intro text, the lives blink and lives icon, and
	/// the achievement banner slide, all from state that Update and other components change.
	/// </summary>
	void FixedUpdate ()
	{	
		// Slides the intro text right by 0.03 per step until its x reaches 0.5, then pins it
		// there; from x 0.45 it moves to 0.48, then to about 0.51, and the next step pins it back
		// at 0.5.
		if (getReadyText.transform.position.x < 0.5f)
		{
			getReadyText.transform.Translate(new Vector3(0.03f, 0f, 0f));
		}
		else
		{
			getReadyText.transform.position = new Vector3(0.5f, getReadyText.transform.position.y, getReadyText.transform.position.z);
		}

		// getReadyTimer is advanced in Update about every 0.1 seconds, so the text turns to "GO!"
		// after roughly 2.5 seconds; the equality test fires only on the tick where the count is
		// 25.
		if (getReadyTimer == 25)
		{
			getReadyText.text = "GO!";
			getReadyText.transform.localScale = new Vector3(0.25f, 0.38f, 1.0f);
		}

		// Once past 45 the text is hidden and the count is put back to 45, so it keeps cycling
		// between 45 and 46 and never reaches 25 again.
		if (getReadyTimer > 45)
		{
			this.getReadyText.enabled = false;
			getReadyTimer = 45;
		}

        // A change in life count starts the blink: 80 fixed steps, lifeTypeShow starting at 10,
        // and the direction remembered to pick the previous image.
        if (lastLifeCount != playerInfo.lives)
        {
            //player died or was given a life
            lifeChangeCounter = 80;
            lifeTypeShow = 10;

            if (lastLifeCount > playerInfo.lives)
            {
                //life lost
                lifesIncrease = false;
            }
            else
            {
                //life gained
                lifesIncrease = true;
            }
        }

        //life up && down effect 
        if (lifeChangeCounter > 0)
        {
            //blink life states   
            lifeChangeCounter--;
            // lifeTypeShow drops at counts 72, 64 and so on down to 0, ten drops in all, so it
            // reaches 0 just as the counter does; the even values 10, 8, 6, 4 and 2 each cover
            // about 8 steps of the previous image, alternating with 8 steps of the current one.
            if (lifeChangeCounter % 8 == 0)
            {
                lifeTypeShow--;
            }
        }

        // While achievementTimer is below 10 the banner image moves down 0.01 per step; between 10
        // and 30 neither block runs, so it rests where it is.
        if (this.achievementTimer < 10)
        {
			if(this.achievementsImage.transform.localPosition.y > -5.08f)
			{
				this.achievementsImage.transform.Translate(new Vector3(0.0f, -0.01f, 0.0f));
			}
        }

        // Between 30 and achievementDuration the image moves back up 0.01 per step.
        if (this.achievementTimer > 30.0f && this.achievementTimer < this.achievementDuration)
        {
			if(this.achievementsImage.transform.localPosition.y < -4.91f)
			{
				this.achievementsImage.transform.Translate(new Vector3(0.0f, 0.01f, 0.0f));
			}
        }


		// Keeps the image's y within -5.08 to -4.91 whatever the moves did; a step from -4.915 to
		// -4.905 is set back to -4.91.
		if(this.achievementsImage.transform.localPosition.y > -4.91f)
		{
			this.achievementsImage.transform.localPosition = new Vector3(this.achievementsImage.transform.localPosition.x, -4.91f, this.achievementsImage.transform.localPosition.z);
		}
		if(this.achievementsImage.transform.localPosition.y < -5.08f)
		{
			this.achievementsImage.transform.localPosition = new Vector3(this.achievementsImage.transform.localPosition.x, -5.08f,  this.achievementsImage.transform.localPosition.z);
		}

		// The text follows the same schedule as the image with limits 0.01 lower, -5.09 to -4.92,
		// so it keeps its offset from the image.
		if (this.achievementTimer < 10)
		{
			if(this.achievementText.transform.localPosition.y > -5.09f)
			{
				this.achievementText.transform.Translate(new Vector3(0.0f, -0.01f, 0.0f));
			}
		}

		if (this.achievementTimer > 30.0f && this.achievementTimer < this.achievementDuration)
		{
			if(this.achievementText.transform.localPosition.y < -4.92f)
			{
				this.achievementText.transform.Translate(new Vector3(0.0f, 0.01f, 0.0f));
			}
		}

		if(this.achievementText.transform.localPosition.y > -4.92f)
		{
			this.achievementText.transform.localPosition = new Vector3(this.achievementText.transform.localPosition.x, -4.92f, this.achievementText.transform.localPosition.z);
		}
        if(this.achievementText.transform.localPosition.y < -5.09f)
        {
            this.achievementText.transform.localPosition = new Vector3(this.achievementText.transform.localPosition.x, -5.09f, this.achievementText.transform.localPosition.z);
        }

        // Sets the base lives image for the current count, lifeDead for -1 and life0 to life3 for
        // 0 to 3; any other count leaves the last texture in place.
        if (playerInfo.lives == -1)
        {
            lifesImages.texture = lifeDead;
        }
        else if (playerInfo.lives == 0)
        {
            this.lifesImages.texture = life0;
        }
        else if (playerInfo.lives == 1)
        {
            this.lifesImages.texture = life1;
        }
        else if (playerInfo.lives == 2)
        {
            this.lifesImages.texture = life2;
        }
        else if (playerInfo.lives == 3)
        {
            this.lifesImages.texture = life3;
        }

        //life up && down effect 
        if (lifeTypeShow > 0 && lifeTypeShow % 2 == 0)
        {
            //show the previous life count
            if (lifesIncrease == true)
            {
                if (playerInfo.lives == 1)
                {
                    lifesImages.texture = life0;
                }
                else if (playerInfo.lives == 2)
                {
                    lifesImages.texture = life1;
                }
                else if (playerInfo.lives == 3)
                {
                    lifesImages.texture = life2;
                }
            }    
            else
            {
                if (playerInfo.lives == -1)
                {
                     lifesImages.texture = life0;
                }   
                else if (playerInfo.lives == 0)
                {
                    lifesImages.texture = life1;
                }   
                else if (playerInfo.lives == 1)
                {
                    lifesImages.texture = life2;
                }   
                else if (playerInfo.lives == 2)
                {
                    lifesImages.texture = life3;
                }   
            }
                   
        }
        
        // Stored after drawing so a change is detected on one step only.
        lastLifeCount = playerInfo.lives;
	}

    /// <summary>
    /// Reads taps and rebuilds HUD visibility each frame. The settings panel runs first, then the
    /// tick counters, the score count-up, the points and achievement texts, the pause button and
    /// menu, the end-of-level panels and the jump powerup icon; later blocks switch on buttons an
    /// earlier block switched off, so this order decides what is shown.
    /// </summary>
    void Update()
    {
        //settings
        if (gameControl.isPaused == true && gameControl.gameState == GameState.Playing)
        {
            //show settings button
            //gear
            if (ControlBasics.touchingScreen && gearOnImage.enabled && Input.GetMouseButtonUp(0) && gearOnImage.HitTest(Input.mousePosition))
            {
                // Clearing the shared touch flag consumes this release, so the gear-off branch and
                // the toggle taps further down, which also require the flag, cannot act on the
                // same release.
                ControlBasics.touchingScreen = false;
                isSettingsVisible = false;
                //gear off
                ControlBasics.PlaySound(audioClick);
            }   
            else if (ControlBasics.touchingScreen && gearOffImage.enabled && Input.GetMouseButtonUp(0) && gearOffImage.HitTest(Input.mousePosition))
            {
                ControlBasics.touchingScreen = false;
                isSettingsVisible = true;
                //gear on
                ControlBasics.PlaySound(audioClick);
            }   

            // Each of the six icons slides up by moveSpeed * Time.fixedDeltaTime * 50 per frame to
            // its row, vibration highest at 0.5117, music at 0.3617 and sound at 0.2158, then is
            // pinned just past the threshold so the test stops moving it.
            if (isSettingsVisible == true)
            {
                //sounds
                if (this.vibOnImage.transform.position.y < 0.5117f)
                {
                    this.vibOnImage.transform.Translate(0, moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.vibOnImage.transform.position = new Vector3(vibOnImage.transform.position.x, 0.5117151f, vibOnImage.transform.position.z);
                }

                if (this.vibOffImage.transform.position.y < 0.5117f)
                {
                    this.vibOffImage.transform.Translate(0, moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.vibOffImage.transform.position = new Vector3(vibOffImage.transform.position.x, 0.5117151f, vibOffImage.transform.position.z);
                }

                if (this.musicOnImage.transform.position.y < 0.3617f)
                {
                    this.musicOnImage.transform.Translate(0, moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.musicOnImage.transform.position = new Vector3(musicOnImage.transform.position.x, 0.3617151f, musicOnImage.transform.position.z);
                }

                if (this.musicOffImage.transform.position.y < 0.3617f)
                {
                    this.musicOffImage.transform.Translate(0, moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.musicOffImage.transform.position = new Vector3(musicOffImage.transform.position.x, 0.3617151f, musicOffImage.transform.position.z);
                }

                if (this.soundOnImage.transform.position.y < 0.2158f)
                {
                    this.soundOnImage.transform.Translate(0, moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.soundOnImage.transform.position = new Vector3(soundOnImage.transform.position.x, 0.2158569f, soundOnImage.transform.position.z);
                }

                if (this.soundOffImage.transform.position.y < 0.2158f)
                {
                    this.soundOffImage.transform.Translate(0, moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.soundOffImage.transform.position = new Vector3(soundOffImage.transform.position.x, 0.2158569f, soundOffImage.transform.position.z);
                }
            }
            else
            {
                // With the panel closed all six slide back down to y 0.07 at the same rate and are
                // pinned there.
                if (this.vibOnImage.transform.position.y > 0.0700000f)
                {
                    this.vibOnImage.transform.Translate(0, -moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.vibOnImage.transform.position = new Vector3(vibOnImage.transform.position.x, 0.0700000f, vibOnImage.transform.position.z);
                }

                if (this.vibOffImage.transform.position.y > 0.0700000f)
                {
                    this.vibOffImage.transform.Translate(0, -moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.vibOffImage.transform.position = new Vector3(vibOffImage.transform.position.x, 0.0700000f, vibOffImage.transform.position.z);
                }

                if (this.musicOnImage.transform.position.y > 0.0700000f)
                {
                    this.musicOnImage.transform.Translate(0, -moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.musicOnImage.transform.position = new Vector3(musicOnImage.transform.position.x, 0.0700000f, musicOnImage.transform.position.z);
                }

                if (this.musicOffImage.transform.position.y > 0.0700000f)
                {
                    this.musicOffImage.transform.Translate(0, -moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.musicOffImage.transform.position = new Vector3(musicOffImage.transform.position.x, 0.0700000f, musicOffImage.transform.position.z);
                }

                if (this.soundOnImage.transform.position.y > 0.0700000f)
                {
                    this.soundOnImage.transform.Translate(0, -moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.soundOnImage.transform.position = new Vector3(soundOnImage.transform.position.x, 0.0700000f, soundOnImage.transform.position.z);
                }

                if (this.soundOffImage.transform.position.y > 0.0700000f)
                {
                    this.soundOffImage.transform.Translate(0, -moveSpeed * Time.fixedDeltaTime * 50, 0);
                }
                else
                {
                    this.soundOffImage.transform.position = new Vector3(soundOffImage.transform.position.x, 0.0700000f, soundOffImage.transform.position.z);
                }
            }
            //restore
            if (ControlBasics.soundOnOff == 1)
            {
                // Each on/off pair shows the on image only when its flag is 1; any other value,
                // such as the 2 written on a tap below, shows the off image. The images are
                // enabled here before the tap checks, so a tap tests the images shown this frame.
                this.soundOnImage.enabled = (true);
                this.soundOffImage.enabled = (false);    
            }
            else
            {
                this.soundOnImage.enabled = false;
                this.soundOffImage.enabled = true;    
            }

            if (ControlBasics.musicOnOff == 1)
            {
                this.musicOnImage.enabled = true;
                this.musicOffImage.enabled = false;    
            }
            else
            {
                this.musicOnImage.enabled = false;
                this.musicOffImage.enabled = true;    
            }

            if (ControlBasics.vibrateOnOff == 1)
            {
                this.vibOnImage.enabled = true;
                this.vibOffImage.enabled = false;    
            }
            else
            {
                this.vibOnImage.enabled = false;
                this.vibOffImage.enabled = true;    
            }

            if (isSettingsVisible == true)
            {
                // The gear-on image shows while the panel is open, so tapping it closes the panel
                // and tapping gear-off opens it.
                this.gearOnImage.enabled = true;
                this.gearOffImage.enabled = false;    
            }
            else
            {
                this.gearOnImage.enabled = false;
                this.gearOffImage.enabled = true;
            }
        }
        else
        {
            // Outside a paused Playing state every settings image is hidden; isSettingsVisible and
            // the icon positions are kept.
            this.gearOnImage.enabled = false;
            this.gearOffImage.enabled = false;
            this.vibOffImage.enabled = false;
            this.vibOnImage.enabled = false;
            this.musicOffImage.enabled = false;
            this.musicOnImage.enabled = false;
            this.soundOnImage.enabled = false;
            this.soundOffImage.enabled = false;
        }

        // Toggle taps write 2 for off and 1 for on, both to PlayerPrefs, which persists them, and
        // to the static flags the block above reads next frame. Tapping an on image turns that
        // setting off. The enabled checks limit these taps to when the icons are showing, which
        // needs a paused Playing state.
        if (isSettingsVisible == true && gameControl.isPaused == true)
        {
            if (ControlBasics.touchingScreen && musicOnImage.enabled && Input.GetMouseButtonUp(0) && musicOnImage.HitTest(Input.mousePosition))
            {
                ControlBasics.touchingScreen = false;
                PlayerPrefs.SetInt("Music_on_off", 2);  
                ControlBasics.musicOnOff = 2; 
                ControlBasics.PlaySound(audioClick);
            }   
            else if (ControlBasics.touchingScreen && musicOffImage.enabled && Input.GetMouseButtonUp(0) && musicOffImage.HitTest(Input.mousePosition))
            {
                ControlBasics.touchingScreen = false;
                PlayerPrefs.SetInt("Music_on_off", 1);  
                ControlBasics.musicOnOff = 1;       
                ControlBasics.PlaySound(audioClick);
            }   

            if (ControlBasics.touchingScreen && soundOnImage.enabled && Input.GetMouseButtonUp(0) && soundOnImage.HitTest(Input.mousePosition))
            {
                ControlBasics.touchingScreen = false;
                PlayerPrefs.SetInt("Sound_on_off", 2);  
                ControlBasics.soundOnOff = 2; 
            }   
            else if (ControlBasics.touchingScreen && soundOffImage.enabled && Input.GetMouseButtonUp(0) && soundOffImage.HitTest(Input.mousePosition))
            {
                ControlBasics.touchingScreen = false;
                PlayerPrefs.SetInt("Sound_on_off", 1);  
                ControlBasics.soundOnOff = 1;       
                ControlBasics.PlaySound(audioClick);
            } 

            if (ControlBasics.touchingScreen && vibOnImage.enabled && Input.GetMouseButtonUp(0) && vibOnImage.HitTest(Input.mousePosition))
            {
                ControlBasics.touchingScreen = false;
                PlayerPrefs.SetInt("Vibrate_on_off", 2);  
                ControlBasics.vibrateOnOff = 2;
                ControlBasics.PlaySound(audioClick);
            }   
            else if (ControlBasics.touchingScreen && vibOffImage.enabled && Input.GetMouseButtonUp(0) && vibOffImage.HitTest(Input.mousePosition))
            {
                ControlBasics.touchingScreen = false;
                PlayerPrefs.SetInt("Vibrate_on_off", 1);  
                ControlBasics.vibrateOnOff = 1;      
                ControlBasics.PlaySound(audioClick);

                // Vibrates the device once as feedback when vibration is switched back on.
                ControlBasics.VibrateDevice();
            }
        }

        // When more than 0.1 seconds have gathered, the sum is reset to zero and the excess is
        // dropped, so a tick lasts at least 0.1 seconds and at most one tick happens per frame.
        // Each tick advances the achievement and intro timers and, during GameOver, counts
        // gameOverCounter down from 15, stopping at 0.
        timePassed += Time.deltaTime;
        if (timePassed > 0.1f)
        {
            timePassed = 0f;

            //increment achievement timer
            achievementTimer += 1f;

            getReadyTimer += 1;

            //count down before showing the game over panel
            if (gameControl.gameState == GameState.GameOver && gameOverCounter > 0)
                gameOverCounter --;
        }

        // Each frame in ScreenResults adds 50 while more than 1000 points remain and 10 after
        // that, playing countSound when the shown value is a multiple of 100 before the step. For
        // 1235 final points it climbs 0, 50 up to 250 in steps of 50, then 260 up to 1240 in steps
        // of 10, and the clamp below sets 1240 back to 1235.
        if (gameControl.gameState == GameState.ScreenResults)
        {
            if (playerInfo.finalPoints > finalPointsToShow)
            {
                int numToIncrement = 0;
                if (playerInfo.finalPoints - finalPointsToShow > 1000)
                {
                    numToIncrement = 50;
                }
                else
                {
                    numToIncrement = 10;
                }

                if (playerInfo.finalPoints > finalPointsToShow && finalPointsToShow % 100 == 0)
                {
                    ControlBasics.PlaySound(countSound);
                }


                finalPointsToShow += numToIncrement;
            }
            
        }
        // The clamp runs in every state, so the shown value never stays above finalPoints at the
        // end of a frame.
        if (playerInfo.finalPoints < finalPointsToShow)
        {
            finalPointsToShow = playerInfo.finalPoints;
        }

        this.pointsText.text = "Points: " + playerInfo.points;

        if (achievementTimer < achievementDuration)
        {
            this.achievementsImage.enabled = true;
            this.achievementText.enabled = true;
            this.achievementText.text = achivementName;
        }
        else
        {
            this.achievementsImage.enabled = false;
            this.achievementText.enabled = false;
        }

        //if game is in gameplay
        if (!gameControl.isPaused && Input.GetMouseButtonDown(0) && pausedButtonImage.HitTest(Input.mousePosition))
        {  
            gameControl.isPaused = true;
            ControlBasics.PlaySound(audioClick);
        }

        // Menu buttons and background are hidden each frame and shown again only while paused
        // during Playing; the end-of-level panels below re-enable the same buttons, so this reset
        // has to run before them.
        this.buttonResume.enabled = false;
        this.buttonReload.enabled = false;
        this.buttonExit.enabled = false;
        this.pausedBgImage.enabled = false;
        if (gameControl.isPaused == true && gameControl.gameState == GameState.Playing)
        {
            this.pausedBgImage.enabled = true;
            this.buttonResume.enabled = true;
            this.buttonReload.enabled = true;
            this.buttonExit.enabled = true;

            if (Input.GetMouseButtonDown(0) && buttonResume.HitTest(Input.mousePosition))
            {
                ControlBasics.PlaySound(audioClick);
                gameControl.Resume();
            }

            if (Input.GetMouseButtonDown(0) && buttonReload.HitTest(Input.mousePosition))
            {
                ControlBasics.PlaySound(audioClick);
                ControlBasics.touchingScreen = false;
                gameControl.RestartLevel();
            }

            if (Input.GetMouseButtonDown(0) && buttonExit.HitTest(Input.mousePosition))
            {
                ControlBasics.PlaySound(audioClick);
                ControlBasics.touchingScreen = false;
                gameControl.LoadLevelSelect();
            }
        }


        // End-of-level images and score texts are hidden every frame and re-enabled below only for
        // GameOver after its countdown or for ScreenResults.
        this.goldStarImage.enabled = false;
        this.middleStarImage.enabled = false;
        this.silverStarImage.enabled = false;
        this.emptyStarImage.enabled = false;
        this.endBgImage.enabled = false;
        this.finalScoreText.enabled = false;
        this.scoreEnemiesText.enabled = false;
        this.scoreBlocksText.enabled = false;
        this.scorePickupsText.enabled = false;

        //show end level panels -> final game states
        if (gameControl.gameState != GameState.Playing)
        {
            // The game-over panel waits for gameOverCounter to reach 0, at least 15 ticks or 1.5
            // seconds after GameOver begins, and reuses the pause menu's reload and exit buttons.
            if (gameControl.gameState == GameState.GameOver  && gameOverCounter == 0)
            {
                this.finalScoreText.enabled = true;
                this.finalScoreText.text = "game over";
                this.emptyStarImage.enabled = true;
                this.buttonReload.enabled = true;
                this.buttonExit.enabled = true;
                this.endBgImage.enabled = true;

                if (Input.GetMouseButtonDown(0) && buttonReload.HitTest(Input.mousePosition))
                {
                    ControlBasics.PlaySound(audioClick);
                    gameControl.RestartLevel();
                }

                if (Input.GetMouseButtonDown(0) && buttonExit.HitTest(Input.mousePosition))
                {
                    ControlBasics.PlaySound(audioClick);
                    ControlBasics.touchingScreen = false;
                    gameControl.LoadLevelSelect();
                }
            }

            if (gameControl.gameState == GameState.ScreenResults)
            {
                // The resume button is reused here: a press on it calls NextLevel.
                this.buttonResume.enabled = true;
                this.finalScoreText.enabled = true;
                this.progressImage.enabled = true;
                this.progressSelectorImage.enabled = true;

                this.progressSelectorImage.transform.position = coordsLocksList[ControlBasics.currentLevelNumber] + positionMargin;

                this.scoreEnemiesText.enabled = true;
                this.scoreBlocksText.enabled = true;
                this.scorePickupsText.enabled = true;
                this.scoreEnemiesText.text = "Enemies x " + playerInfo.numEnemies + " |  " + playerInfo.scoreEnemies;
                this.scoreBlocksText.text = "Blocks x " + playerInfo.numBlocks + "  | " + playerInfo.scoreBlocks;
                this.scorePickupsText.text = "Pickups x " + playerInfo.numPickups + "  | " + playerInfo.scorePickups;

                this.finalScoreText.text = finalPointsToShow + " pts";

                this.buttonReload.enabled = true;
                this.buttonExit.enabled = true;

                this.endBgImage.enabled = true;
               
                if (Input.GetMouseButtonDown(0) && buttonReload.HitTest(Input.mousePosition))
                {
                    ControlBasics.PlaySound(audioClick);
                    gameControl.RestartLevel();
                }

                if (Input.GetMouseButtonDown(0) && buttonExit.HitTest(Input.mousePosition))
                {
                    ControlBasics.PlaySound(audioClick);
                    ControlBasics.touchingScreen = false;
                    gameControl.LoadLevelSelect();
                }
                if (Input.GetMouseButtonDown(0) && buttonResume.HitTest(Input.mousePosition))
                {
                    ControlBasics.PlaySound(audioClick);
                    gameControl.NextLevel();
                }

                // Stars follow the counting value, so they change as the score climbs: gold from
                // goldScore up, the middle star from 75 percent of it, the silver star below that.
                // With a goldScore of 2000 the middle star shows from 1500 and gold from 2000. The
                // last test always holds when reached, since the value is already below goldScore.
                if (finalPointsToShow >= goldScore)
                {
                    // The gold star grows by 0.01 in x and 0.016 in y per frame until its x scale
                    // reaches 0.2; the scale is not reset here, so it stays grown.
                    if (goldStarImage.transform.localScale.x < 0.2)
                    {
                        goldStarImage.transform.localScale = new Vector3(goldStarImage.transform.localScale.x + 0.01f, goldStarImage.transform.localScale.y + 0.016f, goldStarImage.transform.localScale.z);
                    }

                    this.silverStarImage.enabled = false;
                    this.middleStarImage.enabled = false;
                    this.goldStarImage.enabled = true;

                    // The flag limits the gold particle and its sound to the first frame the gold
                    // star appears; the particle is placed 0.8 along world z from the main
                    // camera's position.
                    if (wasGoldStarParticleInstanced == false)
                    {
                        ControlBasics.PlaySound(pickupSound);
                        Instantiate(endLevelParticlePrefab, Camera.mainCamera.transform.position + new Vector3(0.0f, 0.0f, 0.8f), Camera.mainCamera.transform.rotation);

                        wasGoldStarParticleInstanced = true;
                    }
                }
                else if (finalPointsToShow >= goldScore - goldScore * 0.25f)
                {
                    this.middleStarImage.enabled = true;
                    this.silverStarImage.enabled = false;
                    this.goldStarImage.enabled = false;
                }
                else if (finalPointsToShow < goldScore)
                {
                    this.silverStarImage.enabled = true;
                    this.goldStarImage.enabled = false;
                    this.middleStarImage.enabled = false;
                }

                // Once the count has finished and no gold effect has played, the ice particle and
                // crash sound play once. The gold check runs first in the same frame, so a count
                // that reaches gold on its last step has already set the gold flag and skips the
                // ice effect.
                if (finalPointsToShow >= playerInfo.finalPoints && wasIceStarParticleInstanced == false && wasGoldStarParticleInstanced == false)
                {
                    Instantiate(endLevelParticleIcePrefab, Camera.mainCamera.transform.position + new Vector3(0.0f, 0.0f, 0.8f), Camera.mainCamera.transform.rotation);

                    wasIceStarParticleInstanced = true;
                    ControlBasics.PlaySound(crashSound);
                }

                //show gameplay mode scores
                if (ControlBasics.gameplayMode == GameplayMode.EasyFast || ControlBasics.gameplayMode == GameplayMode.NormalPlay)
                {
                    //show only while not loading
                    if (gameControl.isLoading == false)
                    {
                        this.extraScoreModeText.enabled = true;
                        this.extraScoreModeText.text = "+2x points";
                        // The scale pulses with the cosine of fixed time: (1 + cos) runs from 0 to
                        // 2, so x swings between 0.18 and 0.22 and y between 0.26 and 0.36, one
                        // cycle about every 6.28 seconds.
                        this.extraScoreModeText.transform.localScale = new Vector3((1.0f + Mathf.Cos(Time.fixedTime)) * 0.02f + 0.18f, (1.0f + Mathf.Cos(Time.fixedTime)) * 0.05f + 0.26f, 1.0f);
                    }
                }
                //show remaining life score
                this.extraScoreLivesText.enabled = true;
                // The lives bonus reads as GetRemainingLifes() times lifesLeftMulti; 2 remaining
                // with a multiplier of 500 shows "lives+1000".
                this.extraScoreLivesText.text = "lives+" + playerInfo.GetRemainingLifes() * playerInfo.lifesLeftMulti;
                this.extraScoreLivesText.transform.localScale = new Vector3((1.0f + Mathf.Cos(Time.fixedTime)) * 0.02f + 0.18f, (1.0f + Mathf.Cos(Time.fixedTime)) * 0.05f + 0.26f, 1.0f);
            }
        }

        // The jump powerup icon mirrors the player's flag each frame.
        if (playerInfo.isPoweruppedJump)
        {
            this.powerupJumpImage.enabled = true;
        }
        else
        {
            this.powerupJumpImage.enabled = false;
        }
    }
    
}
