// Stands in for the ad service. It shows no ad: each call is only listed in asked, as
// "loadAd <id>", "showAd <id>", "showBanner" or "hideBanner".
using System.Collections.Generic;

public static class MoPubAds {
	public static string _interstitialOnGpEndId = "interstitialOnGpEnd";
	public static readonly List<string> asked = new List<string> ();

	public static void loadAd (string adUnitId) {
		asked.Add ("loadAd " + adUnitId);
	}

	public static void showAd (string adUnitId) {
		asked.Add ("showAd " + adUnitId);
	}

	public static void showBanner () {
		asked.Add ("showBanner");
	}

	public static void hideBanner () {
		asked.Add ("hideBanner");
	}
}
