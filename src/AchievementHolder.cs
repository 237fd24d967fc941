/// <summary>
/// Redraws one achievement card every frame: its name and description, plus a gold star and the
/// earned date when earned, or an empty star and a not-yet-earned note otherwise. Every element is
/// switched on first, and then the star that does not apply is switched off.
/// </summary>
public class AchievementHolder : UnityEngine.MonoBehaviour
{
    public Achievement achievement;
    public float offsetY;
    public UnityEngine.GUITexture goldStar;
    public UnityEngine.GUITexture emptyStar;
    public UnityEngine.GUITexture background;
    public UnityEngine.GUIText earnedText;
    public UnityEngine.GUIText descText;
    public UnityEngine.GUIText nameText;
    public bool isVisible = true;

    void  Start ()
    {
    }
    
    void  Update ()
    {
        goldStar.enabled = true;
        emptyStar.enabled = true;
        descText.enabled = true;
        nameText.enabled = true;
        earnedText.enabled = true;
        earnedText.enabled = true;
        background.enabled = true;
        nameText.text = achievement.name;
        descText.text = achievement.desc;
        if (achievement.earned) {
            emptyStar.enabled = false;
            earnedText.text = "Earned on " + achievement.earnedDate;
        } else {
            goldStar.enabled = false;
            earnedText.text = "Not yet earned";
        }
        // This check comes last so that hiding overrides the star choice above; the achievements
        // menu sets the flag from the scroll position.
        if (!isVisible) {
            goldStar.enabled = false;
            emptyStar.enabled = false;
            descText.enabled = false;
            nameText.enabled = false;
            earnedText.enabled = false;
            earnedText.enabled = false;
            background.enabled = false;
        }
    }
}
