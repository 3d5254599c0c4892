// The example host: plays Unity's part for Truck on the Run. It makes each scene's objects, runs frames of 1/30 s
// and turns typed lines into a user's acts: click NAME|TEXT, touch NAME, hold KEY|NAME SECONDS, press KEY, wait SECONDS, quit.
// Given a test screen's name (Heyzaptest, TwitterSNSTest), it opens that screen as the only scene.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Endless2DTerrain;

public class Host
{
	/// <summary>
	/// Frames are a fixed 1/30 s, so a time in seconds becomes a frame count: 0.7 s is 21 frames,
	/// 3.1 s is 93.
	/// </summary>
	public const float FrameTime = 1f / 30;
	static readonly Type[] testScreens = { typeof(Heyzaptest), typeof(TwitterSNSTest) };
	readonly bool touch;

	public Host(bool touch, string prefsFile, string testScreen = null)
	{
		this.touch = touch;
		Engine.Reset(prefsFile);
		// Build relies on these indices: 0 is Start, 1 is Interfaces and 2 is Level1. A test
		// screen becomes the only scene, at index 0.
		Engine.scenes = testScreen == null ? new[] { "Start", "Interfaces", "Level1" } : new[] { testScreen };
		// This is set before LoadLevel, because loading scene 0 calls it to make the objects.
		Engine.buildScene = Build;
		Engine.LoadLevel(0, false);
		// the first frame runs before the user can act, as the game shows before a click
		Frame();
	}

	// scene 0 holds what Interfaces holds, plus the objects that live through the whole game
	void Build(int scene)
	{
		// The test screen check comes first, so a test screen at index 0 gets only its own object
		// and none of the start scene's.
		Type screen = testScreens.FirstOrDefault(t => t.Name == Engine.scenes[scene]);
		if (screen != null) { Make(screen.Name, null, Vector3.zero).AddComponent(screen); return; }
		// Index 2 is reached only without a test screen, so it is always Level1.
		if (scene == 2) { Level1(); return; }
		GameObject all = Make("Main CameraAll", null, Vector3.zero);
		// the title follows its car in the start scene, the sweep runs in Interfaces; each scene's title turns them around
		all.AddComponent<SmoothFollowTitle>().enabled = scene == 0;
		all.AddComponent<CameraRotate>().enabled = scene == 1;
		all.AddComponent<CameraAnimationUpgrade>();
		Make("Main Camera", all.transform, Vector3.zero, "MainCamera").AddComponent<Camera>();
		// Interfaces stops after the cameras. GeneralScript, the sound and the ads are made only
		// in scene 0.
		if (scene == 1) return;
		GameObject general = Make("GeneralScript", null, Vector3.zero);
		// Game.Press in the tests reads isPc to choose between a click and a tap, so it must stay
		// the opposite of touch.
		general.AddComponent<GeneralScript>().isPc = !touch;
		general.AddComponent<ButtonsManager>();
		general.AddComponent<SoundManager>();
		general.AddComponent<CursorManager>();
		general.AddComponent<FbFunctions>();
		general.AddComponent<CustomTween>();
		Make("AdvertisementManager", null, Vector3.zero).AddComponent<AdvertisementManager>();
	}

	void Level1()
	{
		GameObject manager = Make("LevelManager", null, Vector3.zero);
		LevelManager level = manager.AddComponent<LevelManager>();
		level.fuelTank = new float[] { 20, 25, 30, 35, 40, 50 };
		// This holds eleven sign materials named after LevelManager.arrayDistanta[0..10], with
		// SemnRecord last at index 11. It throws if arrayDistanta holds fewer than eleven entries.
		level.materialDistanta = Enumerable.Range(0, 11).Select(i => new Material("Semn" + LevelManager.arrayDistanta[i])).Concat(new[] { new Material("SemnRecord") }).ToArray();
		manager.AddComponent<TimeManager>();
		Make("InputManager", null, Vector3.zero).AddComponent<InputManager>();
		Make("Endless 2D Terrain", null, Vector3.zero).AddComponent<TerrainDisplayer>();
		GameObject car = Make("MainCar", null, Vector3.zero);
		car.AddComponent<CarController>();
		car.AddComponent<Rigidbody>().mass = 1000;
		Box(Make("Caroserie", car.transform, Vector3.zero, "Player"), new Vector3(3, 1, 1.5f));
		Box(Make("RoataFL", Make("Suspensie", Make("Roti", car.transform, Vector3.zero).transform, Vector3.zero).transform, new Vector3(1, -0.6f, -0.8f), "Player"), new Vector3(0.8f, 0.8f, 0.3f));
		Make("StartMesh", null, new Vector3(0, 0, 2));
		// mines along the track: one in the body's path, one in the front wheels' path
		Mine("Mine_Fire", Explosion.explosionType.Explosion_Fire, new Vector3(250, 0, 0));
		Mine("Mine_Dirt", Explosion.explosionType.Explosion_Dirt, new Vector3(600, -0.8f, -0.8f));
		Make("HUDFPS", null, Vector3.zero).AddComponent<HUDFPS>();
		GameObject cam = Make("Main Camera", null, Vector3.zero, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollow>().target = car.transform;
		foreach (string text in new[] { "distantaText", "coinsText", "damageText", "timeText", "Countdown" })
			Make(text, cam.transform, new Vector3(-0.5f, 0.5f, 1)).AddComponent<TextMesh>();
		Make("baraFuel", cam.transform, new Vector3(0, 0.5f, 1));
		GameObject panel = Make("HudPanelRight", cam.transform, new Vector3(0, 0, 1));
		panel.transform.localScale = Vector3.one * 0.1f;
		panel.AddComponent<MeshRenderer>();
		HudPanelRightScript hud = panel.AddComponent<HudPanelRightScript>();
		hud.distLatime = hud.distInaltime = 20;
		Make("AlignRightSound", cam.transform, Vector3.zero).AddComponent<ArrangeRightSound>();
		Button("Pause", cam.transform, new Vector3(0.8f, 0.45f, 1));
		Transform pause = Make("PauseMenu", cam.transform, new Vector3(0, 0, 1)).transform;
		Button("ResumeLevel", pause, new Vector3(0, 0.2f, 0));
		Button("RestartLevelMenu", pause, new Vector3(0, 0.05f, 0));
		Button("MainMenu", pause, new Vector3(0, -0.1f, 0));
		Button("OptionsButton", pause, new Vector3(-0.3f, -0.3f, 0));
		Button("MoreGamesInGame", pause, new Vector3(0.3f, -0.3f, 0));
		GameObject left = Make("AlignLeft", cam.transform, Vector3.zero);
		ArrangeLeft arrangeLeft = left.AddComponent<ArrangeLeft>();
		arrangeLeft.screenWidth = arrangeLeft.screenHeight = false;
		arrangeLeft.varZ = 1;
		GameObject right = Make("AlignRight", cam.transform, Vector3.zero);
		ArrangeRight arrangeRight = right.AddComponent<ArrangeRight>();
		arrangeRight.screenHeight = false;
		arrangeRight.varZ = 1;
		Control("Left", left.transform, new Vector3(0.15f, 0.15f, 0));
		Control("Right", left.transform, new Vector3(0.35f, 0.15f, 0));
		Control("Brake", right.transform, new Vector3(-0.35f, 0.15f, 0));
		Control("Accelerate", right.transform, new Vector3(-0.15f, 0.15f, 0));
	}

	static GameObject Make(string name, Transform parent, Vector3 localPosition, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	static void Box(GameObject go, Vector3 size) { go.AddComponent<BoxCollider>().size = size; }

	// a button: a small box on layer 12
	static GameObject Button(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = Make(name, parent, localPosition);
		go.layer = 12;
		// Every button rests at scale 0.08. Control builds on that value.
		go.transform.localScale = Vector3.one * 0.08f;
		go.AddComponent<BoxCollider>();
		return go;
	}

	// a race control: a button on the Controls layer that shrinks while pressed
	static void Control(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = Button(name, parent, localPosition);
		// This replaces the layer 12 set by Button.
		go.layer = LayerMask.NameToLayer("Controls");
		ButtonPressEffectTouch effect = go.AddComponent<ButtonPressEffectTouch>();
		effect.scaleUp = go.transform.localScale.x;
		// scaleUp is the 0.08 set by Button, so a pressed control shrinks to 0.08 * 0.9 = 0.072,
		// the value the tests check.
		effect.scaleDown = effect.scaleUp * 0.9f;
	}

	// a trigger that explodes when the car drives into it
	static void Mine(string name, Explosion.explosionType kind, Vector3 position)
	{
		GameObject mine = Make(name, null, position);
		Box(mine, Vector3.one * 0.3f);
		mine.collider.isTrigger = true;
		mine.AddComponent<Explosion>().explosion = kind;
	}

	public void Frame() { Engine.Frame(FrameTime); }

	public void Wait(float seconds)
	{
		// The seconds are rounded to whole frames, so anything under half a frame, zero or a
		// negative time runs no frame.
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
	}

	// where the object shows on the screen, through the main camera
	public Vector3 ScreenPoint(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("No active object named " + name);
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}

	// onto the OnGUI button with that text, else onto the object with that name
	public void Click(string name)
	{
		Rect button;
		// A GUI Rect counts y down from the top, while the mouse counts y up from the bottom, so y
		// is flipped. For example, on a 480 px high screen a button at y 10, 60 high, is hit at y
		// 480 - 10 - 30 = 440. A GUI button's text wins over an object with the same name.
		Input.mousePosition = GUI.buttons.TryGetValue(name, out button) ? new Vector3(button.x + button.width / 2, Screen.height - button.y - button.height / 2, 0) : ScreenPoint(name);
		Input.ReleaseFire1();
		Frame();
	}

	// a finger touches the screen for the frames given (at least one), then lifts
	public void Tap(Vector2 down, Vector2 up, int frames = 1)
	{
		Input.touches = new[] { new Touch(down, TouchPhase.Began) };
		Frame();
		Input.touches = new[] { new Touch(down, TouchPhase.Stationary) };
		// frames includes the Began frame, so frames = 3 gives Began, two Stationary frames and
		// Ended: four frames in all.
		for (int i = 1; i < frames; i++) Frame();
		Input.touches = new[] { new Touch(up, TouchPhase.Ended) };
		Frame();
		// The list is cleared so the frames after the lift see no finger.
		Input.touches = new Touch[0];
	}

	public void Hold(string what, float seconds)
	{
		KeyCode key;
		// For example, 0.5 s is 15 frames. A touch hold runs one frame more for the lift.
		int frames = (int)Math.Round(seconds / FrameTime);
		// Enum.TryParse also accepts digits, so an object whose name is only digits is taken as a
		// KeyCode and never touched.
		if (!Enum.TryParse(what, out key)) { Vector2 at = ScreenPoint(what); Tap(at, at, frames); return; }
		Input.SetKey(key, true);
		for (int i = 0; i < frames; i++) Frame();
		Input.SetKey(key, false);
	}

	// one user's act; false once the game has quit or the user said quit
	public bool Act(string line)
	{
		// Split always returns at least one word, so words[0] exists; a blank line gives "".
		string[] words = line.Trim().Split(' ');
		string name = string.Join(" ", words.Skip(1));
		try
		{
			switch (words[0])
			{
				case "click": Click(name); break;
				case "touch": Vector2 at = ScreenPoint(name); Tap(at, at); break;
				// The last word is the seconds and the words between are the key or name. "hold
				// UpArrow" with no time fails in float.Parse and is only reported.
				case "hold": Hold(string.Join(" ", words.Skip(1).Take(words.Length - 2)), float.Parse(words.Last())); break;
				// A press is a key held for exactly one frame.
				case "press": Hold(name, FrameTime); break;
				case "wait": Wait(float.Parse(name)); break;
				case "quit": return false;
				case "": break;
				default: Console.WriteLine("Unknown act: " + line); break;
			}
		}
		catch (ArgumentException e) { Console.WriteLine(e.Message); }
		catch (FormatException e) { Console.WriteLine(e.Message); }
		Console.WriteLine("[host] screens: " + string.Join(", ", Engine.Objects.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.name))
			+ " | texts: " + string.Join(", ", Engine.Objects.Where(o => o.GetComponent<TextMesh>()).Select(o => o.name + " " + o.GetComponent<TextMesh>().text))
			+ (GUI.drawn.Count > 0 ? " | gui: " + string.Join(", ", GUI.drawn) : ""));
		// This turns false once the game has called Application.Quit, for example with Escape on a
		// test screen.
		return !Application.quitting;
	}

	public void Run(TextReader input)
	{
		string line;
		// Input stops at its end or at the first act that returns false.
		while ((line = input.ReadLine()) != null && Act(line)) { }
	}
}
