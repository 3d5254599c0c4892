// Stand-in for NeatPlug's Twitter plug-in (TwitterSNS): what it would post is logged and recorded in posts.
using UnityEngine;
using System.Collections.Generic;

public class TwitterSNS {
	static TwitterSNS instance;
	public List<string> posts = new List<string>();
	bool loggedIn;

	public static TwitterSNS Instance() {
		if (instance == null) instance = new TwitterSNS();
		return instance;
	}

	public void Login() {
		loggedIn = true;
		Debug.Log("Twitter: logged in");
	}

	public void Logout() {
		loggedIn = false;
		Debug.Log("Twitter: logged out");
	}

	public bool IsUserLoggedIn() {
		return loggedIn;
	}

	/// <summary>
	/// The stub checks no login: loggedIn is never read when posting, so a post is recorded even
	/// when logged out.
	/// </summary>
	public void PostMessage(string text) {
		Record("message: " + text);
	}

	public void PostMessage(string text, string link) {
		Record("message: " + text + " " + link);
	}

	public void PostScreenShot(string description) {
		Record("screenshot: " + description);
	}

	public void PostImage(byte[] image, string description) {
		if (image == null || image.Length == 0) Debug.LogError("Twitter: image is empty, nothing posted");
		else Record("image: " + image.Length + " bytes: " + description);
	}

	public void FollowUser(string user) {
		Record("follow: " + user);
	}

	void Record(string post) {
		posts.Add(post);
		Debug.Log("Twitter " + post);
	}
}
