/*
 * Runs a cave-and-level selection menu. Start reads the saved gameplay mode and last cave from
 * PlayerPrefs, gets episodes and levels from the LevelsController, and spawns one holder per
 * episode and per level. In demo builds it also records purchased episodes. FixedUpdate does all
 * per-tick work: it slides the background during a cave change, animates the intro image,
 * hit-tests taps to pick a level, eases the selector toward it, and sets star and button
 * visibility before launching levels or store actions. Each action needs
 * ControlBasics.touchingScreen and clears it, so later checks in the same tick ignore that tap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class LevelSelection : MonoBehaviour
{
	public AudioClip menuSwisch;
	public AudioClip menuCrush;
	public LevelSelectionButtons menuButtons;
	public List<Texture> caveTextures;
	
	public GUIText episodeNameText;
	public GUIText selectedLevelName;
	public GUIText selectedLevelScore;
	public GUITexture buttonPlay;
	public GUITexture buttonReplay;
	public GUITexture buttonRush;
	public GUITexture buttonSelector;
	public GUITexture buttonSelectorTop;
	public GUITexture buttonSelectorBottom;
	public GUITexture buttonGetMore;
	public GUITexture buttonBuyFull;
	public GUITexture buttonCasual;
	public GUITexture buttonMedium;
	public GUITexture buttonHard;
	public GUITexture buttonNextEpisode;
	public GUITexture buttonPrevEpisode;
	public GUITexture buttonNextEpisodeOff;
	public GUITexture buttonPrevEpisodeOff;
	public GUITexture introImage;
	public GUITexture stars1;
	public GUITexture stars2;
	public GUITexture stars3;
	
	public GameObject background;
	/// <summary>
	/// Lock positions indexed by a level's row in the cave; LoadLevelsByEpisode reads entry n for
	/// the nth level, so the list needs at least as many entries as the largest cave has levels.
	/// </summary>
	public List<Transform> coordsLocksList = new List<Transform>();
	public GameObject backgroundLeft;
	public GameObject backgroundRight;
	/// <summary>
	/// 0.5 means at rest; below 0.4 the background slides right, above 0.6 it slides left.
	/// ChangeEpisode's callers set 1.5 or -0.5 to start a slide.
	/// </summary>
	public float backgroundNewOffsetX = 0.5f;
	
	public GameObject levelCagePrefab;
	public GameObject episodePrefab;
	
	private LevelsController levelsController;
	private ControlBasics gameControl;
	
	public List<LevelClass> levels;
	
	private List<GameObject> levelHolders = new List<GameObject>();
	private List<GameObject> episodeHolders = new List<GameObject>();
	
	private int currentEpisode;
	
	private LevelClass selectedLevel;
	private LevelSelectionHolder selectedLevelHolder;
	/// <summary>
	/// Row height in viewport units, used both as the spacing between level holders and as the
	/// hit-test height of a row.
	/// </summary>
	public float verticalSize = 0.04f;
	public float horizontalSize = 0.1f;
	public float selectionMarginY = -0.1f;
	public float moveSpeed = 0.02f;
	private bool enableIntro = true;
	/// <summary>
	/// Counts down once per FixedUpdate while the intro runs: the image starts moving below 500, a
	/// tap can dismiss it below 450, and it ends at 0.
	/// </summary>
	private int introCounter = 600;
	private int numberOfEpisodes = 2;
	
	/// <summary>
	/// Reset to startOffset and raised by verticalSize per spawned level, so after loading it sits
	/// just past the top row; FixedUpdate compares the selector against it and startOffset to
	/// detect the ends.
	/// </summary>
	public float offsetY = 0.1f;
	private float startOffset;
	private bool isMoving;
	/// <summary>
	/// Index into levelHolders of the selected row, saved per cave under "MenuPos &lt;cave
	/// index&gt;".
	/// </summary>
	private int levelPos;
	private List<EpisodeClass> episodesList;
	private TapJoyController tapJoyCon;
	private string diffName = string.Empty;
	private string[] boughtEpisodesTitlesArray;
	
	/// <summary>
	/// Ticks left before purchases are read again; FixedUpdate counts it down and acts only while
	/// reloadEpisodes is set.
	/// </summary>
	public int reloadEpisodesTimer;
	public bool reloadEpisodes = false;
	
	private void Start()
	{
		// The mode is stored as a plain int, which is why the hard mode below is compared with 10
		// directly.
		ControlBasics.gameplayMode = PlayerPrefs.GetInt("gameplayMode");
		startOffset = offsetY;
		
		// The cave index is saved as a string; an empty value means none was saved, so the menu
		// opens on cave 0.
		if (PlayerPrefs.GetString("LastEpisode")==string.Empty)
			currentEpisode = 0;
		else
			currentEpisode = int.Parse(PlayerPrefs.GetString("LastEpisode"));
		
		// diffName only feeds the cave title built in LoadLevelsByEpisode.
		if (ControlBasics.gameplayMode==GameplayMode.NormalPlay)
			diffName = "easy";
		
		if (ControlBasics.gameplayMode==GameplayMode.EasyFast)
			diffName = "cold";
		
		if (ControlBasics.gameplayMode==10)
			diffName = "ice cold";
		
		// The cave index as a string is the suffix of the "MenuPos" PlayerPrefs key.
		ControlBasics.episodeName = currentEpisode+string.Empty;
	
		if (PlayerPrefs.GetInt("IntroWatchedd")==1)
			enableIntro = false;
		else
			enableIntro = false;

		ControlBasics.touchingScreen = false;
		
		GameObject lCon = GameObject.FindWithTag("LevelsController");
		levelsController = (LevelsController)lCon.GetComponent(typeof(LevelsController));
		
		GameObject gCon = GameObject.FindWithTag("gameControl");
		gameControl = (ControlBasics)gCon.GetComponent(typeof(ControlBasics));
		
		episodesList = levelsController.GetEpisodesList();
		
		// Episode holders are laid out left to right from 0.43 in steps of 0.05, e.g. three caves
		// at 0.43, 0.48 and 0.53.
		float x = 0.43f;
		
		foreach(EpisodeClass oneEpisode in episodesList)
		{
			GameObject lHolder = (GameObject)Instantiate(episodePrefab, new Vector3(x,0.05f,11), transform.rotation);
			
			episodeHolders.Add(lHolder);
			x+=0.05f;
		}
		
		
		numberOfEpisodes = episodesList.Count;
		
		// Holders must exist before this call hides them, and LoadLevelsByEpisode must run before
		// the first FixedUpdate, which dereferences selectedLevel and selectedLevelHolder every
		// tick.
		SwitchActiveEpisode(currentEpisode);
		
		LoadLevelsByEpisode(currentEpisode);
		
		if (caveTextures[currentEpisode])
		background.guiTexture.texture = caveTextures[currentEpisode];
		
		if (ControlBasics.isDemoVersion)
		{
			tapJoyCon = (TapJoyController)FindObjectOfType(typeof(TapJoyController));
			string boughtEpisodesTitles = tapJoyCon.getPurchasedItems();
			
			// Purchases arrive as one comma-separated string; each title unlocks its cave for this
			// session and is flagged in PlayerPrefs as "bought-<title>".
			boughtEpisodesTitlesArray = boughtEpisodesTitles.Split(',');
			
			for (int i=0;i<boughtEpisodesTitlesArray.Length;i++)
			{
				ControlBasics.unlockedEpisodes.Add(boughtEpisodesTitlesArray[i]);
				PlayerPrefs.SetInt("bought-"+boughtEpisodesTitlesArray[i],1);
			}
		}
	}
	
	private void Update()
	{
		
	}
	
	/// <summary>
	/// Turns off the GUI texture of every episode holder.
	/// </summary>
	private void SwitchActiveEpisode(int epNumber)
	{
		foreach(GameObject episodeHolder in episodeHolders)
		{
			episodeHolder.guiTexture.enabled = false;
		}
	}
	
	private void FixedUpdate()
	{
		// Get-more sets the timer to 50, so purchases are re-read about 50 physics ticks after the
		// store is opened.
		if (reloadEpisodesTimer>0) reloadEpisodesTimer--;
		if ((reloadEpisodesTimer<1)&&(reloadEpisodes))
		{
			if (ControlBasics.isDemoVersion)
			{
				TapJoyController tapJoyCon = (TapJoyController)FindObjectOfType(typeof(TapJoyController));
				string boughtEpisodesTitles = tapJoyCon.getPurchasedItems();
				
				boughtEpisodesTitlesArray = boughtEpisodesTitles.Split(',');
				
				for (int i=0;i<boughtEpisodesTitlesArray.Length;i++)
				{
					ControlBasics.unlockedEpisodes.Add(boughtEpisodesTitlesArray[i]);
					PlayerPrefs.SetInt("bought-"+boughtEpisodesTitlesArray[i],1);
				}
			}
		
			reloadEpisodes = false;
		}
		
		// During a slide the background moves 0.03 per tick, showing the edge copy that
		// ChangeEpisode gave the new cave's texture.
		if (this.backgroundNewOffsetX<0.4f)
		{
			backgroundLeft.guiTexture.enabled = true;
			background.transform.Translate(new Vector3(0.03f,0,0));
		}
		else
		{
			backgroundLeft.guiTexture.enabled = false;
		}
		
		if (this.backgroundNewOffsetX>0.6f)
		{
			backgroundRight.guiTexture.enabled = true;
			background.transform.Translate(new Vector3(-0.03f,0,0));
		}
		else
		{
			backgroundRight.guiTexture.enabled = false;
		}
		
		// Ends a slide once the background passes either bound. From 0.5 moving -0.03 per tick
		// this takes 34 ticks, since 0.5 - 0.03 × 34 = -0.52. The background is then recentred and
		// the hidden menu, locks and buttons are shown again.
		if ((background.transform.position.x>1.5f)||(background.transform.position.x<-0.5f))
		{
			backgroundNewOffsetX = 0.5f;
			background.transform.position = new Vector3(0.5f,background.transform.position.y,background.transform.position.z);
			isMoving = false;
			gameObject.SetActiveRecursively(true);
			SetEnableLocks(true);
			menuButtons.gameObject.SetActiveRecursively(true);
			
			if (caveTextures[currentEpisode])
				background.guiTexture.texture = caveTextures[currentEpisode];
		}
		
		// Picks one of three selector images: the bottom one near the first row, the top one near
		// the last row, and the plain one between them.
		if (buttonSelector.transform.position.y<=(startOffset+0.01f+verticalSize))
		{
			buttonSelector.guiTexture.enabled = false;
			buttonSelectorBottom.guiTexture.enabled = true;
			buttonSelectorTop.guiTexture.enabled = false;
		}
		else if (buttonSelector.transform.position.y>=(offsetY-0.01f-verticalSize))
		{
			buttonSelector.guiTexture.enabled = false;
			buttonSelectorBottom.guiTexture.enabled = false;
			buttonSelectorTop.guiTexture.enabled = true;
		}
		else
		{
			buttonSelector.guiTexture.enabled = true;
			buttonSelectorBottom.guiTexture.enabled = false;
			buttonSelectorTop.guiTexture.enabled = false;
		}
		
		if (enableIntro)
		{
			introCounter--;
			if (introCounter<500)
			{
				// After the countdown reaches 500, the intro image slides left until x reaches
				// 0.4404088 and then rises until y reaches 0.59.
				if (introImage.transform.position.x>0.4404088f)
				{
					introImage.transform.position = new Vector3(introImage.transform.position.x-0.001f
						,introImage.transform.position.y
						,introImage.transform.position.z);
				}
				else
				{
					if (introImage.transform.position.y<0.59f)
					introImage.transform.position = new Vector3(introImage.transform.position.x
						,introImage.transform.position.y+0.001f
						,introImage.transform.position.z);
				}
			}
		}
		
		if (introCounter<=0)
		{
			enableIntro = false;
			ControlBasics.touchingScreen = false;
		}
		
		// Once the intro is off it stays hidden, and the watched flag is written again each tick.
		if (!enableIntro)
		{
			introImage.guiTexture.enabled = false;
			PlayerPrefs.SetInt("IntroWatchedd",1);
		}
		else
		{
			introImage.guiTexture.enabled = true;
		}
		
		// A tap can skip the intro only after 150 ticks have run, since the counter starts at 600.
		if (enableIntro
			&&ControlBasics.touchingScreen
			&&introCounter<450
			&&Input.GetMouseButtonUp(0))
		{
			enableIntro = false;
			ControlBasics.touchingScreen = false;
		}
		
		selectedLevelName.text = selectedLevel.name;
		selectedLevelScore.text = selectedLevel.hiscore + " pts";
		
		if (Input.GetMouseButton(0))
		{
			// Pixels are divided by screen size to get viewport coordinates, the same units as the
			// holders' positions.
			float mouseX = Input.mousePosition.x / Screen.width;
			float mouseY = Input.mousePosition.y / Screen.height;
			
			int rowIndex;
			rowIndex = 0;
			// Hit test is in viewport units (0..1). If rows overlap, the last matching holder
			// wins; rowIndex is the row saved as MenuPos.
			foreach(GameObject levelHolder in levelHolders)
			{
				if (mouseX>levelHolder.transform.position.x)
				{
					if (mouseX<(levelHolder.transform.position.x+horizontalSize))
					{
						if (mouseY>levelHolder.transform.position.y)
						{
							if (mouseY<(levelHolder.transform.position.y+verticalSize))
							{
								LevelSelectionHolder clickedLevel = (LevelSelectionHolder)levelHolder.GetComponent(typeof(LevelSelectionHolder));
								
								selectedLevel = clickedLevel.level;
								selectedLevelHolder = clickedLevel;
								
								levelPos = rowIndex;
							}
						}
					}
				}
				rowIndex++;
			}
		}
		
		// The selector rests at holder y minus selectionMarginY. Example: with margin -0.1 and a
		// holder at 0.3 it rests at 0.4. From 0.2 it climbs 0.02 per tick; at 0.38 neither test
		// passes, because 0.38 - 0.1 + 0.02 is not below 0.3, so it snaps to 0.4.
		if ((buttonSelector.transform.position.y+selectionMarginY+moveSpeed)<(selectedLevelHolder.transform.position.y))
		{
			buttonSelector.transform.Translate(0,moveSpeed,0);
		}
		else if ((buttonSelector.transform.position.y+selectionMarginY-moveSpeed)>(selectedLevelHolder.transform.position.y))
		{
			buttonSelector.transform.Translate(0,-moveSpeed,0);
		}
		else
		{
			buttonSelector.transform.position = 
				new Vector3(
					buttonSelector.transform.position.x
					,selectedLevelHolder.transform.position.y-selectionMarginY
					,buttonSelector.transform.position.z
					);
		}
		
		// Stars from score: at least goldScore gives three, at least 75% of it gives two,
		// otherwise one if done, else none. Example with goldScore 1000: 800 gives two, and 740
		// gives one if the level is done.
		if (selectedLevel.hiscore>=selectedLevel.goldScore)
		{
			stars1.guiTexture.enabled = false;
			stars2.guiTexture.enabled = false;
			stars3.guiTexture.enabled = true;
		}
		else
		{
			if (selectedLevel.hiscore>=(selectedLevel.goldScore-(selectedLevel.goldScore*0.25f)))
			{
				stars1.guiTexture.enabled = false;
				stars2.guiTexture.enabled = true;
				stars3.guiTexture.enabled = false;
			}
			else
			{
				if (selectedLevel.done)
				{
					stars1.guiTexture.enabled = true;
					stars2.guiTexture.enabled = false;
					stars3.guiTexture.enabled = false;
				}
				else
				{
					stars1.guiTexture.enabled = false;
					stars2.guiTexture.enabled = false;
					stars3.guiTexture.enabled = false;
				}
			}
		}
		
		// Every action button is hidden here and re-enabled below as needed, so only the buttons
		// that fit the current level stay visible.
		buttonPlay.guiTexture.enabled = false;
		buttonReplay.guiTexture.enabled = false;
		buttonRush.guiTexture.enabled = false;
		buttonGetMore.guiTexture.enabled = false;
		buttonBuyFull.guiTexture.enabled = false;
		buttonCasual.guiTexture.enabled = false;
		buttonMedium.guiTexture.enabled = false;
		buttonHard.guiTexture.enabled = false;
		
		// A level can be played in the full version, when it is marked inDemo, or when its cave's
		// title is among the unlocked episodes; anything else shows the upsell buttons.
		if (!ControlBasics.isDemoVersion
			||selectedLevel.inDemo
			||ControlBasics.unlockedEpisodes.Contains(selectedLevel.episodeTitle))
		{
			// Levels whose number leaves remainder 1 mod 17 (1, 18, 35, …) offer a difficulty
			// choice instead of Play or Replay.
			if ((selectedLevel.number==1)||(selectedLevel.number%17==1))
			{
				buttonCasual.guiTexture.enabled = true;
				buttonMedium.guiTexture.enabled = true;
				buttonHard.guiTexture.enabled = true;
				
				// Taps count only while the gear, arrow and achievements buttons show their off
				// images, so none of those menus is open.
				if ((menuButtons.gearOffImage.guiTexture.enabled)
						&&(menuButtons.arrowOffImage.guiTexture.enabled)
						&&(menuButtons.achievementsButtonImageOff.guiTexture.enabled))
				if ((buttonCasual.HitTest(Input.mousePosition))
					&&(Input.GetMouseButtonUp(0))
					&&(ControlBasics.touchingScreen))
				{
					ControlBasics.PlaySound(menuCrush);
					ControlBasics.touchingScreen = false;
					ControlBasics.gameplayMode = GameplayMode.NormalPlay;
					PlayerPrefs.SetInt("gameplayMode",GameplayMode.NormalPlay);
					// The row is saved before loading so LoadLevelsByEpisode can reselect it when
					// the menu returns.
					PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,levelPos);
					gameControl.LoadLevel(selectedLevel.fileName);
				}
				
				// Same flow as casual, but it stores the EasyFast mode.
				if ((menuButtons.gearOffImage.guiTexture.enabled)
						&&(menuButtons.arrowOffImage.guiTexture.enabled)
						&&(menuButtons.achievementsButtonImageOff.guiTexture.enabled))
				if ((buttonMedium.HitTest(Input.mousePosition))
					&&(Input.GetMouseButtonUp(0))
					&&(ControlBasics.touchingScreen))
				{
					ControlBasics.PlaySound(menuCrush);
					ControlBasics.touchingScreen = false;
					ControlBasics.gameplayMode = GameplayMode.EasyFast;
					PlayerPrefs.SetInt("gameplayMode",GameplayMode.EasyFast);
					PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,levelPos);
					gameControl.LoadLevel(selectedLevel.fileName);
				}
				
				// Same flow again with mode 10, the mode labelled "ice cold" in Start.
				if ((menuButtons.gearOffImage.guiTexture.enabled)
						&&(menuButtons.arrowOffImage.guiTexture.enabled)
						&&(menuButtons.achievementsButtonImageOff.guiTexture.enabled))
				if ((buttonHard.HitTest(Input.mousePosition))
					&&(Input.GetMouseButtonUp(0))
					&&(ControlBasics.touchingScreen))
				{
					ControlBasics.PlaySound(menuCrush);
					ControlBasics.touchingScreen = false;
					ControlBasics.gameplayMode = 10; //ice cold diff
					PlayerPrefs.SetInt("gameplayMode",10);
					PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,levelPos);
					gameControl.LoadLevel(selectedLevel.fileName);
				}
			}
			else
			{
				// Other levels need to be unlocked; only "normal" levels get a Play or Replay
				// button.
				if (selectedLevel.unlocked)
				{
					if (selectedLevel.type=="normal")
					{
						if ((selectedLevel.number==1)||(selectedLevel.number%17==1))
						{
							buttonCasual.guiTexture.enabled = true;
							buttonMedium.guiTexture.enabled = true;
							buttonHard.guiTexture.enabled = true;
						}
						else
						{
							if (selectedLevel.done)
							{
								buttonReplay.guiTexture.enabled = true;
								
								if ((menuButtons.gearOffImage.guiTexture.enabled)
									&&(menuButtons.arrowOffImage.guiTexture.enabled)
									&&(menuButtons.achievementsButtonImageOff.guiTexture.enabled))
								if ((buttonReplay.HitTest(Input.mousePosition))
									&&(Input.GetMouseButtonUp(0))
									&&(ControlBasics.touchingScreen))
								{
									ControlBasics.PlaySound(menuCrush);
									ControlBasics.touchingScreen = false;
									PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,levelPos);
									gameControl.LoadLevel(selectedLevel.fileName);
								}
							}
							else
							{
								if ((menuButtons.gearOffImage.guiTexture.enabled)
									&&(menuButtons.arrowOffImage.guiTexture.enabled)
									&&(menuButtons.achievementsButtonImageOff.guiTexture.enabled))
								if ((buttonPlay.HitTest(Input.mousePosition))
									&&(Input.GetMouseButtonUp(0))
									&&(ControlBasics.touchingScreen))
								{
									ControlBasics.PlaySound(menuCrush);
									ControlBasics.touchingScreen = false;
									PlayerPrefs.SetFloat("MenuPos "+ControlBasics.episodeName,levelPos);
									gameControl.LoadLevel(selectedLevel.fileName);
								}
								buttonPlay.guiTexture.enabled = true;
							}
						}
					}
				}
				else
				{
					// Replaces the score text set earlier in this tick.
					selectedLevelScore.text = "Locked";
				}
			}
		}
		else //upsell page
		{
			buttonGetMore.guiTexture.enabled = true;
			buttonBuyFull.guiTexture.enabled = true;
			
			// Get-more opens the store's caves; the purchases are read again shortly after the
			// player is back.
			if ((buttonGetMore.HitTest(Input.mousePosition))
				&&(Input.GetMouseButtonUp(0))
				&&(ControlBasics.touchingScreen))
			{
				ControlBasics.PlaySound(menuCrush);
				ControlBasics.touchingScreen = false;
				tapJoyCon.showVirtualGoods();
				reloadEpisodes = true;
				reloadEpisodesTimer = 50;
			}
			
			// Opens the full-version store link from ControlBasics.
			if ((buttonBuyFull.HitTest(Input.mousePosition))
				&&(Input.GetMouseButtonUp(0))
				&&(ControlBasics.touchingScreen))
			{
				ControlBasics.PlaySound(menuCrush);
				ControlBasics.touchingScreen = false;
				Application.OpenURL(ControlBasics.fullVersionAndroidAddress);
			}
		}
		
		// The next-cave click is checked before this tick updates the arrow's visibility, so it
		// uses the enabled state left by the previous tick.
		if (currentEpisode<(numberOfEpisodes-1))
		{
			if ((!this.isMoving)
				&&(buttonNextEpisode.guiTexture.enabled)
				&&(buttonNextEpisode.HitTest(Input.mousePosition))
				&&(Input.GetMouseButtonUp(0))
				&&(ControlBasics.touchingScreen))
			{
				currentEpisode++;
		
				backgroundNewOffsetX = 1.5f;
				// ChangeEpisode receives the previous cave index, and the 1.5 offset makes the
				// background slide left.
				ChangeEpisode(currentEpisode-1);
				ControlBasics.PlaySound(menuSwisch);
			}
			
			// The arrow shows while a next cave exists and is unlocked.
			if (((currentEpisode+1)<episodesList.Count)&&(episodesList[currentEpisode+1].unlocked))
			{
				buttonNextEpisode.guiTexture.enabled = true;
				buttonNextEpisodeOff.guiTexture.enabled = false;
			}
			else
			{
				buttonNextEpisode.guiTexture.enabled = false;
				buttonNextEpisodeOff.guiTexture.enabled = true;
			}
		}
		else
		{
			buttonNextEpisode.guiTexture.enabled = false;
			buttonNextEpisodeOff.guiTexture.enabled = false;
		}
		
		if (currentEpisode>0)
		{
			// The previous arrow is shown whenever currentEpisode is above 0; a -0.5 offset makes
			// the background slide right.
			if ((!this.isMoving)
				&&(buttonPrevEpisode.HitTest(Input.mousePosition))
				&&(Input.GetMouseButtonUp(0))
				&&(ControlBasics.touchingScreen))
			{
				currentEpisode--;
		
				backgroundNewOffsetX = -0.5f;
				ChangeEpisode(currentEpisode+1);
				ControlBasics.PlaySound(menuSwisch);
			}
			buttonPrevEpisode.guiTexture.enabled = true;
			buttonPrevEpisodeOff.guiTexture.enabled = false;
		}
		else
		{
			buttonPrevEpisode.guiTexture.enabled = false;
			buttonPrevEpisodeOff.guiTexture.enabled = false;
		}
	}
	
	/// <summary>
	/// Switches the menu to currentEpisode, which the caller has already changed. It rebuilds the
	/// level list, gives both edge backgrounds the new cave texture, and hides the menu while
	/// FixedUpdate slides the background. The end of the slide brings everything back.
	/// </summary>
	private void ChangeEpisode(int lastEpisode)
	{
		ControlBasics.touchingScreen = false;
		LoadLevelsByEpisode(currentEpisode);
		
		if (caveTextures.Count>currentEpisode)
		{
			backgroundLeft.guiTexture.texture = caveTextures[currentEpisode];
			backgroundRight.guiTexture.texture = caveTextures[currentEpisode];
		}
		
		isMoving = true;
		// Everything under this object is turned off, and then the object alone is turned back on
		// so its FixedUpdate keeps driving the slide.
		this.gameObject.SetActiveRecursively(false);
		this.gameObject.active = true;
		SetEnableLocks(false);

		menuButtons.gameObject.SetActiveRecursively(false);
					
		SwitchActiveEpisode(currentEpisode);
		// Saves the new cave so Start reopens it next time.
		PlayerPrefs.SetString("LastEpisode",currentEpisode+string.Empty);
		ControlBasics.episodeName = currentEpisode+string.Empty;
	}
	
	/// <summary>
	/// Shows or hides every level holder with all its children, including its lock texture.
	/// </summary>
	private void SetEnableLocks(bool isActive)
	{
		foreach(GameObject lCell in levelHolders)
		{
			lCell.SetActiveRecursively(isActive);
		}
	}
	
	/// <summary>
	/// Destroys the previous level holders and spawns one per level of the given cave, stacked
	/// upward from startOffset. For example, with offsetY 0.1 and verticalSize 0.04 the rows sit at
	/// 0.1, 0.14 and 0.18. The row saved under "MenuPos &lt;cave index&gt;" becomes the selected
	/// level.
	/// </summary>
	private void LoadLevelsByEpisode(int episodeName)
	{
		offsetY = startOffset;
		episodeNameText.text = "Cave "+(episodeName+1)+" - "+diffName;
		
		levels = levelsController.GetLevelsListByEpisode(episodeName+string.Empty);
		
		foreach(GameObject lCell in levelHolders)
		{
			Destroy(lCell);
		}
		
		levelHolders.Clear();
		
		int lCount = 0;
		
		// The saved position is stored as a float and cast back to a row index.
		levelPos = (int)PlayerPrefs.GetFloat("MenuPos "+episodeName);
		foreach(LevelClass lClass in levels)
		{
			GameObject lHolder = (GameObject)Instantiate(levelCagePrefab, new Vector3(0.1f,offsetY,0), transform.rotation);
			LevelSelectionHolder lSelHolder = (LevelSelectionHolder)lHolder.GetComponent(typeof(LevelSelectionHolder));
			if (lCount == levelPos)
			{
				selectedLevel = lClass;
				selectedLevelHolder = lSelHolder;
			}
			
			lSelHolder.level = lClass;
			
			lSelHolder.lockTexture.transform.position = coordsLocksList[lCount].position;
			
			
			
			// The lock stays visible unless the level is unlocked or its number leaves remainder 1
			// mod 17.
			if ((lSelHolder.level.unlocked)
				||(lSelHolder.level.number%17==1))
			{
				lSelHolder.lockTexture.guiTexture.enabled = false;
			}
			
			levelHolders.Add(lHolder);
			offsetY += verticalSize;
			lCount++;
		}
	}
}
