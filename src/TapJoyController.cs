/*
 * Talks to an Android Java offers SDK through JNI, but only when ControlBasics.isDemoVersion is
 * set. Start connects and stores the Java connect instance. getTapPoints starts an asynchronous
 * points request, and Update polls it each frame until the Java side reports either data, which is
 * written into pointsCounter, or a failure. The show methods log a message instead of calling when
 * no instance exists.
 */
using UnityEngine;

public class TapJoyController : MonoBehaviour {
	
	public GUIText pointsCounter;
	
	public string tjGameID = "YOUR_TAPJOY_APP_ID";
	public string tjGameSecret = "YOUR_TAPJOY_SECRET_KEY";
	
	public AndroidJavaClass tapjoyConnect;
	public AndroidJavaObject tapjoyConnectInstance;
	public AndroidJavaObject currentActivity;
	
	private bool queryTapPoints = false;
	
	
	void Start(){
		InitializeTapJoy();
 	}
	

	
	private void InitializeTapJoy() {
		if (ControlBasics.isDemoVersion){
			// Attaches the calling thread to the Java VM before any Java calls. The activity taken
			// from UnityPlayer is passed to the connect request.
			JavaVM.AttachCurrentThread();	 
			AndroidJavaClass tapjoyLog = new AndroidJavaClass("com.DrateBex.Panamera1Free.TapjoyLog");
			tapjoyLog.CallStatic("enableLogging", true);
	 
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
	 
			tapjoyConnect = new AndroidJavaClass("com.DrateBex.Panamera1Free.TapjoyConnect");
	 
			tapjoyConnect.CallStatic("requestTapjoyConnect", currentActivity, tjGameID, tjGameSecret);
	 
			tapjoyConnectInstance = tapjoyConnect.CallStatic<AndroidJavaObject>("getTapjoyConnectInstance");
			
			tapjoyConnectInstance.Call("initVideoAd");
		}
	}
	
	public void getTapPoints() {
		if (ControlBasics.isDemoVersion){
			tapjoyConnectInstance.Call("getTapPoints");
			queryTapPoints = true;
		}
	}
	
	public void showVirtualGoods() {
		if (tapjoyConnectInstance != null){
			tapjoyConnectInstance.Call("showVirtualGoods");
		}else{
			Debug.Log("instance is null");
		}
	}
	
	public void showOffers() {
		if (tapjoyConnectInstance != null){
			tapjoyConnectInstance.Call("showOffers");
		}else{
			Debug.Log("instance is null");
		}
	}
	
	public string getPurchasedItems() {
		return tapjoyConnectInstance.Call<string>("getPurchasedItemsAsString");
	}
	
	
	void Update() {
		 
		// Stays true until one of the two result checks succeeds, so polling continues across
		// frames.
		if(queryTapPoints) {
			if(tapjoyConnectInstance.Call<bool>("didReceiveGetTapPointsData")) {
				pointsCounter.text = string.Empty + tapjoyConnectInstance.Call<int>("getTapPointsTotal");
				queryTapPoints = false;
			}
			 
			if(tapjoyConnectInstance.Call<bool>("didReceiveGetTapPointsDataFail")) {
				queryTapPoints = false;
			}
		}
	} 
}
