/*
 * Shows the top scores for the level and region stored in PlayerPrefs, asking the online score
 * service for them on start. The player can switch region, which reloads the scores scene, or drag
 * the list vertically.
 */
using UnityEngine;
public class ScoresScreen : MonoBehaviour
{
    public GUITexture backButtonImage;

    public GUIText titleText;
    public GUIText localButton;
    public GUIText globalButton;
    public GUIText scoresText;

    ControlBasics gameControl;

    public AudioClip audioClick;

    float scrollOffsetY = 0;

    float offset;

    float dragStart;
    float dragLength;

    float oldOffsetY;

    bool isDragging;

    float velocityY = 100f;

    void Start()
    {
        offset = 3*Screen.height;

        GameObject gameControlObject = GameObject.FindWithTag("gameControl");
        gameControl = gameControlObject.GetComponent(typeof(ControlBasics)) as ControlBasics;

        OnlineScoresController.instance.GetScores(PlayerPrefs.GetInt("LevelScoresSelected"), PlayerPrefs.GetInt("LevelScoresSelectedRegion"));

        if (PlayerPrefs.GetInt("LevelScoresSelectedRegion") == 0)
        {
            titleText.text = "Top 50 Global";
        }
        if (PlayerPrefs.GetInt("LevelScoresSelectedRegion") == 1)
        {
            titleText.text = "Top 50 Local";
        }

    }
    void Update()
    {

        if (Input.GetMouseButtonDown(0) && backButtonImage.HitTest(Input.mousePosition))
        {
            ControlBasics.PlaySound(audioClick);
            gameControl.LoadLevelSelect();
        }

        if (Input.GetMouseButtonDown(0) && globalButton.HitTest(Input.mousePosition))
        {
            ControlBasics.PlaySound(audioClick);
            PlayerPrefs.SetInt("LevelScoresSelectedRegion", 0);
            gameControl.LoadLevel("scores");
        }

        if (Input.GetMouseButtonDown(0) && localButton.HitTest(Input.mousePosition))
        {
            PlayerPrefs.SetInt("LevelScoresSelectedRegion", 1);
            ControlBasics.PlaySound(audioClick);
            gameControl.LoadLevel("scores");
        }

        // This is a viewport position: a scrollOffsetY of -200 on an 800-pixel screen moves the
        // text from 0.9 to 1.15, up by a quarter screen.
        scoresText.transform.position = new Vector3(0.1f, 0.9f + -scrollOffsetY / Screen.height, -1f);
        if (Input.GetMouseButtonDown(0) && !isDragging)
        {
            dragStart = -Input.mousePosition.y;

            oldOffsetY = scrollOffsetY;

            isDragging = true;
        }

        if (Input.GetMouseButton(0) && isDragging)
        {
            // Pressing at y 100 and dragging to 300 with oldOffsetY 0 gives 0 - 300 + 100 = -200,
            // so dragging up makes the target more negative.
            dragLength = oldOffsetY - Input.mousePosition.y - dragStart;
        }

        if (Input.GetMouseButtonUp(0))
        {
            isDragging = false;
        }

        // The target is clamped between minus three screen heights and 0 every frame. dragLength
        // keeps its value after release, so the list stays where it was left.
        if (dragLength > 0) dragLength = 0;
        if (dragLength < -offset) dragLength = -offset;

        // SmoothDamp eases the shown offset toward the target over about 0.1 s, using velocityY as
        // its running state.
        scrollOffsetY = Mathf.SmoothDamp(scrollOffsetY, dragLength, ref velocityY, 0.1f);

    }
}
