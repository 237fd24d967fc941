/*
 * Builds a vertically scrolling list of achievement cards with a back button. Start reads the list
 * from the tagged controller, spawns one card per achievement, counts the earned ones and works
 * out the scroll range. Each Update then follows mouse drags, eases the scroll toward the dragged
 * target, places every card, hides cards far from view and shows arrows when the list is away from
 * its ends.
 */
using System.Collections.Generic;
using System;

public class AchievementsMenuHud : UnityEngine.MonoBehaviour
{
    private List<AchievementHolder> achievementHolders = new List<AchievementHolder>();
    public List<Achievement> achievements;
    public UnityEngine.GUITexture backButtonImage;
    public UnityEngine.GUITexture upArrowImage;
    public UnityEngine.GUITexture downArrowImage;
    public UnityEngine.GUIText achievementsCount;
    public AchievementHolder achievementHolderPrefab;
    public UnityEngine.AudioClip audioClick;
    private float scrollOffsetY;
    private ControlBasics gameControl;
    private float offset;
    private float offsetY;
    private float dragStart;
    private float dragLength;
    private float oldOffsetY;
    private bool isDragging;
    private int doneCounter;
    private int allCounter;
    private float velocityY = 100f;
    
    void  Start ()
    {
        UnityEngine.GameObject achievementControl = UnityEngine.GameObject.FindWithTag("AchievementsController");
        AchievementsController achievementsController = (AchievementsController) achievementControl.GetComponent(typeof(AchievementsController));
        achievements = achievementsController.GetAchievementsList();
        UnityEngine.GameObject gameControlObject = UnityEngine.GameObject.FindWithTag("gameControl");
        gameControl = (ControlBasics) gameControlObject.GetComponent(typeof(ControlBasics));
        foreach (Achievement achievement  in  achievements) {
            AchievementHolder newAchievementHolder = (AchievementHolder) UnityEngine.Object.Instantiate(achievementHolderPrefab);
            newAchievementHolder.achievement = achievement;
            newAchievementHolder.offsetY = offsetY;
            achievementHolders.Add(newAchievementHolder);
            // Each card sits 0.3 viewport units below the one before, so with 4 achievements
            // offsetY ends at -1.2.
            offsetY = offsetY - 0.3f;
            allCounter++;
            if (achievement.earned) {
                doneCounter++;
            }
        }
        // This gives the scroll range in pixels. With offsetY at -1.2 on a 1000-pixel-high screen,
        // offset is 400, so the drag target is later clamped to between -400 and 0.
        offset = -(offsetY + 0.8f) * UnityEngine.Screen.height;
        achievementsCount.text = "Achievements unlocked " + doneCounter + "/" + allCounter;
    }
    
    void  Update ()
    {
        upArrowImage.enabled = false;
        downArrowImage.enabled = false;
        foreach (AchievementHolder achievementHolder  in  achievementHolders) {
            // A card is visible while the scroll position lies between 0.4 screen-heights below
            // and one screen-height above its own offset in pixels.
            if (scrollOffsetY < achievementHolder.offsetY * UnityEngine.Screen.height + 1 * UnityEngine.Screen.height && scrollOffsetY > achievementHolder.offsetY * UnityEngine.Screen.height - 0.4f * UnityEngine.Screen.height) {
                achievementHolder.isVisible = true;
            } else {
                achievementHolder.isVisible = false;
            }
            achievementHolder.transform.position = new UnityEngine.Vector3(1, achievementHolder.offsetY + - scrollOffsetY / UnityEngine.Screen.height, 0.5f);
        }
        if (UnityEngine.Input.GetMouseButtonDown (0)) {
            if (backButtonImage.HitTest(UnityEngine.Input.mousePosition)) {
                ControlBasics.PlaySound(audioClick);
                gameControl.LoadLevelSelect();
            }
        }
        if (UnityEngine.Input.GetMouseButtonDown (0) && !isDragging) {
            // The start is stored negated, so dragLength becomes oldOffsetY minus the pointer's
            // vertical travel; dragging up 50 pixels from 0 gives -50.
            dragStart = - UnityEngine.Input.mousePosition.y;
            oldOffsetY = scrollOffsetY;
            isDragging = true;
        }
        if (UnityEngine.Input.GetMouseButton (0) && isDragging) {
            dragLength = oldOffsetY - UnityEngine.Input.mousePosition.y - dragStart;
        }
        if (UnityEngine.Input.GetMouseButtonUp (0)) {
            isDragging = false;
        }
        if (dragLength > 0) {
            dragLength = 0;
        }
        if (dragLength < - offset) {
            dragLength = - offset;
        }
        // The position eases toward the clamped target over about 0.1 seconds, and velocityY
        // carries the speed between frames, so the list keeps gliding after release.
        scrollOffsetY = UnityEngine.Mathf.SmoothDamp(scrollOffsetY, dragLength, ref velocityY, 0.1f);
        // Each arrow shows when the position is more than 100 pixels from its end of the range.
        // With offset 400, the up arrow shows below -100 and the down arrow above -300.
        if (scrollOffsetY < -100) {
            upArrowImage.enabled = true;
        }
        if (scrollOffsetY > -offset + 100) {
            downArrowImage.enabled = true;
        }
    }
}
