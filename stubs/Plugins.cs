// Stand-ins for the billing, ad and analytics plug-ins and the REST kit: each call logs one line
// and nothing is sold, shown or sent.
using UnityEngine;

namespace P31RestKit {}

public static class IAP {
	public static void init(string key) { Debug.Log("IAP.init"); }
}

public static class TapjoyAndroid {
	public static void init(string appId, string secretKey, bool enableLogging) { Debug.Log("TapjoyAndroid.init"); }
}

public static class FlurryAndroid {
	public static void onStartSession(string apiKey, bool initializeInAppAds, bool useTestAds, bool enableAdLogging) { Debug.Log("FlurryAndroid.onStartSession"); }
	public static void setUserID(string userId) { Debug.Log("FlurryAndroid.setUserID " + userId); }
}

public static class ChartboostAndroid {
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { Debug.Log("ChartboostAndroid.init"); }
}

public class AdMobPluginControl : MonoBehaviour {
	
	public static AdMobPluginControl instance = null;
	
	void Awake() { instance = this; }
}
