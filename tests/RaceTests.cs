/*
 * Plays the race through the test host and checks input values, HUD, pause and countdown, fuel,
 * the lost screen, records, explosions, the frame-rate counter and cameras. The helpers read the
 * scene anew each time: Car finds MainCar, Fuel reads the LevelManager's time value, and Signs
 * lists spawned distance signs as x position and first material name. Run holds keys across
 * fixed-length frames until a condition holds, at most 5000 frames. After builds a condition that
 * turns true after a count of frames, and RunOut drives until Fuel drops below zero. Every test
 * ends by asserting Engine.errors is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RaceTests
{
	/// <summary>
	/// Found on every read, so it follows whichever MainCar the current scene holds after a restart
	/// or level load.
	/// </summary>
	static Transform Car { get { return GameObject.Find("MainCar").transform; } }
	static float Fuel { get { return Game.Get<TimeManager>("LevelManager").GetFloatTime(); } }
	static IEnumerable<string> Signs { get { return Engine.Objects.Where(o => o.name == "SemnDistanta(Clone)").Select(o => o.transform.position.x + " " + o.renderer.materials[0].name); } }

	// frames of dt with the keys held, until the condition holds
	static void Run(Func<bool> until, float dt, params KeyCode[] keys)
	{
		foreach (KeyCode k in keys) Input.SetKey(k, true);
		// The condition is checked before each frame, so one already true runs none; the 5000 cap
		// stops a condition that never holds, and the assertions after it then fail.
		for (int i = 0; i < 5000 && !until(); i++) Engine.Frame(dt);
		foreach (KeyCode k in keys) Input.SetKey(k, false);
	}

	/// <summary>
	/// The check sees the value before the decrement, so After(3) is false at 3, 2 and 1 and true
	/// at 0: exactly three frames run.
	/// </summary>
	static Func<bool> After(int frames) { return () => frames-- <= 0; }

	static void RunOut(params KeyCode[] keys) { Run(() => Fuel < 0, Host.FrameTime, keys); }

	static void Values(int acc, int brake, bool fire, float tilt)
	{
		int a, b; bool f; float t;
		InputManager.GetInputValues(out a, out b, out f, out t);
		// All four values are boxed into one array so a failure prints the whole set; tilt must
		// match exactly.
		Assert.Equal(new object[] { acc, brake, fire, tilt }, new object[] { a, b, f, t });
	}

	static GameObject Box(string name, Vector3 at, Vector3 size)
	{
		GameObject go = new GameObject(name);
		go.transform.position = at;
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	/// <summary>
	/// Vectors within 0.01 count as equal; the constant hash keeps any two such vectors in the same
	/// bucket.
	/// </summary>
	class Near : IEqualityComparer<Vector3>
	{
		public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.01f; }
		public int GetHashCode(Vector3 v) { return 0; }
	}

	[Theory, InlineData(false), InlineData(true)]
	public void AccelerateStartsTheRaceAndDrivesTheCar(bool touch)
	{
		Host host = Game.Race(touch);
		// Before any input the race hasn't started: no Pause button and a full 30 of fuel.
		host.Wait(1);
		Assert.False(Shown("Pause"));
		Assert.Equal(30, Fuel);
		host.Hold(touch ? "Accelerate" : "UpArrow", 2);
		Assert.True(Shown("Pause"));
		// Two seconds of accelerating burns about two units (30 to about 28) and starts the race.
		Assert.InRange(Fuel, 27.9f, 28.1f);
		Assert.InRange(Car.position.x, 10, 40);
		host.Hold(touch ? "Left" : "LeftArrow", 0.1f);
		// Steering held 0.1 s gives a tilt of -0.15 or 0.15; braking gives a brake value of 1.
		Values(0, 0, false, -0.15f);
		host.Hold(touch ? "Right" : "RightArrow", 0.1f);
		Values(0, 0, false, 0.15f);
		host.Hold(touch ? "Brake" : "DownArrow", 0.1f);
		Values(0, 1, false, 0);
		if (!touch)
		{
			// Keyboard only: three frames of 0.1 s with LeftAlt and Space give -1 as the first
			// value and fire true.
			Run(After(3), 0.1f, KeyCode.LeftAlt, KeyCode.Space);
			Values(-1, 0, true, 0);
		}
		// CancelInput zeroes every value and disables the InputManager.
		Game.Get<InputManager>("InputManager").CancelInput();
		Values(0, 0, false, 0);
		Assert.False(Game.Get<InputManager>("InputManager").enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HudShowsDistanceDamageCoinsFuelAndSigns()
	{
		Host host = Game.Race();
		Assert.True(Shown("StartMesh"));
		host.Hold("UpArrow", 16);
		// The distance text, with its m suffix, trails the car's x by at most 2.
		Assert.InRange(int.Parse(Text("distantaText").TrimEnd('m')), Car.position.x - 2, Car.position.x);
		Assert.Equal("100%", Text("damageText"));
		Assert.Equal("0", Text("coinsText"));
		// The fuel bar's x scale is fuel over 30; 16 s of burning leaves about 14.
		Assert.InRange(GameObject.Find("baraFuel").transform.localScale.x, 13.9f / 30, 14.1f / 30);
		Assert.False(Shown("StartMesh"));
		// By then signs stand at 300 and 500, each using its own material.
		Assert.Equal(new[] { "300 Semn300", "500 Semn500" }, Signs);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PauseStopsTimeAndResumeCountsDown()
	{
		Host host = Game.Race(false, Game.Prefs("stopMusic=1"));
		host.Hold("UpArrow", 1);
		host.Act("press Escape");
		Assert.True(Shown("PauseMenu"));
		// Paused, time scale is 0, so a second of host time leaves the car where it was.
		Assert.Equal(0, Time.timeScale);
		float x = Car.position.x;
		host.Wait(1);
		Assert.Equal(x, Car.position.x);
		host.Click("ResumeLevel");
		List<string> counts = new List<string>();
		// Collects the countdown text each frame while it shows; Distinct folds the repeated
		// frames into 3, 2, 1, GO!.
		Run(() => { if (Shown("Countdown")) counts.Add(Text("Countdown")); return !Shown("Countdown"); }, Host.FrameTime);
		Assert.Equal(new[] { "3", "2", "1", "GO!" }, counts.Distinct());
		Assert.False(Shown("PauseMenu"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Pause"));
		// the system gives the sound back: the music turned off goes quiet again; the race pauses on the return to the app
		GeneralScript.soundManagerRef.playLoopSounds();
		Engine.ApplicationPause(true);
		// The stopMusic=1 pref keeps GameSound silent after playLoopSounds restarted the loops;
		// leaving the app opens no menu, returning does, with time stopped.
		Assert.False(Game.Playing("GameSound"));
		Assert.False(Shown("PauseMenu"));
		Engine.ApplicationPause(false);
		Assert.True(Shown("PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OutOfFuelEndsTheGameAndShowsTheLostScreen()
	{
		Host host = Game.Race(false, Game.Prefs("combustibilUpgrade=0", "totalCoinsForSpent=7", "totalDistanceStatistics=100.0", "numberOfLevelRestart=2"));
		RunOut(KeyCode.UpArrow);
		host.Frame();
		float dist = float.Parse(Text("distantaText").TrimEnd('m'));
		Assert.InRange(dist, 400, 600);
		// The lost screen appears 3 s after the fuel runs out: absent at 2.9 s, present by 3.1 s.
		host.Wait(2.9f);
		Assert.False(Shown("LostScreen(Clone)"));
		host.Wait(0.2f);
		Assert.True(Shown("LostScreen(Clone)"));
		Assert.Equal(new[] { "0", dist + "m", "YOU'RE OUT OF FUEL" }, new[] { "CoinsFinal", "DistanceFinal", "MesajFinal" }.Select(Text));
		GeneralScript general = Game.Get<GeneralScript>("GeneralScript");
		// The run's distance is added to the stored 100, coins stay at 7 as none were collected,
		// the best record becomes this distance, and the restart counter goes from 2 to 3.
		Assert.Equal(100 + dist, general.totalDistanceStatistics);
		Assert.Equal(7, general.totalCoinsForSpent);
		Assert.Equal(dist, GeneralScript.bestRecordDistance);
		Assert.Equal(3, PlayerPrefs.GetInt("numberOfLevelRestart"));
		// Exactly one FPS band event is sent for the lost race.
		Assert.Single(GA.API.Design.events, e => e.StartsWith("FPS:"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AfterTheRaceTheButtonsLeadOn()
	{
		Host host = Game.Race(false, Game.Prefs("combustibilUpgrade=0"));
		host.Hold("UpArrow", 1);
		host.Click("Pause");
		host.Click("MainMenu");
		host.Wait(1);
		// MainMenu loads the Interfaces scene with Upgrade shown and MenuSound playing; its camera
		// turns on every frame.
		Assert.Equal("Interfaces", Application.loadedLevelName);
		Assert.True(Shown("Upgrade(Clone)"));
		Assert.True(Game.Playing("MenuSound"));
		Transform all = GameObject.Find("Main CameraAll").transform;
		float angle = all.eulerAngles.y;
		host.Frame();
		Assert.NotEqual(angle, all.eulerAngles.y);
		Game.Press(host, "play_Start");
		host.Wait(1);
		host.Hold("UpArrow", 1);
		host.Click("Pause");
		host.Click("OptionsButton");
		// Options swaps the pause menu for the audio menu; OkSound swaps back.
		Assert.True(Shown("AudioMenu(Clone)"));
		Assert.False(Shown("PauseMenu"));
		host.Click("OkSound");
		Assert.True(Shown("PauseMenu"));
		host.Click("RestartLevelMenu");
		host.Wait(1);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(0, Car.position.x);
		RunOut(KeyCode.UpArrow);
		host.Wait(3.1f);
		host.Click("RestartLevel");
		host.Wait(1);
		Assert.Equal(0, Car.position.x);
		float saved = PlayerPrefs.GetFloat("totalDistanceStatistics");
		// After restarting from the lost screen, the finished run's distance has been saved to
		// prefs.
		Assert.InRange(saved, 400, 600);
		RunOut(KeyCode.UpArrow);
		host.Wait(3.1f);
		host.Click("NextLevel");
		host.Wait(1);
		Assert.True(Shown("Upgrade(Clone)"));
		Assert.Equal(Game.Get<GeneralScript>("GeneralScript").totalDistanceStatistics, PlayerPrefs.GetFloat("totalDistanceStatistics"));
		// NextLevel stores the grown total: prefs and GeneralScript agree, and the total exceeds
		// the first saved value by more than 400.
		Assert.True(PlayerPrefs.GetFloat("totalDistanceStatistics") > saved + 400);
		Assert.Empty(Engine.errors);
	}

	[Theory, InlineData(0), InlineData(1)]
	public void ExplosionInThePathPushesTheCarAndBlasts(int stopFx)
	{
		Host host = Game.Race(false, Game.Prefs("stopFx=" + stopFx));
		// Crate at x 255 is within the blast's reach of a car at 245-250; Far at 270 is beyond it
		// and stays still.
		GameObject crate = Box("Crate", new Vector3(255, 0, 3), Vector3.one), far = Box("Far", new Vector3(270, 0, 3), Vector3.one);
		crate.AddComponent<Rigidbody>();
		far.AddComponent<Rigidbody>();
		Run(() => Shown("Explosion_Fire(Clone)"), Host.FrameTime, KeyCode.UpArrow);
		Assert.InRange(Car.position.x, 245, 250);
		// stopFx=1 only silences the explosion sound; the car is still pushed upward.
		Assert.Equal(stopFx == 0, Game.Playing("Explosion_01"));
		Assert.True(Car.rigidbody.velocity.y > 0);
		host.Frame();
		// Foc and Fum show one frame after the blast.
		Assert.True(Shown("Foc") && Shown("Fum"));
		Assert.True(crate.rigidbody.velocity.magnitude > 0);
		Assert.Equal(0, far.rigidbody.velocity.magnitude);
		host.Wait(2);
		Assert.False(Shown("Explosion_Fire(Clone)"));
		// the car lands and drives on into the wheels' mine
		Run(() => Shown("Explosion_Dirt(Clone)"), Host.FrameTime, KeyCode.UpArrow);
		// The second mine is hit between x 595 and 600 and leaves Praf one frame later.
		Assert.InRange(Car.position.x, 595, 600);
		host.Frame();
		Assert.True(Shown("Praf"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CamerasFollowAndHudSitsAtTheCorners()
	{
		// Starts on the menu without a race; the title camera gets MainCar as its target between
		// 0.9 and 1.1 s.
		Host host = new Host(false, Game.Prefs());
		SmoothFollowTitle title = Game.Get<SmoothFollowTitle>("Main CameraAll");
		host.Wait(0.9f);
		Assert.False(title.target);
		host.Wait(0.2f);
		Assert.Equal(GameObject.Find("MainCar").transform, title.target);
		Transform all = title.transform;
		float x = all.position.x;
		title.target.position += new Vector3(5, 0, 0);
		host.Frame();
		// The camera follows the target's x on the very next frame, to three decimals.
		Assert.Equal(x + 5, all.position.x, 3);
		title.target.position -= new Vector3(5, 0, 0);
		Game.Press(host, "button_Arcade");
		host.Wait(1);
		Transform target = GameObject.Find("target").transform;
		float angle = all.eulerAngles.y, far = Vector3.Distance(all.position, target.position);
		host.Wait(2);
		Assert.NotEqual(angle, all.eulerAngles.y, 1);
		// Around target the camera turns while keeping its distance, so it orbits.
		Assert.Equal(far, Vector3.Distance(all.position, target.position), 2);
		Game.Press(host, "CloseIntro");
		Game.Press(host, "play_Start");
		host.Wait(1);
		Camera cam = Camera.main;
		host.Hold("UpArrow", 3);
		Func<Transform, Vector3> screen = t => cam.WorldToScreenPoint(t.position);
		// Measures the car's position one frame back, current position minus a frame of velocity,
		// which is the point the camera centres.
		Vector3 c = cam.WorldToScreenPoint(Car.position - Car.rigidbody.velocity * Host.FrameTime);
		Assert.Equal(new Vector3(Screen.width / 2f, Screen.height / 2f, c.z), c, new Near());
		// Anchors sit on screen corners: AlignLeft bottom-left, AlignRight bottom-right,
		// AlignRightSound top-right, at the depths given.
		Assert.Equal(new Vector3(0, 0, 1), screen(GameObject.Find("AlignLeft").transform), new Near());
		Assert.Equal(new Vector3(Screen.width, 0, 1), screen(GameObject.Find("AlignRight").transform), new Near());
		Assert.Equal(new Vector3(Screen.width, Screen.height, 0.4f), screen(GameObject.Find("AlignRightSound").transform), new Near());
		Vector3 p = screen(GameObject.Find("HudPanelRight").transform);
		// By default the right panel lies in the upper-right quarter, at least 20 pixels in from
		// the edges.
		Assert.InRange(p.x, Screen.width / 2f, Screen.width - 20);
		Assert.InRange(p.y, Screen.height / 2f, Screen.height - 20);
		// set to a bottom corner, the panel sits above the margin
		Engine.buildScene += s => Game.Get<HudPanelRightScript>("HudPanelRight").positions = HudPanelRightScript.Pozitii.JosDreapta;
		host.Click("Pause");
		host.Click("RestartLevelMenu");
		host.Wait(1);
		Assert.InRange(Camera.main.WorldToScreenPoint(GameObject.Find("HudPanelRight").transform.position).y, 20, Screen.height / 2f);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HudFpsCountsTheFramesOfEachHalfSecond()
	{
		Game.Race();
		// First reaches 16 with frames of 1/16 s; three frames of 0.125 s keep 16, and the fourth
		// completes half a second of four frames, which reads as 8.
		Run(() => HUDFPS.fps == 16, 1 / 16f);
		Run(After(3), 0.125f);
		Assert.Equal(16, HUDFPS.fps);
		Engine.Frame(0.125f);
		Assert.Equal(8, HUDFPS.fps);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FuelBurnsOnlyWhileAcceleratingAndEndsTheRaceOnce()
	{
		Host host = Game.Race(false, Game.Prefs("combustibilUpgrade=0"));
		// With combustibilUpgrade=0 the tank starts at 20.
		Assert.Equal(20, Fuel);
		host.Hold("UpArrow", 5);
		host.Wait(5);
		host.Hold("DownArrow", 2);
		// Five seconds of accelerating burn 5; waiting and braking burn nothing, leaving about 15.
		Assert.InRange(Fuel, 14.9f, 15.1f);
		RunOut(KeyCode.UpArrow);
		// Accelerating after the fuel is gone must not end the race again: one lost screen,
		// counter 1, one FPS event, and the car stays at rest.
		host.Hold("UpArrow", 5);
		host.Wait(3);
		Assert.Single(Engine.Objects, o => o.name == "LostScreen(Clone)");
		Assert.Equal(1, PlayerPrefs.GetInt("numberOfLevelRestart"));
		Assert.Single(GA.API.Design.events, e => e.StartsWith("FPS:"));
		Assert.InRange(Car.rigidbody.velocity.x, 0, 0.1f);
		Assert.Empty(Engine.errors);
	}

	[Theory, InlineData("0.0", 4, false), InlineData("0.0", 8, true), InlineData("400.0", 8, false), InlineData("200.0", 8, true)]
	public void BestRecordIsKeptOnlyWhenLongerAndPast150m(string best, float drive, bool kept)
	{
		Host host = Game.Race(false, Game.Prefs("combustibilUpgrade=0", "bestRecordDistance=" + best));
		host.Hold("UpArrow", drive);
		RunOut(KeyCode.UpArrow, KeyCode.DownArrow);
		host.Wait(1);
		float dist = float.Parse(Text("distantaText").TrimEnd('m'));
		// Distance runs 25 to 32 m per second driven. Best 0 with 4 s gives 100-128 m, under 150,
		// not kept. Best 0 with 8 s gives 200-256, kept. Best 400 beats that and stays. Best 200
		// is beaten.
		Assert.InRange(dist, drive * 25, drive * 32);
		Assert.Equal(kept ? dist : float.Parse(best), GeneralScript.bestRecordDistance);
		Assert.Empty(Engine.errors);
	}

	// frames of 8, 16, 21.3 and 32 per second
	[Theory, InlineData(0.125f, "FPS:0-10"), InlineData(0.0625f, "FPS:10-20"), InlineData(0.046875f, "FPS:20-30"), InlineData(0.03125f, "FPS:30+")]
	public void LostScreenReportsTheFpsBand(float dt, string band)
	{
		Game.Race(false, Game.Prefs("combustibilUpgrade=0"));
		RunOut(KeyCode.UpArrow);
		// The frames between running out and the lost screen run at dt: 8 per second falls in
		// 0-10, 16 in 10-20, 21.3 in 20-30 and 32 in 30+.
		Run(() => Shown("LostScreen(Clone)"), dt);
		Assert.Equal(band, GA.API.Design.events.Single(e => e.StartsWith("FPS:")));
		Assert.Empty(Engine.errors);
	}

	[Theory, InlineData(true), InlineData(false)]
	public void RecordSignShowsOnlyWhenThereIsARecord(bool record)
	{
		Host host = Game.Race(false, record ? Game.Prefs("bestRecordDistance=400.0") : Game.Prefs());
		host.Hold("UpArrow", 12);
		// A 400 record adds a SemnRecord sign at x 400; without one only the 300 sign spawns
		// within 12 s.
		Assert.Equal(record ? new[] { "300 Semn300", "400 SemnRecord" } : new[] { "300 Semn300" }, Signs);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EscapeIsIgnoredBeforeTheStartInTheCountdownAndOverScreens()
	{
		Host host = Game.Race(false, Game.Prefs("combustibilUpgrade=0"));
		// Escape before the race starts does nothing.
		host.Act("press Escape");
		Assert.False(Shown("PauseMenu"));
		host.Hold("UpArrow", 1);
		host.Click("Pause");
		host.Click("ResumeLevel");
		// During the resume countdown Escape neither pauses nor stops the countdown.
		host.Act("press Escape");
		Assert.True(Shown("Countdown"));
		Assert.False(Shown("PauseMenu"));
		host.Wait(5);
		host.Click("Pause");
		host.Click("OptionsButton");
		// With the audio menu open Escape starts no countdown and time stays stopped.
		host.Act("press Escape");
		Assert.False(Shown("Countdown"));
		Assert.Equal(0, Time.timeScale);
		host.Click("OkSound");
		host.Click("ResumeLevel");
		host.Wait(5);
		RunOut(KeyCode.UpArrow);
		host.Wait(3.1f);
		// On the lost screen Escape doesn't pause, and time keeps running at 1.
		host.Act("press Escape");
		Assert.False(Shown("PauseMenu"));
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ExplosionPushShrinksWithTheWheelUpgradeForAWheelAndTheBody()
	{
		float[] first = null;
		// Six wheel levels, a fresh race each; level 0's pushes are the baseline.
		for (int level = 0; level < 6; level++)
		{
			Host host = Game.Race(false, Game.Prefs("rotiUpgrade=" + level));
			// each of the track's mines moved onto the part it meets
			float[] push = new[] { new[] { "RoataFL", "Mine_Dirt" }, new[] { "Caroserie", "Mine_Fire" } }.Select(part =>
			{
				Vector3 v = Car.rigidbody.velocity;
				// Places the mine where the part will be after one frame at the current velocity,
				// so the next frame sets it off.
				GameObject.Find(part[1]).transform.position = GameObject.Find(part[0]).transform.position + v * Host.FrameTime;
				host.Frame();
				// The push is the change in upward velocity across that frame.
				return Car.rigidbody.velocity.y - v.y;
			}).ToArray();
			first = first ?? push;
			Assert.True(push[0] > 0 && push[1] > 0);
			// Pushes scale as (11 - level)/11 of level 0's: level 5 gives 6/11, about 0.545.
			Assert.Equal((11 - level) / 11f, push[0] / first[0], 3);
			Assert.Equal((11 - level) / 11f, push[1] / first[1], 3);
			Assert.Empty(Engine.errors);
		}
	}

	[Fact]
	public void RaceCameraComesInFrontOfWhatBlocksTheView()
	{
		Host host = Game.Race();
		Transform cam = Camera.main.transform;
		float free = Vector3.Distance(cam.position, Car.position);
		GameObject wall = Box("Wall", (cam.position + Car.position) / 2, new Vector3(4, 4, 0.2f));
		// On the Controls layer the wall doesn't block: the camera stays within 0.5 of its free
		// distance.
		wall.layer = LayerMask.NameToLayer("Controls");
		host.Frame();
		Assert.InRange(Vector3.Distance(cam.position, Car.position), free - 0.5f, free + 0.5f);
		// On the default layer it blocks, and the camera moves in to between 1 and free - 2 from
		// the car, still centred on it horizontally.
		wall.layer = 0;
		host.Frame();
		Assert.InRange(Vector3.Distance(cam.position, Car.position), 1, free - 2);
		Assert.Equal(Screen.width / 2f, Camera.main.WorldToScreenPoint(Car.position).x, 1);
		Assert.Empty(Engine.errors);
	}
}
