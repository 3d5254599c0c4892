// Stand-in for the Heyzap ads SDK: ads are logged, never shown; the display listener hears "available", "show", "hide"... on later frames.
using UnityEngine;
using System.Collections.Generic;

public class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 1;

	/// <summary>
	/// In this stub start only logs, and fetch and show work whether or not it was called.
	/// </summary>
	public static void start(string publisherId, int flags) {
		Debug.Log("Heyzap start: " + publisherId + ", flags " + flags);
	}
}

// the statics of one ad kind (T)
public class HZAd<T> {
	public delegate void AdDisplayListener(string adState, string adTag);
	static AdDisplayListener listener;
	static List<string> fetched = new List<string>();

	public static void setDisplayListener(AdDisplayListener displayListener) {
		listener = displayListener;
	}

	public static bool isAvailable(string tag) {
		return fetched.Contains(tag);
	}

	public static void fetch(string tag) {
		Log("fetch", tag);
		SdkCallbacks.Later(() => {
			if (!fetched.Contains(tag)) fetched.Add(tag);
			Tell("available", tag);
		});
	}

	public static void show(string tag) {
		Log("show", tag);
		fetched.Remove(tag);
		System.Action shown = () => Tell("show", tag), hidden = () => Tell("hide", tag);
		if (typeof(T) == typeof(HZIncentivizedAd)) SdkCallbacks.Later(shown, () => Tell("incentivized_result_complete", tag), hidden);
		else SdkCallbacks.Later(shown, hidden);
	}

	public static void hide() {
		Log("hide", "");
		SdkCallbacks.Later(() => Tell("hide", "default"));
	}

	static void Log(string call, string tag) {
		Debug.Log(typeof(T).Name + "." + call + "(" + tag + ")");
	}

	static void Tell(string adState, string adTag) {
		if (listener != null) listener(adState, adTag);
	}
}

public class HZInterstitialAd : HZAd<HZInterstitialAd> {}
public class HZVideoAd : HZAd<HZVideoAd> {}
public class HZIncentivizedAd : HZAd<HZIncentivizedAd> {}
