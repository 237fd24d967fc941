/// <summary>
/// Shows one episode card every frame, with its title and either a levels-done counter when
/// unlocked or a locked label. A release over an unlocked card loads the levels scene, but only if
/// a touch is still pending and the list reports a tap rather than a drag. Before loading, it saves
/// the list's scroll position and records the episode name. EpisodesList sets isVisible and
/// isPressing on each card every frame.
/// </summary>
public class EpisodeHolder : UnityEngine.MonoBehaviour
{
    public EpisodeClass episode;
    public float offsetX;
    public UnityEngine.GUITexture background;
    public UnityEngine.GUIText episodeNameText;
    public UnityEngine.GUIText episodeCounter;
    private ControlBasics gameControl;
    private int lockCounter = 1;
    private float lockCounterTime;
    public bool isVisible = true;
    public bool isPressing;

    void  Start ()
    {
        UnityEngine.GameObject gameControlObject = UnityEngine.GameObject.FindWithTag("gameControl");
        gameControl = (ControlBasics) gameControlObject.GetComponent(typeof(ControlBasics));
    }

    void  Update ()
    {
        if (lockCounter > 0) {
            lockCounterTime = lockCounterTime + UnityEngine.Time.deltaTime;
            if (lockCounterTime > 1) {
                lockCounter--;
                lockCounterTime = 0;
            }
        }
        background.enabled = true;
        episodeNameText.enabled = true;
        episodeCounter.enabled = true;
        episodeNameText.text = episode.title;
        if (episode.unlocked) {
            if (ControlBasics.touchingScreen) {
                // The list clears isPressing once a drag moves more than 30 pixels, so a swipe
                // that ends on a card does not open it.
                if (isPressing) {
                    if (UnityEngine.Input.GetMouseButtonUp (0)) {
                        if (background.HitTest(UnityEngine.Input.mousePosition)) {
                            ControlBasics.episodeName = episode.name;
                            // Clearing the shared flag consumes the touch, so no other button acts
                            // on the same release.
                            ControlBasics.touchingScreen = false;
                            UnityEngine.PlayerPrefs.SetFloat("EpisodePos", ControlBasics.tempPos);
                            gameControl.LoadLevel("levels");
                        }
                    }
                }
            }
            episodeCounter.text = episode.levelsDone + " / " + episode.levelsDoneMax;
        } else {
            episodeCounter.text = "locked";
        }
        if (!isVisible) {
            background.enabled = false;
            episodeNameText.enabled = false;
            episodeCounter.enabled = false;
        }
    }
}
