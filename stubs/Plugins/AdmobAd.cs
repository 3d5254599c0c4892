// Stand-in for the AdMob banner plug-in: it logs and remembers whether a banner is shown and where.
using UnityEngine;

public class AdmobAd {
	public enum BannerAdType { SmartBanner, SmartBannerLandscape }
	public enum AdLayout { TOP_CENTER, BOTTOM_CENTER, Bottom }

	public static string bannerInterfaces = "ca-app-pub-0000000000000000/0000000000";
	public static bool bannerShown;
	public static AdLayout bannerLayout;

	public static void ShowBanner(string adUnit, BannerAdType type, AdLayout layout, int offsetX, int offsetY) {
		bannerShown = true;
		bannerLayout = layout;
		Debug.Log("AdMob banner " + type + " shown at " + layout + " (" + adUnit + ")");
	}

	public static void HideBanner() {
		bannerShown = false;
		Debug.Log("AdMob banner hidden");
	}
}
