// Test helper: starts the game through the example host on a fresh PlayerPrefs file, with the services' records cleared.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static state (Engine, PlayerPrefs, GA events, Twitter posts), so the assembly
/// runs them one at a time.
/// </summary>
public static class Game
{
	// PlayerPrefs seeded as "key=value" (a value with a dot is a float)
	public static string Prefs(params string[] values)
	{
		// A new file name for each call means each game starts from prefs no other test wrote.
		string file = Path.Combine(Path.GetTempPath(), "truck-" + Guid.NewGuid() + ".prefs");
		// "key=value" becomes "key<tab>value". Every '=' is replaced, including any inside the
		// value.
		File.WriteAllLines(file, values.Select(v => v.Replace('=', '\t')));
		return file;
	}

	public static Host Start(bool touch = false, string prefs = null, string testScreen = null)
	{
		GA.API.Design.events.Clear();
		TwitterSNS.Instance().posts.Clear();
		Facebook.FB.feeds.Clear();
		Facebook.FB.FeedError = null;
		foreach (string e in new[] { "onShareSuccess", "onErrorMessage" })
			typeof(FbEvents).GetField(e, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		Host host = new Host(touch, prefs ?? Prefs(), testScreen);
		// One second, 30 frames, lets the start scene settle before the test acts.
		host.Wait(1);
		return host;
	}

	// from the title to the Upgrade screen, the intro closed
	public static Host Upgrade(bool touch = false, string prefs = null)
	{
		Host host = Start(touch, prefs);
		// button_Arcade shows only on a first game; otherwise button_Continue is shown.
		Press(host, GameObject.Find("button_Arcade") ? "button_Arcade" : "button_Continue");
		host.Wait(1);
		if (GameObject.Find("CloseIntro")) Press(host, "CloseIntro");
		return host;
	}

	public static Host Race(bool touch = false, string prefs = null)
	{
		Host host = Upgrade(touch, prefs);
		Press(host, "play_Start");
		host.Wait(1);
		return host;
	}

	// a click, or a tap when the game runs for touch
	public static void Press(Host host, string name)
	{
		if (Get<GeneralScript>("GeneralScript").isPc) host.Click(name);
		else host.Act("touch " + name);
	}

	/// <summary>
	/// A UnityEngine.Object converts to bool, so an object that is not found gives false.
	/// </summary>
	public static bool Shown(string name) { return GameObject.Find(name); }
	public static string Text(string name) { return Get<TextMesh>(name).text; }

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static bool Playing(string sound)
	{
		// Only sources on GeneralScript are searched.
		return GameObject.Find("GeneralScript").GetComponents<AudioSource>().Any(s => s.clip.name == sound && s.isPlaying);
	}
}
