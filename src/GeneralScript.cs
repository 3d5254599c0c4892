/*
 * Bootstraps the title screen and keeps it alive across scene loads. Start reports the page host
 * to analytics, caches static references to the sound, cursor and advertisement managers, and
 * fixes the Main Camera pose. It then calls LoadValues and builds the loading, title and
 * title-screen prefabs under the camera before starting the menu loop sound. LoadValues runs after
 * buttonManager is assigned because it reads and writes that component's stopFx and stopMusic. The
 * stopMusic check comes after LoadValues, so the saved setting decides whether the menu loop keeps
 * playing.
 */
using UnityEngine;

public class GeneralScript : MonoBehaviour
{
	public string currentInterface = "TitleScreen";
	/// <summary>
	/// A value of 1 is the default written under the "FirstTime" key when that key is absent.
	/// HideButton reads it to choose between the Continue and Arcade buttons.
	/// </summary>
	public int firstTime = 1;
	[HideInInspector]
	public int motorUpgrade = 5;
	[HideInInspector]
	public int caroserieUpgrade = 2;		
	[HideInInspector]
	public int rotiUpgrade = 5;
	[HideInInspector]
	public int combustibilUpgrade = 2;
	/// <summary>
	/// The launch and restart counters are static and are filled by LoadValues; only the launch
	/// counter is incremented there.
	/// </summary>
	public static int numberOfStartGame = 0;
	public static int numberOfLevelRestart = 0;
	[HideInInspector]
	public bool pausePress;
	
	public bool isPc;
	public static AdvertisementManager adsManager;
	private ButtonsManager buttonManager;
	

	
	[HideInInspector]
	public int totalCoinsStatistics;
	[HideInInspector]
	public int totalCoinsForSpent;
	[HideInInspector]
	public float totalDistanceStatistics;
	[HideInInspector]
	public static float bestRecordDistance;
	public static SoundManager soundManagerRef;
	public static CursorManager cursorManager;
	
	[HideInInspector]
	//cameraPosition
	public float[] cameraPosition = { 0f, 0f,-8.5f, -17f, -25.5f, -34.2f, -42.8f,  -51.3f, -60.3f, -68.6f, -77.4f, -86f };
	/// <summary>
	/// Each price array has six entries, and the first entry is 0.
	/// </summary>
	public int[] enginePriceArray = {0,5,10,20,30,50};
	public int[] fuelPriceArray = {0,5,10,20,30,50};
	public int[] bodykitPriceArray = {0,5,10,20,30,50};
	public int[] wheelsPriceArray = {0,5,10,20,30,50};
	public static bool adsStatus;
	private string url;
	
	
	private string heyZapId = "YOUR_HEYZAP_PUBLISHER_ID";
	
	void Start ()	
	{		
		// Keeping this object across scene loads also keeps the components it holds and that the
		// static fields point to.
		DontDestroyOnLoad (this);
		try{
			url = Application.absoluteURL.Split('/')[2].Replace("www.",string.Empty);
			
		}
		catch{
			url = Application.absoluteURL;
		}
		
		GA.API.Design.NewEvent("Host:" + url);
		 
		soundManagerRef = GameObject.Find("GeneralScript").GetComponent<SoundManager>();
		cursorManager = gameObject.GetComponent<CursorManager>();	
		adsManager = GameObject.Find("AdvertisementManager").GetComponent<AdvertisementManager>();
		// Stops the screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;		
		buttonManager = gameObject.GetComponent<ButtonsManager>();
		GameObject.Find("Main Camera").transform.position = new Vector3(-2.268342f, 0.453996f, 1.232891f);
		GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(12.93f, 0f, 0.4361972f);
		// LoadValues must run after buttonManager is set on the line above, because it
		// dereferences that component.
		LoadValues();
		Instantiate(Resources.Load("LoadingStartGame"));
		// Instantiate names the copy with a "(Clone)" suffix, so Find locates it by that name. The
		// copy is then parented to the camera at a fixed local offset.
		GameObject.Find("LoadingStartGame(Clone)").transform.parent = GameObject.Find("Main Camera").transform;
		GameObject.Find("LoadingStartGame(Clone)").transform.localPosition = new Vector3(  0.9f, 0f, 0.4f);
		GameObject.Find("LoadingStartGame(Clone)").transform.localEulerAngles = Vector3.zero;
		
		Instantiate(Resources.Load("Title"));			
		
		// The title screen is parented to the camera at its local origin, so it follows every
		// camera move.
		GameObject _titleScreen  = Instantiate(Resources.Load("TitleScreen")) as GameObject;
		_titleScreen.transform.parent = GameObject.Find("Main Camera").transform;			
		_titleScreen.transform.localPosition = Vector3.zero;
		_titleScreen.transform.localEulerAngles = Vector3.zero;	
		
		
		
		
		
		soundManagerRef.AddLoopSound("MenuSound", true, 1f,true);
		
		// A stored stopMusic value of 1 stops the loop that was just added.
		if (buttonManager.stopMusic ==1)
		{
			soundManagerRef.stopLoopSounds();
		}
		
		
		
	}	
	
	void Update()
	{
	}
	
	/// <summary>
	/// Each setting follows the same pattern: when its key exists, the field is loaded from it.
	/// When the key is missing, the field's current default is written so the next launch finds it.
	/// </summary>
	void LoadValues()
	{
		// Both counters are cleared first, so a missing key starts from zero rather than from a
		// value left by an earlier call.
		numberOfLevelRestart = 0;
		numberOfStartGame = 0;
		
		if(PlayerPrefs.HasKey("numberOfLevelRestart"))
		{
			numberOfLevelRestart = PlayerPrefs.GetInt("numberOfLevelRestart");
		}
		else
		   PlayerPrefs.SetInt("numberOfLevelRestart",numberOfLevelRestart);
		
		if(PlayerPrefs.HasKey("numberOfStartGame"))
		{
			numberOfStartGame = PlayerPrefs.GetInt("numberOfStartGame");
		}
		else
		   PlayerPrefs.GetInt("numberOfStartGame",numberOfStartGame);
		// The stored count is incremented after it is read, so the first launch saves and reports
		// 1.
		numberOfStartGame = numberOfStartGame + 1;
		PlayerPrefs.SetInt("numberOfStartGame",numberOfStartGame);
		
		// Counts below 10 get a leading zero: 7 gives "EnterGame:07" and 12 gives "EnterGame:12".
		// Counts of 100 and above produce three digits.
		if(numberOfStartGame < 10)
		{
		   GA.API.Design.NewEvent("EnterGame:0"+numberOfStartGame);		
		}
		else
		   GA.API.Design.NewEvent("EnterGame:"+numberOfStartGame);
		
		// The restart count is only read and reported here, never incremented.
		if(numberOfLevelRestart < 10)
		{
		   GA.API.Design.NewEvent("LevelRestart:0"+numberOfLevelRestart);		
		}
		else
		   GA.API.Design.NewEvent("LevelRestart:"+numberOfLevelRestart);
		
		if(PlayerPrefs.HasKey("bestRecordDistance"))
		{
			bestRecordDistance = PlayerPrefs.GetFloat("bestRecordDistance");
		}
		else
		  PlayerPrefs.SetFloat("bestRecordDistance",bestRecordDistance);
		
		if(PlayerPrefs.HasKey("totalCoinsStatistics"))
		{
			totalCoinsStatistics = PlayerPrefs.GetInt("totalCoinsStatistics");
		}
		else
		  PlayerPrefs.SetInt("totalCoinsStatistics",totalCoinsStatistics);
		
		if(PlayerPrefs.HasKey("totalCoinsForSpent"))
		{
			totalCoinsForSpent = PlayerPrefs.GetInt("totalCoinsForSpent");
		}
		else
		  PlayerPrefs.SetInt("totalCoinsForSpent",totalCoinsForSpent);
		
		if(PlayerPrefs.HasKey("totalDistanceStatistics"))
		{
			totalDistanceStatistics = PlayerPrefs.GetFloat("totalDistanceStatistics");
		}
		else
		   PlayerPrefs.SetFloat("totalDistanceStatistics",totalDistanceStatistics);
		
		// The sound flags are stored on ButtonsManager, so their defaults come from that component
		// rather than from this class.
		if(PlayerPrefs.HasKey("stopFx"))
		{
			buttonManager.stopFx = PlayerPrefs.GetInt("stopFx");
		}
		else
		   PlayerPrefs.SetInt("stopFx",buttonManager.stopFx);
		
		if(PlayerPrefs.HasKey("stopMusic"))
		{
			buttonManager.stopMusic= PlayerPrefs.GetInt("stopMusic");
		}
		else
		   PlayerPrefs.SetInt("stopMusic",buttonManager.stopMusic);

		
		// The key is "FirstTime" with capital letters, which differs from the field name.
		if(PlayerPrefs.HasKey("FirstTime"))
		{
			firstTime= PlayerPrefs.GetInt("FirstTime");
		}
		else
		   PlayerPrefs.SetInt("FirstTime",firstTime);
		
		if(PlayerPrefs.HasKey("caroserieUpgrade"))
		{
			caroserieUpgrade = PlayerPrefs.GetInt("caroserieUpgrade");
		}
		else
		   PlayerPrefs.SetInt("caroserieUpgrade",caroserieUpgrade);
		
		if(PlayerPrefs.HasKey("motorUpgrade"))
		{
			motorUpgrade = PlayerPrefs.GetInt("motorUpgrade");
		}
		else
		   PlayerPrefs.SetInt("motorUpgrade",motorUpgrade);
		
		if(PlayerPrefs.HasKey("combustibilUpgrade"))
		{
			combustibilUpgrade = PlayerPrefs.GetInt("combustibilUpgrade");
		}
		else
		   PlayerPrefs.SetInt("combustibilUpgrade",combustibilUpgrade);
		
		if(PlayerPrefs.HasKey("rotiUpgrade"))
		{
			rotiUpgrade = PlayerPrefs.GetInt("rotiUpgrade");
		}
		else
		   PlayerPrefs.SetInt("rotiUpgrade",rotiUpgrade);
	}
	
	void OnDestroy()
	{
	}
}
