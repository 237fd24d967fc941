/*
 * Runs the episode selection screen: a horizontally scrolling row of episode cards, a sound
 * toggle, back and achievements buttons, and a one-time intro image. Start loads the episodes from
 * the tagged levels controller, restores the saved scroll position and spawns one card per
 * episode. FixedUpdate animates the intro and retires it. While the intro runs, Update only lets a
 * release skip it. After that, Update drags and smooths the scroll, places the cards and handles
 * taps, and the shared touchingScreen flag is cleared whenever a tap triggers an action.
 */
using System.Collections.Generic;
using System;

public class EpisodesList : UnityEngine.MonoBehaviour
{
    private List<EpisodeHolder> episodeHolders = new List<EpisodeHolder>();
    public List<EpisodeClass> episodes;
    public UnityEngine.GUITexture backButtonImage;
    public UnityEngine.GUITexture soundOnImage;
    public UnityEngine.GUITexture soundOffImage;
    public UnityEngine.GUITexture introImage;
    public EpisodeHolder episodeHolderPrefab;
    private ControlBasics gameControl;
    private float scrollOffsetX;
    private float offset;
    private float dragStart;
    private float dragLength;
    private float oldOffsetX;
    private float offsetX;
    private bool isDragging;
    private float velocityX = 100f;
    public UnityEngine.GUIText achievementsText;
    private bool isPressing = true;
    private bool enableIntro = true;
    private int introCounter = 600;
    
    void  Start ()
    {
        // A stored 1 means the intro was already seen. A missing key reads as 0, so the intro
        // plays.
        int isWatched = UnityEngine.PlayerPrefs.GetInt("IntroWatchedd");
        if (isWatched == 1) {
            enableIntro = false;
        }
        UnityEngine.GameObject levelsControl = UnityEngine.GameObject.FindWithTag("LevelsController");
        LevelsController levelsController = (LevelsController) levelsControl.GetComponent(typeof(LevelsController));
        episodes = levelsController.GetEpisodesList();
        UnityEngine.GameObject gameControlObject = UnityEngine.GameObject.FindWithTag("gameControl");
        gameControl = (ControlBasics) gameControlObject.GetComponent(typeof(ControlBasics));
        // Both the current and the target position resume from the value a card saves before
        // loading levels, so returning here shows the same place without a slide.
        scrollOffsetX = UnityEngine.PlayerPrefs.GetFloat("EpisodePos");
        dragLength = UnityEngine.PlayerPrefs.GetFloat("EpisodePos");
        foreach (EpisodeClass episode  in  episodes) {
            EpisodeHolder newEpisodeHolder = (EpisodeHolder) UnityEngine.Object.Instantiate(episodeHolderPrefab);
            newEpisodeHolder.episode = episode;
            newEpisodeHolder.offsetX = offsetX;
            episodeHolders.Add(newEpisodeHolder);
            // Cards sit half a screen width apart to the right. With 3 episodes, offsetX ends at 1.5.
            offsetX = offsetX + 0.5f;
        }
        // The range uses screen height. With 3 episodes (offsetX 1.5) on a 1000-pixel-high screen,
        // offset is -2300, and Update clamps the target to between 0 and 2300.
        offset = -(offsetX + 0.8f) * UnityEngine.Screen.height;
    }
    
    void  FixedUpdate ()
    {
        if (enableIntro) {
            // The counter drops once per physics step from 600. After 100 steps the image slides
            // left to about 0.44, then up to 0.59, in steps of 0.001.
            introCounter--;
            if (introCounter < 500) {
                if (introImage.transform.position.x > 0.4404088f) {
                    introImage.transform.position = new UnityEngine.Vector3(introImage.transform.position.x - 0.001f, introImage.transform.position.y, introImage.transform.position.z);
                } else {
                    if (introImage.transform.position.y < 0.59f) {
                        introImage.transform.position = new UnityEngine.Vector3(introImage.transform.position.x, introImage.transform.position.y + 0.001f, introImage.transform.position.z);
                    }
                }
            }
        }
        if (introCounter <= 0) {
            enableIntro = false;
            ControlBasics.touchingScreen = false;
        }
        // However the intro ended (by timeout, by skip or because it was already watched), the
        // image is hidden and the watched flag is stored, and this repeats on each step.
        if (enableIntro == false) {
            introImage.enabled = false;
            UnityEngine.PlayerPrefs.SetInt("IntroWatchedd", 1);
        }
    }
    
    void  Update ()
    {
        if (enableIntro == false) {
            if (ControlBasics.soundOnOff == 1) {
                soundOnImage.enabled = true;
                soundOffImage.enabled = false;
            } else {
                soundOnImage.enabled = false;
                soundOffImage.enabled = true;
            }
            ControlBasics.tempPos = scrollOffsetX;
            foreach (EpisodeHolder episodeHolder  in  episodeHolders) {
                // A card is visible while the scroll position lies from 0.9 screen-widths before
                // to 0.8 screen-widths after its own offset in pixels.
                if (scrollOffsetX < episodeHolder.offsetX * UnityEngine.Screen.width + 0.8 * UnityEngine.Screen.width && scrollOffsetX > episodeHolder.offsetX * UnityEngine.Screen.width - 0.9 * UnityEngine.Screen.width) {
                    episodeHolder.isVisible = true;
                } else {
                    episodeHolder.isVisible = false;
                }
                episodeHolder.isPressing = isPressing;
                episodeHolder.transform.position = new UnityEngine.Vector3(episodeHolder.offsetX + - scrollOffsetX / UnityEngine.Screen.width, 0.0f, 0.5f);
            }
            if (UnityEngine.Input.GetMouseButtonDown (0) && !isDragging) {
                dragStart = - UnityEngine.Input.mousePosition.x;
                oldOffsetX = scrollOffsetX;
                isDragging = true;
                isPressing = true;
            }
            if (UnityEngine.Input.GetMouseButton (0) && isDragging) {
                // The start is negated, so the target is oldOffsetX minus the pointer's horizontal
                // travel; dragging left 200 pixels from 0 gives 200, which brings later cards into
                // view.
                dragLength = oldOffsetX - UnityEngine.Input.mousePosition.x - dragStart;
            }
            if (UnityEngine.Input.GetMouseButtonUp (0)) {
                isDragging = false;
            }
            if (dragLength < 0) {
                dragLength = 0;
            }
            if (dragLength > - offset) {
                dragLength = - offset;
            }
            // A drag more than 30 pixels from where it began stops counting as a tap, and the
            // cards receive this through isPressing.
            if (isDragging && UnityEngine.Mathf.Abs(dragLength - oldOffsetX) > 30) {
                isPressing = false;
            }
            scrollOffsetX = UnityEngine.Mathf.SmoothDamp(scrollOffsetX, dragLength, ref velocityX, 0.1f);
            // Only a tap with a touch still pending acts, and each button clears touchingScreen so
            // the later checks skip that release. Only one sound image is enabled at a time, so
            // the else picks which toggle to test.
            if (ControlBasics.touchingScreen && isPressing) {
                if (soundOnImage.enabled) {
                    if (UnityEngine.Input.GetMouseButtonUp (0)) {
                        if (soundOnImage.HitTest(UnityEngine.Input.mousePosition)) {
                            ControlBasics.touchingScreen = false;
                            // Sound state is 1 for on and 2 for off; it is saved under
                            // Sound_on_off and mirrored in ControlBasics.soundOnOff.
                            UnityEngine.PlayerPrefs.SetInt("Sound_on_off", 2);
                            ControlBasics.soundOnOff = 2;
                        }
                    }
                } else {
                    if (soundOffImage.enabled) {
                        if (UnityEngine.Input.GetMouseButtonUp (0)) {
                            if (soundOffImage.HitTest(UnityEngine.Input.mousePosition)) {
                                ControlBasics.touchingScreen = false;
                                UnityEngine.PlayerPrefs.SetInt("Sound_on_off", 1);
                                ControlBasics.soundOnOff = 1;
                            }
                        }
                    }
                }
                if (ControlBasics.touchingScreen && UnityEngine.Input.GetMouseButtonUp (0)) {
                    if (backButtonImage.HitTest(UnityEngine.Input.mousePosition)) {
                        ControlBasics.touchingScreen = false;
                        gameControl.LoadMenuLevel();
                    }
                }
                if (ControlBasics.touchingScreen && UnityEngine.Input.GetMouseButtonUp (0)) {
                    if (achievementsText.HitTest(UnityEngine.Input.mousePosition)) {
                        ControlBasics.touchingScreen = false;
                        gameControl.LoadLevel("achievements");
                    }
                }
            }
        }
        // Skipping is allowed only after 150 steps (counter below 450). A release ends the intro
        // and consumes the touch. It is checked every frame, since the one-frame release can fall
        // between physics steps.
        if (enableIntro && ControlBasics.touchingScreen) {
            if (introCounter < 450) {
                if (UnityEngine.Input.GetMouseButtonUp (0)) {
                    enableIntro = false;
                    ControlBasics.touchingScreen = false;
                }
            }
        }
    }
}
