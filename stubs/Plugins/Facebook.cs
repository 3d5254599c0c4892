// Stand-in for the Facebook SDK for Unity: Init and Feed answer on a later frame; feeds are logged and recorded, never sent.
using UnityEngine;
using System.Collections.Generic;

namespace Facebook {
	public delegate void FacebookDelegate(FBResult result);

	public class FBResult {
		public string Error;
		public string Text;
	}

	public static class FB {
		public static bool IsInitialized { get; private set; }
		// set by tests to make the next feeds fail with this error
		public static string FeedError;
		public static List<string> feeds = new List<string>();

		public static void Init(System.Action onInitComplete) {
			Debug.Log("FB.Init");
			SdkCallbacks.Later(() => {
				IsInitialized = true;
				if (onInitComplete != null) onInitComplete();
			});
		}

		public static void Feed(string link, string linkName, string linkDescription, FacebookDelegate callback) {
			string feed = link + " | " + linkName + " | " + linkDescription;
			feeds.Add(feed);
			Debug.Log("FB.Feed: " + feed);
			FBResult result = new FBResult();
			if (!IsInitialized) result.Error = "FB.Init has not completed";
			else if (FeedError != null) result.Error = FeedError;
			else result.Text = feed;
			SdkCallbacks.Later(() => {
				if (callback != null) callback(result);
			});
		}
	}
}
