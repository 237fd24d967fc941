/*
 * Handles input on the credits screen. Releasing a touch over the back button plays a click and
 * returns to level select through the ControlBasics found on the gameControl-tagged object.
 * Pressing over any of the four link texts, when active, opens the matching address stored in
 * ControlBasics. The full-version link is deactivated at start unless the build is a demo.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
public class CreditsHud : MonoBehaviour
{
    public AudioClip audioClick;
    public GameObject rateGUIText;
    public GameObject moreGUIText;
    public GameObject aobGUIText;
    public GameObject fullAndGUIText;
    public GUITexture backButtonImage;
    private ControlBasics gameControl;

    private void Start()
    {
        GameObject gameControlObject = GameObject.FindWithTag("gameControl");
        this.gameControl = (ControlBasics) gameControlObject.GetComponent(typeof (ControlBasics));
        if (!ControlBasics.isDemoVersion)
        {
            this.fullAndGUIText.SetActiveRecursively(false);
        }
    }

    private void Update()
    {
        // The back button acts on release and clears touchingScreen so the same touch is not
        // handled twice. The links act on press and ignore touchingScreen.
        if (ControlBasics.touchingScreen && Input.GetMouseButtonUp(0) && this.backButtonImage.HitTest(Input.mousePosition))
        {
            ControlBasics.PlaySound(this.audioClick);
            ControlBasics.touchingScreen = false;
            this.gameControl.LoadLevelSelect();
        }
        if ((this.rateGUIText.active && this.rateGUIText.guiText.HitTest(Input.mousePosition)) && Input.GetMouseButtonDown(0))
        {
            Application.OpenURL(ControlBasics.rateAndroidAddress);
        }
        if ((this.aobGUIText.active && this.aobGUIText.guiText.HitTest(Input.mousePosition)) && Input.GetMouseButtonDown(0))
        {
            Application.OpenURL(ControlBasics.aobWebsite);
        }
        if ((this.moreGUIText.active && this.moreGUIText.guiText.HitTest(Input.mousePosition)) && Input.GetMouseButtonDown(0))
        {
            Application.OpenURL(ControlBasics.moreGamesAndroid);
        }
        if ((this.fullAndGUIText.active && this.fullAndGUIText.guiText.HitTest(Input.mousePosition)) && Input.GetMouseButtonDown(0))
        {
            Application.OpenURL(ControlBasics.fullVersionAndroidAddress);
        }
    }
}
