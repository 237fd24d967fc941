// Stand-in for the Java classes of the Android ad and purchase service and of the activity holder that
// TapJoyController reaches through AndroidJavaClass (found by simple name). Not the service: nothing is
// bought here, so the purchased-items list stays empty unless a test's own call adds an item.
using System.Collections.Generic;

namespace Android
{
	public class UnityPlayer
	{
		public static object currentActivity = new object ();
	}

	public class TapjoyLog
	{
		public static bool loggingEnabled;

		public static void enableLogging (bool enable)
		{
			loggingEnabled = enable;
		}
	}

	public class TapjoyConnect
	{
		static TapjoyConnect instance;
		static readonly List<string> purchasedItems = new List<string> ();
		public readonly string appId;
		public int tapPoints;
		public bool videoAdsReady;
		public bool pointsRequested;
		public readonly List<string> shown = new List<string> ();

		TapjoyConnect (string appId)
		{
			this.appId = appId;
		}

		public static void requestTapjoyConnect (object activity, string appId, string secretKey)
		{
			instance = new TapjoyConnect (appId);
		}

		public static TapjoyConnect getTapjoyConnectInstance ()
		{
			return instance;
		}

		// For tests only: records a purchase as the store would after payment.
		public static void AddPurchasedItem (string title)
		{
			purchasedItems.Add (title);
		}

		// For tests only: forgets the connection and every purchase.
		public static void Clear ()
		{
			instance = null;
			purchasedItems.Clear ();
		}

		public void initVideoAd ()
		{
			videoAdsReady = true;
		}

		public void getTapPoints ()
		{
			pointsRequested = true;
		}

		public bool didReceiveGetTapPointsData ()
		{
			return pointsRequested;
		}

		public bool didReceiveGetTapPointsDataFail ()
		{
			return false;
		}

		public int getTapPointsTotal ()
		{
			return tapPoints;
		}

		public void showOffers ()
		{
			shown.Add ("offers");
		}

		public void showVirtualGoods ()
		{
			shown.Add ("virtual goods");
		}

		public string getPurchasedItemsAsString ()
		{
			return string.Join (",", purchasedItems);
		}
	}
}
