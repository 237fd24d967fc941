/*
 * Builds the cages for one episode at a time and moves the camera with mouse drags. A vertical
 * drag scrolls within the episode, and a sideways drag switches episodes. Drags set target offsets
 * that SmoothDamp eases the camera toward. Crossing a sideways threshold and releasing changes
 * currentEpisode, saves it and rebuilds the cages. While the intro image shows, input is ignored.
 * Buttons react only to a release that was not a drag.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * Handles the camera movement when on the level selection part of the game.
 * Also slides in the intro image.
 * Keeps track of what episode the player is at.
 */
public class LevelsListCamera : MonoBehaviour
{
	public List<LevelClass> levels;
	public GUITexture backButtonImage;
	public AudioClip audioClick;
	public GameObject levelCagePrefab;
	public GameObject levelCagePrefab2;
	public GameObject caveEndObject;

	public GUITexture leftArrow;
	public GUITexture rightArrow;
	public GUITexture upArrow;
	public GUITexture downArrow;

	public GUITexture introImage;
	public GUITexture achievementsText;
	public GUITexture helpText;

	private ControlBasics gameControl;

	/// <summary>
	/// The eased vertical offset. Camera y is the start y plus scrollOffsetY/20.
	/// </summary>
	private float scrollOffsetY;
	/// <summary>
	/// The negative height of the cage stack, at 4 units per level. -offset*18 is the vertical
	/// scroll range: 5 levels give 360, plus a 50 margin.
	/// </summary>
	private float offset;
	private float dragStart;
	/// <summary>
	/// The target that scrollOffsetY eases toward.
	/// </summary>
	private float dragLength;
	private float oldOffsetY;
	private float offsetY;
	// Episode selection (sideways).
	private float scrollOffsetX;
	private float dragStartX;
	/// <summary>
	/// Episode k rests at a target of 300k. This works with a world spacing of 30, because the
	/// camera divides by 10.
	/// </summary>
	private float dragLengthX;
	private float oldOffsetX;
	private bool isDragging;

	private float cameraStartPosY;
	private float cameraStartPosX;
	private LevelsController levelsController;


	/// <summary>
	/// Its decimal string doubles as the episode name, so episodes are assumed to be named "0", "1"
	/// and so on.
	/// </summary>
	private int currentEpisode;
	private int lastEpisode;
	private bool enableIntro = true;
	/// <summary>
	/// Counts FixedUpdate steps. The image starts sliding below 500, can be dismissed below 450,
	/// and closes itself at 0.
	/// </summary>
	private int introCounter = 600;
	/// <summary>
	/// Cleared once a drag moves more than 30 units, so releasing a drag does not press a button.
	/// </summary>
	private bool isPressing = true;
	private List<GameObject> levelHolders = new List<GameObject>();

	private float velocityY = 100f;
	private float velocityX = 100f;
	private int numberOfEpisodes = 2;

	void Start()
	{
		if (PlayerPrefs.GetString("LastEpisode") == string.Empty)
		{
			currentEpisode = 0;
		}
		else
		{
			// int.Parse throws if a non-numeric value was saved.
			currentEpisode = int.Parse(PlayerPrefs.GetString("LastEpisode"));
		}
		ControlBasics.episodeName = currentEpisode + string.Empty;
		// The sideways target starts at the saved episode, while scrollOffsetX starts at 0, so the
		// camera eases over to it.
		dragLengthX = currentEpisode * 300;

		// INTRO IMAGE
		if (PlayerPrefs.GetInt("IntroWatchedd") == 1)
			enableIntro = false;
		else
			enableIntro = true;

		ControlBasics.touchingScreen = false;

		cameraStartPosY = transform.position.y;
		cameraStartPosX = transform.position.x;

		GameObject levelsControllerObject = GameObject.FindWithTag("LevelsController");
		// Scene objects tagged "LevelsController" and "gameControl" must exist, or these lookups
		// fail.
		levelsController = levelsControllerObject.GetComponent(typeof(LevelsController)) as LevelsController;

		GameObject gameControlObject = GameObject.FindWithTag("gameControl");
		gameControl = gameControlObject.GetComponent(typeof(ControlBasics)) as ControlBasics;

		List<EpisodeClass> allEpisodes = levelsController.GetEpisodesList();
		numberOfEpisodes = allEpisodes.Count;


		LoadLevelsByEpisode(currentEpisode);
	}

	private void LoadLevelsByEpisode(int episodeName)
	{
		foreach (GameObject levelHolderObj in levelHolders)
		{
			Destroy(levelHolderObj);
		}
		levelHolders.Clear();

		offsetY = 0;

		levels = levelsController.GetLevelsListByEpisode(episodeName + string.Empty);

		// The target and eased values both start at the saved position, so the list opens there
		// without animating.
		scrollOffsetY = PlayerPrefs.GetFloat("MenuPos " + episodeName);
		dragLength = PlayerPrefs.GetFloat("MenuPos " + episodeName);

		foreach (LevelClass level in levels)
		{
			GameObject tempLevelHolderObject;
			// PLACEHOLDER OBJECTS
			if (episodeName == 0)
			{
				// The x position uses the currentEpisode field, not the parameter. Every shown
				// call passes that field.
				tempLevelHolderObject = Instantiate(levelCagePrefab,
						new Vector3(1.204366f + currentEpisode * 30, -3.079686f + offsetY, 16.26099f), transform.rotation) as GameObject;
			}
			else
			{
				tempLevelHolderObject = Instantiate(levelCagePrefab2,
						new Vector3(1.204366f + currentEpisode * 30, -3.079686f + offsetY, 16.26099f), transform.rotation) as GameObject;
			}
			LevelCageHolder levelHolderClass = tempLevelHolderObject.GetComponent(typeof(LevelCageHolder)) as LevelCageHolder;
			levelHolderClass.level = level;

			levelHolders.Add(tempLevelHolderObject);
			offsetY += 4;
		}
		offset = -offsetY;

		// Puts the cave end where the next cage would go.
		caveEndObject.transform.position = new Vector3(1.204366f + currentEpisode * 30, -3.06f + offsetY, 16.26099f);
	}

	void FixedUpdate()
	{
		if (enableIntro)
		{
			introCounter--;
			if (introCounter < 500)
			{
				// The image slides left by 0.001 per step until it reaches x 0.4404088, then
				// slides up to y 0.59.
				if (introImage.transform.position.x > 0.4404088f)
				{
					introImage.transform.position = new Vector3(introImage.transform.position.x - 0.001f,
						introImage.transform.position.y, introImage.transform.position.z);
				}
				else if (introImage.transform.position.y < 0.59f)
				{
					introImage.transform.position = new Vector3(introImage.transform.position.x,
						introImage.transform.position.y + 0.001f, introImage.transform.position.z);
				}
			}
		}
		if (introCounter <= 0)
		{
			enableIntro = false;
			ControlBasics.touchingScreen = false;
		}
		if (!enableIntro)
		{
			introImage.enabled = false;
			// Saved on every step while hidden, so the next Start skips the intro.
			PlayerPrefs.SetInt("IntroWatchedd", 1);
		}
		else
		{
			introImage.enabled = true;
		}
	}

	void Update()
	{
		leftArrow.enabled = false;
		rightArrow.enabled = false;
		upArrow.enabled = false;
		downArrow.enabled = false;

		if (!enableIntro)
		{
			if (scrollOffsetY > 50)
			{
				downArrow.enabled = true;
			}
			if (scrollOffsetY < (-offset * 18) - 50)
			{
				upArrow.enabled = true;
			}
			if (currentEpisode < numberOfEpisodes - 1)
			{
				rightArrow.enabled = true;
			}
			if (currentEpisode > 0)
			{
				leftArrow.enabled = true;
			}
			// Kept to detect an episode change later in this frame.
			lastEpisode = currentEpisode;

			ControlBasics.tempPos = scrollOffsetY;

			if (Input.GetMouseButtonDown(0) && !isDragging)
			{
				dragStart = -Input.mousePosition.y;
				dragStartX = -Input.mousePosition.x;
				oldOffsetX = scrollOffsetX;
				oldOffsetY = scrollOffsetY;
				isDragging = true;

				isPressing = true;
			}

			if (Input.GetMouseButton(0) && isDragging)
			{
				// Because the starts are negated, this works out to the old offset plus the start
				// y minus the current y. For example, a press at y 400 dragged to 300 from offset
				// 0 gives 100. Moving the pointer down or left raises the targets.
				dragLength = oldOffsetY - Input.mousePosition.y - dragStart;
				dragLengthX = oldOffsetX - Input.mousePosition.x - dragStartX;
			}

			if (Input.GetMouseButtonUp(0))
			{
				isDragging = false;
			}

			if (dragLength < 0)
			{
				dragLength = 0;
			}
			// Clamps the target to the range 0 up to the scroll range plus 50.
			if (dragLength > (-offset * 18) + 50)
			{
				dragLength = (-offset * 18) + 50;
			}

			if (Mathf.Abs(dragLength - oldOffsetY) > 30 && isDragging)
			{
				isPressing = false;
			}

			

			// WHEN NOT DRAGGING SET EPISODE
			if (!isDragging && currentEpisode * 300 - 130 > dragLengthX)
			{
				currentEpisode--;
			}
			if (!isDragging && currentEpisode * 300 + 200 < dragLengthX)
			{
				currentEpisode++;
			}


			// FOR CORRECT AND COMFORTABLE SCROLLING
			if (currentEpisode >= numberOfEpisodes)
			{
				currentEpisode = numberOfEpisodes-1;
			}
			if (currentEpisode < 0)
			{
				currentEpisode = 0;
			}
			if (dragLengthX > currentEpisode * 300 + 205)
			{
				dragLengthX = currentEpisode * 300 + 205;
			}
			if (dragLengthX < currentEpisode * 300 - 135)
			{
				dragLengthX = currentEpisode * 300 - 135;
			}
			

			// WHEN NOT DRAGGING SET EPISODE
			if (!isDragging) 
			{
				// Snapping happens after the episode check, so a released drag settles exactly on
				// the chosen episode.
				dragLengthX = currentEpisode * 300; 
			}
			// The velocity fields carry SmoothDamp state between frames, and 0.1 is the smoothing
			// time in seconds.
			scrollOffsetX = Mathf.SmoothDamp(scrollOffsetX, dragLengthX, ref velocityX, 0.1f);
			scrollOffsetY = Mathf.SmoothDamp(scrollOffsetY, dragLength, ref velocityY, 0.1f);

			transform.position = new Vector3(cameraStartPosX + scrollOffsetX / 10, cameraStartPosY + scrollOffsetY / 20, transform.position.z);

			if (lastEpisode != currentEpisode)
			{
				PlayerPrefs.SetString("LastEpisode", currentEpisode + string.Empty);

				ControlBasics.episodeName = currentEpisode + string.Empty;
				// Rebuilding the cages also resets the vertical scroll to that episode's saved
				// MenuPos.
				LoadLevelsByEpisode(currentEpisode);
			}


			// MENU BUTTONS
			if (ControlBasics.touchingScreen && isPressing && Input.GetMouseButtonUp(0) &&
				backButtonImage.HitTest(Input.mousePosition))
			{
				ControlBasics.PlaySound(audioClick);
				ControlBasics.touchingScreen = false;
				gameControl.LoadMenuLevel();
			}
			if (ControlBasics.touchingScreen && isPressing && Input.GetMouseButtonUp(0) &&
				achievementsText.HitTest(Input.mousePosition))
			{
				ControlBasics.PlaySound(audioClick);
				ControlBasics.touchingScreen = false;
				gameControl.LoadLevel("achievements");
			}
			if (ControlBasics.touchingScreen && isPressing && Input.GetMouseButtonUp(0) &&
				helpText.HitTest(Input.mousePosition))
			{
				ControlBasics.PlaySound(audioClick);
				ControlBasics.touchingScreen = false;
				gameControl.LoadLevel("help");
			}
		}

		// Checked every frame, since the one-frame release can fall between physics steps.
		if (enableIntro && ControlBasics.touchingScreen && introCounter < 450 && Input.GetMouseButtonUp(0))
		{
			enableIntro = false;
			ControlBasics.touchingScreen = false;
		}
	}
}
