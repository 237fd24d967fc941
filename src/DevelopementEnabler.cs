/*
 * Copies its serialized settings into ControlBasics' static fields at Start, so other scripts can
 * read the development and demo flags, the demo's last level and the four link addresses. Anything
 * read from those fields before this Start runs gets whatever ControlBasics held.
 */
using UnityEngine;
public class DevelopementEnabler : MonoBehaviour
{
    public bool isDevelopement;
    public bool isDemoVersion;
    public string aobWebsite = string.Empty;
    public string demoVersionLastLevel = "levelname";
    public string fullVersionAndroidAddress = string.Empty;
    public string moreGamesAndroid = string.Empty;
    public string rateAndroidAddress = string.Empty;

    private void Start()
    {
        ControlBasics.isDevelopement = this.isDevelopement;
        ControlBasics.aobWebsite = this.aobWebsite;
        ControlBasics.rateAndroidAddress = this.rateAndroidAddress;
        ControlBasics.moreGamesAndroid = this.moreGamesAndroid;
        ControlBasics.fullVersionAndroidAddress = this.fullVersionAndroidAddress;
        ControlBasics.isDemoVersion = this.isDemoVersion;
        ControlBasics.demoVersionLastLevel = this.demoVersionLastLevel;
    }

    private void Update()
    {
    }
}
