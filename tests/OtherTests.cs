/*
 * Drives test screens and game components through the test host. Each check reads what the code
 * draws, posts, logs or calls back, plus the Engine.errors list. The screen tests open through
 * Open, which first empties a static fetched list on the base type of each of the three ad
 * classes, and then click buttons through Clicks. The posting test points WWW_BASE_URL at a local
 * HTTP listener. Its finally block restores that variable, the console writer and the listener, so
 * later tests run with no server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>
/// Target for the tweens' "Reached" callback, added beside CustomTween on the same object; each
/// call is recorded so the test can count completions.
/// </summary>
public class TweenDone : MonoBehaviour
{
	public List<string> calls = new List<string>();
	public void Reached() { calls.Add("Reached"); }
}

public class OtherTests
{
	// the test screen opened as the host opens it, its typed clicks in one line each
	static Host Open(string screen)
	{
		// The fetched lists are private statics reached through reflection. Without clearing them,
		// fetches from an earlier test in the same process would carry over and change which
		// buttons this screen draws.
		foreach (Type ad in new[] { typeof(HZVideoAd), typeof(HZIncentivizedAd), typeof(HZInterstitialAd) })
			((List<string>)ad.BaseType.GetField("fetched", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).Clear();
		return Game.Start(false, null, screen);
	}

	static void Clicks(Host host, params string[] buttons)
	{
		// Each click is followed by 0.2 s of host time so the screen redraws before the next click
		// or assertion.
		foreach (string button in buttons) { host.Act("click " + button); host.Wait(0.2f); }
	}

	/// <summary>
	/// The label holds the listener log, one newline-prefixed line per event; First throws if no
	/// label was drawn.
	/// </summary>
	static string Message() { return GUI.drawn.First(d => d.StartsWith("Label: ")); }

	[Fact]
	public void HeyzapScreenShowsTheListenersLines()
	{
		Host host = Open("Heyzaptest");
		Clicks(host, "Show Interstitioal", "Hide Interstitioal");
		// Before any Clear the label text begins with null, and the single Hide click is logged as
		// two hide lines.
		Assert.Equal("Label: null\n listener interstitial show\n listener interstitial hide\n listener interstitial hide", Message());
		Clicks(host, "Clear", "Get Video", "Play Video", "Get Reward", "Play Video");
		// Fetching and playing the reward ad logs its complete result and the reward message
		// before its hide line.
		Assert.Equal("Label: \n in listener video available\n in listener video show\n in listener video hide\n in listener reward available"
			+ "\n in listener reward show\n in listener reward incentivized_result_complete\n I have the reward\n in listener reward hide", Message());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HeyzapPlayVideoButtonsShowOnlyOnceFetched()
	{
		Host host = Open("Heyzaptest");
		// Counts the drawn Play Video buttons; the steps below show one appears per fetched ad
		// type.
		Func<int> plays = () => GUI.drawn.Count(d => d == "Button: Play Video");
		Clicks(host, "Play Video");
		// With nothing fetched no Play Video button is drawn, so clicking that name shows nothing.
		Assert.Equal(0, plays());
		Assert.DoesNotContain("show", Message());
		Clicks(host, "Get Reward");
		Assert.Equal(1, plays());
		Clicks(host, "Get Video");
		// Reward fetched gives one button; fetching the video as well gives two.
		Assert.Equal(2, plays());
		Clicks(host, "Play Video");
		// Playing uses up the fetch: the click hits the video's button, which goes away, leaving
		// only the reward's, and only the video show is logged.
		Assert.Equal(1, plays());
		Assert.Contains("video show", Message());
		Assert.DoesNotContain("reward show", Message());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TwitterScreenPostsFollowsLogsInAndQuits()
	{
		// Port 0 lets the system pick a free loopback port, which is released at once so
		// HttpListener can bind the same number.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		// Eight bytes served for the icon; the image post later reports their count as "8 bytes".
		byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
		// Only the first incoming request is answered: the icon path gets the bytes, any other
		// path a 404.
		server.GetContextAsync().ContinueWith(t =>
		{
			HttpListenerResponse r = t.Result.Response;
			if (t.Result.Request.Url.AbsolutePath == "/img/neatplug-app-icon.png") r.OutputStream.Write(png, 0, png.Length);
			else r.StatusCode = 404;
			r.Close();
		});
		// The image post fetches from this base URL; the no-server test below expects it unset.
		Environment.SetEnvironmentVariable("WWW_BASE_URL", "http://127.0.0.1:" + port);
		var output = new System.IO.StringWriter();
		var console = Console.Out;
		try
		{
			Host host = Open("TwitterSNSTest");
			TwitterSNS twitter = TwitterSNS.Instance();
			Clicks(host, "Post Message", "Post Message (With Link)", "Post ScreenShot", "Follow User", "Post Image");
			// Message posts carry a numeric test id that changes per run, so only their shape is
			// matched.
			Assert.Matches(@"^message: This is a test message\. \(TEST MSGID: [0-9.]+\)$", twitter.posts[0]);
			Assert.Matches(@"^message: Cool unity3d plugins here\. \(TEST MSGID: [0-9.]+\) http://www\.neatplug\.com$", twitter.posts[1]);
			Assert.Equal(new[] { "screenshot: ScreenShot Description", "follow: neatplug", "image: 8 bytes: Image description" }, twitter.posts.Skip(2));
			// Console output is captured only around the login clicks, then filtered by prefix so
			// other log lines don't disturb the comparison.
			Console.SetOut(output);
			Clicks(host, "Login", "Is User Logged In?", "Logout", "Is User Logged In?");
			Console.SetOut(console);
			Assert.Equal(new[] { "Twitter: logged in", "TwitterSNS.Instance().IsUserLoggedIn(): True", "Twitter: logged out", "TwitterSNS.Instance().IsUserLoggedIn(): False" },
				output.ToString().Split(Environment.NewLine).Where(l => l.StartsWith("Twitter")));
			Assert.False(Application.quitting);
			// Escape on this screen quits, which shows through the quitting flag.
			host.Act("press Escape");
			Assert.True(Application.quitting);
			Assert.Empty(Engine.errors);
		}
		finally
		{
			// Restored here as well so a failing assertion never leaves the console redirected or
			// the variable set.
			Console.SetOut(console);
			Environment.SetEnvironmentVariable("WWW_BASE_URL", null);
			server.Close();
		}
	}

	[Fact]
	public void TwitterImagePostWithNoServerFailsAndSaysSo()
	{
		// With WWW_BASE_URL unset the image fetch fails: nothing is posted and the failure text
		// lands in Engine.errors.
		Clicks(Open("TwitterSNSTest"), "Post Image");
		Assert.Empty(TwitterSNS.Instance().posts);
		Assert.Equal(new[] { "Couldn't resolve host 'www.neatplug.com': no network here (WWW_BASE_URL is not set)" }, Engine.errors);
	}

	[Fact]
	public void CustomTweensReachTheirTargetsAndCallBack()
	{
		Host host = Game.Start();
		GameObject general = GameObject.Find("GeneralScript");
		CustomTween tween = general.GetComponent<CustomTween>();
		TweenDone done = general.AddComponent<TweenDone>();
		// The tween entry points are non-public instance methods, so they are invoked by name with
		// boxed arguments.
		Func<string, object[], object> call = (name, args) => typeof(CustomTween).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tween, args);
		Vector3 start = new Vector3(5, 6, 7), to = new Vector3(1, 2, 3);
		Action<string, Func<Transform, Vector3>, Vector3> check = (kind, value, end) =>
		{
			GameObject go = new GameObject(kind);
			// Position and scale share one start value, so the To and From kinds can be checked
			// against the same numbers.
			go.transform.position = go.transform.localScale = start;
			Assert.True((bool)call("CustomTweenType", new object[] { kind, go, to.x, to.y, to.z, 0.5f, "linear", false, "Reached", 0f, "" }));
			// Each tween lasts 0.5 s; waiting 0.6 s ensures it has finished before the check.
			host.Wait(0.6f);
			Assert.True(Vector3.Distance(end, value(go.transform)) < 0.01f, kind + ": " + value(go.transform));
		};
		check("MoveTo", t => t.position, to);
		check("ScaleTo", t => t.localScale, to);
		// From kinds run from the given values back to the object's own, so they end at start.
		check("MoveFrom", t => t.position, start);
		check("ScaleFrom", t => t.localScale, start);
		to = new Vector3(10, 20, 30);
		check("RotateTo", t => t.eulerAngles, to);
		// RotateFrom ends at the object's rotation, which is zero because only position and scale
		// were set.
		check("RotateFrom", t => t.eulerAngles, Vector3.zero);
		to = new Vector3(0, 0.25f, 0);
		// RotateBy takes fractions of a turn: 0.25 on y ends at 90 degrees.
		check("RotateBy", t => t.eulerAngles, new Vector3(0, 90, 0));
		GameObject moved = new GameObject("path");
		Vector3 a = new Vector3(0, 3, 0), b = new Vector3(3, 3, 0);
		// A one-point path ends exactly on that point.
		call("CustomMoveTo", new object[] { new[] { a }, moved, 0.5f, "linear", "Reached" });
		host.Wait(0.6f);
		Assert.Equal(a, moved.transform.position);
		moved.transform.position = Vector3.zero;
		// Two points over 0.6 s: at 0.3 s the object is within 0.2 of a, and after 0.7 s in all it
		// is exactly at b.
		call("CustomMoveTo", new object[] { new[] { a, b }, moved, 0.6f, "linear", "Reached" });
		host.Wait(0.3f);
		Assert.True(Vector3.Distance(a, moved.transform.position) < 0.2f);
		host.Wait(0.4f);
		Assert.Equal(b, moved.transform.position);
		MeshRenderer paint = new GameObject("paint").AddComponent<MeshRenderer>();
		// Fades the material's alpha to 0.25; the color tween then sets it to opaque red.
		Assert.True((bool)call("CustomFadeType", new object[] { "FadeTo", paint.gameObject, 0.25f, 0.5f, "linear", "Reached", 0f, "" }));
		host.Wait(0.6f);
		Assert.Equal(0.25f, paint.material.color.a);
		Assert.True((bool)call("CustomColorTween", new object[] { new Color(1, 0, 0, 1), "ColorTo", paint.gameObject, 0.5f, "linear", "Reached", "" }));
		host.Wait(0.6f);
		Assert.Equal(new Color(1, 0, 0, 1), paint.material.color);
		// Eleven callbacks: seven transform tweens, two paths, the fade and the color tween.
		Assert.Equal(11, done.calls.Count);
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData(2, 3, 5, "Motor1 Motor2 Caroserie3 RoataFL5 RoataRL5 RoataFR5 RoataRR5")]
	[InlineData(4, 1, 0, "Motor4 Caroserie1 RoataFL0 RoataRL0 RoataFR0 RoataRR0")]
	public void EnableDisableKeepsTheCurrentParts(int motor, int body, int wheels, string parts)
	{
		// Starts on the upgrade scene with the motor, body and wheel levels saved under their
		// prefs keys.
		Game.Upgrade(false, Game.Prefs("FirstTime=0", "motorUpgrade=" + motor, "caroserieUpgrade=" + body, "rotiUpgrade=" + wheels));
		Transform car = GameObject.Find("Masina").transform;
		// The first child is hidden beforehand so the check shows EnableDisable turns the right
		// parts back on.
		car.GetChild(0).gameObject.SetActive(false);
		car.GetComponent<EnableDisableParts>().EnableDisable();
		// Motor 2, body 3, wheels 5 leaves Motor1, Motor2, Caroserie3 and the four wheels numbered
		// 5 active; motor 4, body 1, wheels 0 leaves only Motor4, Caroserie1 and the wheels
		// numbered 0.
		Assert.Equal(parts, string.Join(" ", Enumerable.Range(0, car.childCount).Select(car.GetChild).Where(c => c.gameObject.activeInHierarchy).Select(c => c.name)));
		Assert.Empty(Engine.errors);
	}
}
