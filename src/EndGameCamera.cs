/*
 * End-of-game screen. After a delay it slides the intro image left and then up to a rest position.
 * Releasing a touch over the back button plays a click and returns to level select.
 */
using UnityEngine;
using Input = UnityEngine.Input;
public class EndGameCamera : MonoBehaviour
{
    public GUITexture introImage;
    public GUITexture backButtonImage;
    public AudioClip audioClick;
    private ControlBasics gameControl;
    private int introCounter = 600;
    private bool enableIntro = true;

    private void Start()
    {
        GameObject gameControlObject = GameObject.FindWithTag("gameControl");
        this.gameControl = (ControlBasics) gameControlObject.GetComponent(typeof(ControlBasics));
        // Clearing the shared flag at start means only a touch that began in this scene can press
        // the back button.
        ControlBasics.touchingScreen = false;
    }

    private void FixedUpdate()
    {
        if (this.enableIntro)
        {
            this.introCounter--;
            // introCounter starts at 600, so movement begins on the 101st physics step, when the
            // counter reaches 499.
            if (this.introCounter < 500)
            {
                // x drops 0.001 per step until it is at or below 0.4404088, and only then does y
                // rise 0.001 per step to 0.59. The image therefore moves in an L, not diagonally.
                if (this.introImage.transform.position.x > 0.4404088f)
                {
                    this.introImage.transform.position = new Vector3(this.introImage.transform.position.x - 0.001f, this.introImage.transform.position.y, this.introImage.transform.position.z);
                }
                else if (this.introImage.transform.position.y < 0.59f)
                {
                    this.introImage.transform.position = new Vector3(this.introImage.transform.position.x, this.introImage.transform.position.y + 0.001f, this.introImage.transform.position.z);
                }
            }
        }
        if (!this.enableIntro)
        {
            this.introImage.enabled = false;
        }
        if (ControlBasics.touchingScreen && Input.GetMouseButtonUp(0))
        {
            if (this.backButtonImage.HitTest(Input.mousePosition))
            {
                ControlBasics.PlaySound(this.audioClick);
                ControlBasics.touchingScreen = false;
                this.gameControl.LoadLevelSelect();
            }
        }
    }
}
