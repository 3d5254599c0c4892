/*
 * Turns taps and mouse clicks on layer-12 colliders into menu actions, choosing each action only
 * from the hit collider's name. Those actions are loading overlays, upgrade purchases through a
 * confirm pop-up, the audio and stats panels, exit confirmation, social sharing, a rewarded video
 * and external links. Update takes the touch path on non-PC builds and the mouse path otherwise;
 * both compare the same names, but a few buttons act differently on each path. State kept across
 * frames lives in fields: the pending-purchase flags, the mute flags stopMusic and stopFx, cached
 * toggle buttons and hidden title halves, and interfataDeschisa, which marks an open overlay.
 * Start must run before Update, and the Options panel must be opened before its toggle buttons are
 * used.
 */
using UnityEngine;
using System.Collections;
using Facebook;

/*
 * Handles all the buttons interaction and the respective actions
 */
public class ButtonsManager : MonoBehaviour
{
	// Buttons state
	[HideInInspector]
	public string buttonPress;
	/// <summary>
	/// Set to true whenever a hit collider's name contains "play", on either input path; nothing in
	/// this class sets it back to false.
	/// </summary>
	[HideInInspector]
	public bool playButton;
	[HideInInspector]
	public bool stopAll;
	/// <summary>
	/// Effects mute flag: 1 after StopFx, 0 after PlayFx. Every handler first queues the click
	/// sound and then, when this is 1, stops all effects at once, so a muted player hears no click.
	/// </summary>
	[HideInInspector]
	public int stopFx;
	/// <summary>
	/// Music mute flag: 1 after StopMusic, 0 after PlayMusic. The Options panel reads it to show
	/// the matching toggle, and CountdownAds reads it to silence menu music it has just started.
	/// </summary>
	[HideInInspector]
	public int stopMusic;
		
	GameObject audioMenu;
	/// <summary>
	/// Cached when the audio panel opens from the Level interface, so OkSound can show it again;
	/// GameObject.Find does not return inactive objects, so it could not be found by name once
	/// hidden.
	/// </summary>
	[HideInInspector]
	public GameObject pauseMenu;
	/// <summary>
	/// The Left and Right title halves are hidden while a panel covers the title screen. They are
	/// kept in fields because an inactive object can no longer be found by name to reactivate it.
	/// </summary>
	GameObject titleAlignLeft;
	GameObject titleAlignRight;
	GameObject statsInterface;
	/// <summary>
	/// These four toggle references are filled only by the OptionsButton handler while the audio
	/// panel's buttons are all active; from then on exactly one button of each Stop/Play pair is
	/// visible.
	/// </summary>
	GameObject musicButonStop;
	GameObject fxButonStop;
	GameObject musicButonPlay;
	GameObject fxButonPlay;
	SoundManager soundManager;
	GameObject rollOver;
	/// <summary>
	/// Set by Escape on the title screen; the No handler destroys the exit screen by looking up its
	/// "(Clone)" name rather than through this field.
	/// </summary>
	GameObject exitScreen;
	GeneralScript generalScript;
	LevelManager levelManager;
	AdvertisementManager adsManager;
	
	[HideInInspector]
	public GameObject audioInterface;
	
	/// <summary>
	/// True while an overlay such as the exit screen, buy pop-up, audio panel, stats panel or intro
	/// is open. Escape checks it so a second exit screen or loading overlay is not spawned on top,
	/// and each closing handler sets it back to false.
	/// </summary>
	public	bool interfataDeschisa = false;
	
	
	/// <summary>
	/// Screen position where the current touch began over a layer-12 collider; compared with the
	/// release position to tell a tap from a drag.
	/// </summary>
	private Vector2 pozitieInitiala;
	
	/// <summary>
	/// Raised by listenerReward when a rewarded video completes. It is static, so it can be read
	/// without a reference to this component; nothing in this class clears it.
	/// </summary>
	public static bool finishVideo = false;
	
	/// <summary>
	/// Last confirm pop-up spawned by an upgrade button. The closing handlers destroy it by looking
	/// up "PopUpBuy(Clone)" by name, not through this field.
	/// </summary>
	GameObject popUpBuy;
	
	/// <summary>
	/// Record which upgrade the open pop-up is confirming. An upgrade handler sets one, YesBuy
	/// applies and clears each one that is set, and NoBuy clears all four.
	/// </summary>
	bool boolEngine,boolFuel,boolWheels,boolBodykit;
	
	/// <summary>
	/// Filled by SetUpgrades from the objects named Bodykit, Engine, Fuel and WheelsUp, the same
	/// collider names the Update handlers compare against.
	/// </summary>
	UpgradeBodykit scriptBodykit;
	UpgradeEngine scriptEngine;
	UpgradeFuel scriptFuel;
	UpgradeWheels scriptWheels;
	

	/// <summary>
	/// Sibling component fetched in Start; its CallFBFeed opens the Facebook feed dialog for
	/// ShareStats and, on the touch path, for FacebookBtn.
	/// </summary>
	FbFunctions FbFunctionsRef;
	
	/// <summary>
	/// While its cameraInAnimation is true, no loading overlay or upgrade pop-up is spawned. It is
	/// fetched in Start and fetched again on every YesBuy.
	/// </summary>
	CameraAnimationUpgrade cameraAnimation;
	/// <summary>
	/// Camera whose ScreenPointToRay decides which button was hit; set to the object named Main
	/// Camera in Start and replaceable through setCamera.
	/// </summary>
	GameObject mainCamera;
	
	//fb
	public static bool shareScore;
	
	
	
	
	/*
	 *	Listens for the end of the reward video
	 */
	private HZIncentivizedAd.AdDisplayListener listenerReward = delegate(string adState, string adTag)
	{
		
		// The listener is told of every display state change, but only the completion state grants
		// the reward, so a skipped or failed video leaves finishVideo unchanged.
		if (adState.Equals ("incentivized_result_complete"))
		{
			Debug.Log("Give me the reward!!!");
			finishVideo = true;
		}
		
	};
	
	
	/// <summary>
	/// Changes only the camera that button rays are cast from; overlays are still parented to
	/// whatever object is named Main Camera.
	/// </summary>
	public void setCamera(GameObject newCamera)
	{
		mainCamera = newCamera;
	}
	
	/*
	 *	Initialization
	 */
	void Start()
	{
		// SoundManager, GeneralScript and FbFunctions must sit on this same GameObject. The camera
		// rig and AdvertisementManager are looked up by name, so those objects must exist when
		// Start runs, or GetComponent on the failed Find throws.
		soundManager = gameObject.GetComponent<SoundManager>();	
		generalScript = gameObject.GetComponent<GeneralScript>();
		cameraAnimation = GameObject.Find("Main CameraAll").GetComponent<CameraAnimationUpgrade>();
		
		
		mainCamera = GameObject.Find("Main Camera");
		
		FbFunctionsRef = gameObject.GetComponent<FbFunctions>();
		
		adsManager = GameObject.Find("AdvertisementManager").GetComponent<AdvertisementManager>();
	}
	
	/*
	 * Handles the back key and the touch and mouse interactions
	 */
	void Update()
	{
		// Escape, which Unity also raises for the Android back key, acts by screen. On the title
		// screen it asks to exit; on CarSelect and Upgrade it goes back through the loading
		// overlay. Each comparison also accepts the "(Clone)" suffix that Instantiate adds to
		// names.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(gameObject.GetComponent<GeneralScript>().currentInterface == "TitleScreen" || gameObject.GetComponent<GeneralScript>().currentInterface == "TitleScreen(Clone)")
			{
				if(interfataDeschisa == false)
				{
					// The exit screen is placed one unit in front of the camera with no local
					// rotation. The title halves hidden next are restored by the No handler.
					exitScreen = Instantiate(Resources.Load("ExitScreen")) as GameObject;
					exitScreen.transform.parent = GameObject.Find("Main Camera").transform;
					exitScreen.transform.localPosition = new Vector3(0,0,1);
					exitScreen.transform.localEulerAngles = Vector3.zero;
					
					titleAlignLeft = GameObject.Find("Left");
					titleAlignLeft.SetActive(false);
					
					titleAlignRight = GameObject.Find("Right");
					titleAlignRight.SetActive(false);
				
					interfataDeschisa = true;
				}
			}
			
			if(gameObject.GetComponent<GeneralScript>().currentInterface == "CarSelect" || gameObject.GetComponent<GeneralScript>().currentInterface == "CarSelect(Clone)")
			{
				if(interfataDeschisa==false)
				{
					// Gives buttonPress the same value that the underscore parsing below yields
					// for a collider named like "x_Back".
					buttonPress = "Back";
					
					// The loading overlay sits 0.4 units in front of the camera with a slightly
					// wider x scale, 0.064 against 0.06. The same block is repeated in every
					// navigation handler.
					GameObject levelLoadAnimation = Instantiate(Resources.Load("Loading")) as GameObject;
					levelLoadAnimation.transform.parent = GameObject.Find("Main Camera").transform;
					levelLoadAnimation.transform.localPosition = new Vector3(0,0,0.4f);
					levelLoadAnimation.transform.localEulerAngles = Vector3.zero;
					levelLoadAnimation.transform.localScale = new Vector3(0.064f,0.06f,0.06f);
				}
			}
			
			if(gameObject.GetComponent<GeneralScript>().currentInterface == "Upgrade" || gameObject.GetComponent<GeneralScript>().currentInterface == "Upgrade(Clone)")
			{
				if(interfataDeschisa==false)
				{
					buttonPress = "Back";
					
					GameObject levelLoadAnimation = Instantiate(Resources.Load("Loading")) as GameObject;
					levelLoadAnimation.transform.parent = GameObject.Find("Main Camera").transform;
					levelLoadAnimation.transform.localPosition = new Vector3(0,0,0.4f);
					levelLoadAnimation.transform.localEulerAngles = Vector3.zero;
					levelLoadAnimation.transform.localScale = new Vector3(0.064f,0.06f,0.06f);
				}
			}
		}
		
		
        // isPc chooses the input path: touch on devices, mouse otherwise. The touch path reads
        // touch 0 only, so extra fingers are ignored.
        if (!generalScript.isPc)
        {   
            /*
             * Handles the mobile touch interactions
             */
            if (Input.touchCount > 0)
            {
                // get the first touch 
                Touch touch = Input.GetTouch(0);

                // make a ray cast to see where that touch is
               	RaycastHit hitInfo;
				
				// The ray follows touch 0 on every frame it is held. The hit test must succeed on
				// both the Began and the Ended frame for a press to count.
				Ray ray = mainCamera.camera.ScreenPointToRay(touch.position);
			
				// The mask 1 << 12 is 4096, which limits the raycast to colliders on layer 12, so
				// only objects on that layer can be pressed.
				if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, (1 << 12))) 
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						// Recorded only when the touch begins over a layer-12 collider; if it
						// begins elsewhere, the start position of an earlier touch stays in place.
						pozitieInitiala = touch.position;
					}
					
				    if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						
						// Tap test: the release must be within 30 pixels of the start. Starting at
						// (100,200) and lifting at (110,220) gives about 22.4, a tap; sliding to
						// (140,200) gives 40, and nothing happens.
						if(Vector2.Distance(pozitieInitiala,touch.position) <30)
						{
							// Keeps the text after the first underscore, so a collider named
							// "btn_Level" yields "Level". A name with no underscore gives IndexOf
							// -1, so Substring(0) keeps the whole name.
							buttonPress = hitInfo.collider.name.Substring(hitInfo.collider.name.IndexOf("_")+1);
							
							if (hitInfo.collider.name.Contains("play"))
							{
								playButton = true;
							}
							
							// Names containing "play" or an underscore are navigation buttons.
							// They get the click sound and a loading overlay unless the hit is the
							// loading overlay itself or the camera is animating.
							if (hitInfo.collider.name.Contains("play") || hitInfo.collider.name.Contains("_"))
							{
								if(hitInfo.collider.name != "loading" && !cameraAnimation.cameraInAnimation)
								{
									GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
									
									// The click is queued first and then silenced when effects are
									// muted. Every handler uses this pair of lines, so each gives
									// feedback while still respecting the mute.
									if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
									
									GameObject levelLoadAnimation = Instantiate(Resources.Load("Loading")) as GameObject;
									levelLoadAnimation.transform.parent = GameObject.Find("Main Camera").transform;
									levelLoadAnimation.transform.localPosition = new Vector3(0,0,0.4f);
									levelLoadAnimation.transform.localEulerAngles = Vector3.zero;
									levelLoadAnimation.transform.localScale = new Vector3(0.064f,0.06f,0.06f);
								}
							}
							
							// An upgrade is offered only below level 5, when the price of the next
							// level, enginePriceArray[motorUpgrade + 1], is affordable, and when
							// the camera is still. With motorUpgrade 2 and 150 coins, the pop-up
							// opens only if enginePriceArray[3] is 150 or less.
							if(hitInfo.collider.name == "Engine")
							{
								if(generalScript.motorUpgrade < 5 && generalScript.totalCoinsForSpent >= generalScript.enginePriceArray[generalScript.motorUpgrade+1] && !cameraAnimation.cameraInAnimation)
								{
									GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
									
									if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
									
									boolEngine=true;
									
									// The pop-up hangs 0.4 units in front of the camera.
									// boolEngine, set just above, is what tells YesBuy which
									// upgrade this pop-up confirms.
									popUpBuy = Instantiate(Resources.Load("PopUpBuy")) as GameObject;
									popUpBuy.transform.parent = GameObject.Find("Main Camera").transform;
									popUpBuy.transform.localPosition = new Vector3(0,0,0.4f);
									popUpBuy.transform.localRotation = new Quaternion(0,0,0,0);
									
									interfataDeschisa = true;
								}
							}
							
							// Same rule as Engine, checked against combustibilUpgrade and
							// fuelPriceArray; confirmation is routed to YesBuy through boolFuel.
							if(hitInfo.collider.name == "Fuel")
							{
								if(generalScript.combustibilUpgrade < 5 && generalScript.totalCoinsForSpent >= generalScript.fuelPriceArray[generalScript.combustibilUpgrade+1] && !cameraAnimation.cameraInAnimation)
								{
									GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
									
									if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
									
									boolFuel=true;
									
									popUpBuy = Instantiate(Resources.Load("PopUpBuy")) as GameObject;
									popUpBuy.transform.parent = GameObject.Find("Main Camera").transform;
									popUpBuy.transform.localPosition = new Vector3(0,0,0.4f);
									popUpBuy.transform.localRotation = new Quaternion(0,0,0,0);
									
									interfataDeschisa = true;
								}
							}
							
							// Same rule as Engine, checked against rotiUpgrade and
							// wheelsPriceArray; confirmation is routed to YesBuy through
							// boolWheels.
							if(hitInfo.collider.name == "WheelsUp")
							{
								if(generalScript.rotiUpgrade < 5 && generalScript.totalCoinsForSpent >= generalScript.wheelsPriceArray[generalScript.rotiUpgrade+1] && !cameraAnimation.cameraInAnimation)
								{
									GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
									
									if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
									
									boolWheels=true;
									
									popUpBuy = Instantiate(Resources.Load("PopUpBuy")) as GameObject;
									popUpBuy.transform.parent = GameObject.Find("Main Camera").transform;
									popUpBuy.transform.localPosition = new Vector3(0,0,0.4f);
									popUpBuy.transform.localRotation = new Quaternion(0,0,0,0);
									
									interfataDeschisa = true;
								}
							}
							
							// Same rule as Engine, checked against caroserieUpgrade and
							// bodykitPriceArray; confirmation is routed to YesBuy through
							// boolBodykit.
							if(hitInfo.collider.name == "Bodykit")
							{
								if(generalScript.caroserieUpgrade < 5 && generalScript.totalCoinsForSpent >= generalScript.bodykitPriceArray[generalScript.caroserieUpgrade+1] && !cameraAnimation.cameraInAnimation)
								{
									GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
									
									if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
									
									boolBodykit=true;
									
									popUpBuy = Instantiate(Resources.Load("PopUpBuy")) as GameObject;
									popUpBuy.transform.parent = GameObject.Find("Main Camera").transform;
									popUpBuy.transform.localPosition = new Vector3(0,0,0.4f);
									popUpBuy.transform.localRotation = new Quaternion(0,0,0,0);
									
									interfataDeschisa = true;
								}
							}
							
							// Cancels the purchase: the pop-up is destroyed by name and all four
							// pending flags are cleared, so a later YesBuy charges nothing.
							if(hitInfo.collider.name == "NoBuy")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								Destroy(GameObject.Find("PopUpBuy(Clone)"));
								
								boolBodykit=false;
								boolEngine=false;
								boolFuel=false;
								boolWheels=false;
								
								interfataDeschisa = false;
							}
							
							// Each branch reads the price at level + 1 before it increments the
							// level, so the charge matches the level being bought. With
							// caroserieUpgrade 1, bodykitPriceArray[2] is deducted and the level
							// becomes 2. All four flags are checked in turn.
							if(hitInfo.collider.name == "YesBuy")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								cameraAnimation = GameObject.Find("Main CameraAll").GetComponent<CameraAnimationUpgrade>();
								
								if(boolBodykit)
								{
									generalScript.totalCoinsForSpent -= generalScript.bodykitPriceArray[generalScript.caroserieUpgrade+1];
									generalScript.caroserieUpgrade+=1;
									// Passes CameraAnimationUpgrade the part key for this upgrade,
									// after the coins and level have been updated.
									cameraAnimation.setCameraDefaultRotation("Caroserie");
									boolBodykit=false;
									Destroy(GameObject.Find("PopUpBuy(Clone)"));
									interfataDeschisa = false;
								}
								if(boolEngine)
								{
									generalScript.totalCoinsForSpent -= generalScript.enginePriceArray[generalScript.motorUpgrade+1];
									generalScript.motorUpgrade+=1;
									cameraAnimation.setCameraDefaultRotation("Motor");
									boolEngine=false;
									Destroy(GameObject.Find("PopUpBuy(Clone)"));
									interfataDeschisa = false;
								}
								if(boolFuel)
								{
									generalScript.totalCoinsForSpent -= generalScript.fuelPriceArray[generalScript.combustibilUpgrade+1];
									generalScript.combustibilUpgrade+=1;
									cameraAnimation.setCameraDefaultRotation("Combustibil");
									boolFuel=false;
									Destroy(GameObject.Find("PopUpBuy(Clone)"));
									interfataDeschisa = false;
								}
								if(boolWheels)
								{
									generalScript.totalCoinsForSpent -= generalScript.wheelsPriceArray[generalScript.rotiUpgrade+1];
									generalScript.rotiUpgrade+=1;
									cameraAnimation.setCameraDefaultRotation("Roata");
									boolWheels=false;
									Destroy(GameObject.Find("PopUpBuy(Clone)"));
									interfataDeschisa = false;
								}
							}
							
							// Destroys the intro overlay by its "(Clone)" name, zeroes
							// generalScript.firstTime and clears interfataDeschisa.
							if(hitInfo.collider.name == "CloseIntro")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								Destroy(GameObject.Find("Intro(Clone)"));
								
								generalScript.firstTime = 0;
								
								interfataDeschisa=false;
							}
							
							// Uses the toggle references cached by OptionsButton, so it relies on
							// the audio panel having been opened first. Only looping sounds are
							// stopped; effects keep their own flag.
							if(hitInfo.collider.name == "StopMusic")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								stopMusic = 1;
								soundManager.stopLoopSounds();
								
								musicButonStop.SetActive(false);
								musicButonPlay.SetActive(true);
							}
							
							// Muting effects also stops engine sounds. The final stopFxSounds call
							// cuts the click that was queued at the top of this handler.
							if(hitInfo.collider.name == "StopFx")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								fxButonStop.SetActive(false);
								fxButonPlay.SetActive(true);
								
								stopFx = 1;
								
								soundManager.stopEngineSounds();
								soundManager.stopFxSounds();
							}
							
							// Clears the music flag and restarts the looping sounds; the Stop
							// button is shown again so the next tap can mute.
							if(hitInfo.collider.name == "PlayMusic")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								musicButonStop.SetActive(true);
								musicButonPlay.SetActive(false);
								
								stopMusic = 0;
								
								soundManager.playLoopSounds();
							}
							
							// Clears the effects flag before restarting engine and effect sounds,
							// so later clicks are heard again.
							if(hitInfo.collider.name == "PlayFx")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								fxButonStop.SetActive(true);
								fxButonPlay.SetActive(false);
								
								stopFx = 0;
								
								soundManager.playEngineSounds();
								soundManager.playFxSounds();
							}
							
							/*
							 * Handles the audio interface
							 */
							if(hitInfo.collider.name == "OptionsButton")
							{
								// In the Level interface the audio panel replaces the pause menu;
								// anywhere else it replaces the title halves. OkSound undoes
								// whichever was hidden by checking currentInterface the same way.
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								audioInterface = Instantiate(Resources.Load("AudioMenu")) as GameObject;
								
								if(gameObject.GetComponent<GeneralScript>().currentInterface == "Level")
								{
									audioInterface.transform.parent = GameObject.Find("Main Camera").transform;
									audioInterface.transform.localPosition = new Vector3(0,0,0.4f);
									audioInterface.transform.localRotation = new Quaternion(0,0,0,0);
									
									pauseMenu = GameObject.Find("PauseMenu");
									pauseMenu.SetActive(false);
								}
								else
								{
									audioInterface.transform.parent = GameObject.Find("Main Camera").transform;
									audioInterface.transform.localPosition = new Vector3(0,0,0.4f);
									audioInterface.transform.localRotation = new Quaternion(0,0,0,0);
									
									titleAlignLeft = GameObject.Find("Left");
									titleAlignLeft.SetActive(false);
									
									titleAlignRight = GameObject.Find("Right");
									titleAlignRight.SetActive(false);
								}
								
								interfataDeschisa = true;
								
								// These lookups must run now, while all of the new panel's buttons
								// are active. After the SetActive(false) calls below, one button
								// of each pair could no longer be found by name.
								musicButonStop = GameObject.Find("StopMusic");
								fxButonStop = GameObject.Find("StopFx");
								
								musicButonPlay = GameObject.Find("PlayMusic");
								fxButonPlay = GameObject.Find("PlayFx");
								
								// Syncs the panel with the mute flags. With stopMusic 1 the Play
								// button is shown, so the next tap turns music back on.
								if(stopMusic == 1)
								{
									musicButonStop.SetActive(false);
									musicButonPlay.SetActive(true);
								}
								else
								{
									musicButonStop.SetActive(true);
									musicButonPlay.SetActive(false);
								}
								
								if(stopFx == 1)
								{
									fxButonStop.SetActive(false);
									fxButonPlay.SetActive(true);
								}
								else
								{
									fxButonStop.SetActive(true);
									fxButonPlay.SetActive(false);
								}
							}
							
							// Destroys the audio panel by name and reactivates what OptionsButton
							// hid, using the cached pauseMenu or title halves.
							if(hitInfo.collider.name == "OkSound")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								Destroy(GameObject.Find("AudioMenu(Clone)"));
								
								if(gameObject.GetComponent<GeneralScript>().currentInterface == "Level")
								{
									pauseMenu.SetActive(true);
								}
								else
								{
									titleAlignLeft.SetActive(true);
									titleAlignRight.SetActive(true);
								}
								
								interfataDeschisa = false;
							}
							
							/*
							 * Handles the stats
							 */
							if(hitInfo.collider.name == "StatsButton")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								// The StatsMenu labels are looked up by name right after
								// instantiation, so the prefab must contain objects named exactly
								// like these.
								statsInterface = Instantiate(Resources.Load("StatsMenu")) as GameObject;
								
								GameObject.Find("TotalCoinsStatistics").GetComponent<TextMesh>().text = generalScript.totalCoinsStatistics + "";
								// Mathf.Round drops the fraction before "m" is appended, so a
								// total of 1234.6 is shown as 1235m.
								GameObject.Find("TotalDistanceStatistics").GetComponent<TextMesh>().text = Mathf.Round(generalScript.totalDistanceStatistics) + "m";
								GameObject.Find("BestDistanceStatistics").GetComponent<TextMesh>().text = GeneralScript.bestRecordDistance + "m";
								
								statsInterface.transform.parent = GameObject.Find("Main Camera").transform;
								statsInterface.transform.localPosition = new Vector3(0,0,0.4f);
								statsInterface.transform.localRotation = new Quaternion(0,0,0,0);
								
								titleAlignLeft = GameObject.Find("Left");
								titleAlignLeft.SetActive(false);
								
								titleAlignRight = GameObject.Find("Right");
								titleAlignRight.SetActive(false);
								
								interfataDeschisa = true;
							}
							
							// Destroys the stats panel and shows the title halves that were cached
							// when it opened.
							if(hitInfo.collider.name == "OkStats")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								Destroy(GameObject.Find("StatsMenu(Clone)"));
								
								titleAlignLeft.SetActive(true);
								titleAlignRight.SetActive(true);
								
								interfataDeschisa = false;
							}
							
							// shareScore is raised before the feed dialog opens, and nothing in
							// this class lowers it. Both result handlers are attached after
							// CallFBFeed returns.
							if(hitInfo.collider.name == "ShareStats")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								shareScore = true;
								FbFunctionsRef.CallFBFeed();
								FbEvents.onShareSuccess += ShareSuccess;
								FbEvents.onErrorMessage += ErrorOnFacebookCall;
							}
							
							// Closes the exit screen spawned by Escape and restores the title
							// halves that were hidden at that point.
							if(hitInfo.collider.name == "No")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								Destroy(GameObject.Find("ExitScreen(Clone)"));
								titleAlignLeft.SetActive(true);
								titleAlignRight.SetActive(true);
								
								interfataDeschisa = false;
							}
							
							if(hitInfo.collider.name == "Yes")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								Application.Quit();
							}
							
							/*
							 * Handles the facebook interface
							 */
							if(hitInfo.collider.name == "FacebookBtn")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								// On touch builds FacebookBtn opens the feed dialog, the same way
								// ShareStats does, but without raising shareScore.
								FbFunctionsRef.CallFBFeed();
								FbEvents.onShareSuccess += ShareSuccess;
								FbEvents.onErrorMessage += ErrorOnFacebookCall;
							}
							
							if(hitInfo.collider.name == "GetFreeCoins")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								// show is called before the listener is set. The listener is a
								// field, so the same delegate instance is passed on every press.
								HZIncentivizedAd.show("default");
								HZIncentivizedAd.setDisplayListener(listenerReward);
							}
							
							if(hitInfo.collider.name == "TwitterBtn")
							{
								GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
								
								if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
								
								// Posts a fixed promotional message with the game's store link
								// through the Twitter plugin.
								TwitterSNS.Instance().PostMessage("Check out the endless off-road racing paths as you download and play Truck on the Run",
								                                  "https://play.google.com/store/apps/details?id=com.torlevik.truckontherun");
							}
						}
					}
					
	            }
            }
        }
        else
        {
            /*
             * Handles the mouse interactions
             */
            // ray cast 
            RaycastHit hitInfo;
			
			// On PC the ray follows the cursor on every frame, but actions fire only on the frame
			// Fire1 is released over a layer-12 collider.
			Ray ray = mainCamera.camera.ScreenPointToRay(Input.mousePosition);
			
            if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, (1 << 12))) 
			{
				if (Input.GetButtonUp("Fire1"))
	            {
					string domainName;
					try{
						domainName = Application.absoluteURL.Split('/')[2].Replace("www.", string.Empty);   
					}
					catch
					{
						domainName = Application.absoluteURL;
					}
					
					// Logs the name of every collider released over, which helps match names
					// against the comparisons below.
					print(hitInfo.collider.name);
					// Unlike the touch path, a release over the loading overlay's own collider
					// does not overwrite buttonPress here.
					if (hitInfo.collider.name != "loading")
					{
                   		buttonPress = hitInfo.collider.name.Substring(hitInfo.collider.name.IndexOf("_")+1);
					}
					
					if (hitInfo.collider.name.Contains("play"))
					{
						playButton = true;
                   
                   	}
					
                   if (hitInfo.collider.name.Contains("play") || hitInfo.collider.name.Contains("_"))
					{	
						if(hitInfo.collider.name != "loading" && !cameraAnimation.cameraInAnimation)
						{
							GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
                   
                    		if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
							
							GameObject levelLoadAnimation = Instantiate(Resources.Load("Loading")) as GameObject;
							levelLoadAnimation.transform.parent = GameObject.Find("Main Camera").transform;
							levelLoadAnimation.transform.localPosition = new Vector3(0,0,0.4f);
							levelLoadAnimation.transform.localEulerAngles = Vector3.zero;
							levelLoadAnimation.transform.localScale = new Vector3(0.064f,0.06f,0.06f);
						}
					}
					
					if(hitInfo.collider.name == "Engine")
					{
						// Same affordability and level-5 rule as the touch path: the price at
						// motorUpgrade + 1 must be covered and the camera must be still.
						if(generalScript.motorUpgrade < 5 && generalScript.totalCoinsForSpent >= generalScript.enginePriceArray[generalScript.motorUpgrade+1] && !cameraAnimation.cameraInAnimation)
						{
							GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		            		if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
							
							boolEngine=true;
							
							popUpBuy = Instantiate(Resources.Load("PopUpBuy")) as GameObject;
							popUpBuy.transform.parent = GameObject.Find("Main Camera").transform;
							popUpBuy.transform.localPosition = new Vector3(0,0,0.4f);
							popUpBuy.transform.localRotation = new Quaternion(0,0,0,0);
							
							interfataDeschisa = true;
						}
					}
					
					if(hitInfo.collider.name == "Fuel")
					{
						if(generalScript.combustibilUpgrade < 5 && generalScript.totalCoinsForSpent >= generalScript.fuelPriceArray[generalScript.combustibilUpgrade+1] && !cameraAnimation.cameraInAnimation)
						{
							GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
		           
		            		if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
							
							boolFuel=true;
							
							popUpBuy = Instantiate(Resources.Load("PopUpBuy")) as GameObject;
							popUpBuy.transform.parent = GameObject.Find("Main Camera").transform;
							popUpBuy.transform.localPosition = new Vector3(0,0,0.4f);
							popUpBuy.transform.localRotation = new Quaternion(0,0,0,0);
							
							interfataDeschisa = true;
						}
					}
					
					if(hitInfo.collider.name == "WheelsUp")
					{
						if(generalScript.rotiUpgrade < 5 && generalScript.totalCoinsForSpent >= generalScript.wheelsPriceArray[generalScript.rotiUpgrade+1] && !cameraAnimation.cameraInAnimation)
						{
							GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		            		if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
							
							boolWheels=true;
							
							popUpBuy = Instantiate(Resources.Load("PopUpBuy")) as GameObject;
							popUpBuy.transform.parent = GameObject.Find("Main Camera").transform;
							popUpBuy.transform.localPosition = new Vector3(0,0,0.4f);
							popUpBuy.transform.localRotation = new Quaternion(0,0,0,0);
							
							interfataDeschisa = true;
							
							
						}
					}
					
					if(hitInfo.collider.name == "Bodykit")
					{
						if(generalScript.caroserieUpgrade < 5 && generalScript.totalCoinsForSpent >= generalScript.bodykitPriceArray[generalScript.caroserieUpgrade+1] && !cameraAnimation.cameraInAnimation)
						{
							GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		            		if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
							
							boolBodykit=true;
							
							popUpBuy = Instantiate(Resources.Load("PopUpBuy")) as GameObject;
							popUpBuy.transform.parent = GameObject.Find("Main Camera").transform;
							popUpBuy.transform.localPosition = new Vector3(0,0,0.4f);
							popUpBuy.transform.localRotation = new Quaternion(0,0,0,0);
							
							interfataDeschisa = true;
							
						}
					}
					
					if(hitInfo.collider.name == "NoBuy")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		            	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						Destroy(GameObject.Find("PopUpBuy(Clone)"));
						
						boolBodykit=false;
						boolEngine=false;
						boolFuel=false;
						boolWheels=false;
						
						interfataDeschisa = false;
					}
					
					if(hitInfo.collider.name == "YesBuy")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		            	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						// Same purchase order as the touch path: each set flag deducts the price
						// at level + 1, then increments that level, then closes the pop-up.
						cameraAnimation = GameObject.Find("Main CameraAll").GetComponent<CameraAnimationUpgrade>();
						
						if(boolBodykit)
						{
							generalScript.totalCoinsForSpent -= generalScript.bodykitPriceArray[generalScript.caroserieUpgrade+1];
							
							generalScript.caroserieUpgrade+=1;
							
							cameraAnimation.setCameraDefaultRotation("Caroserie");
							
							boolBodykit=false;
							
							Destroy(GameObject.Find("PopUpBuy(Clone)"));
							
							interfataDeschisa = false;
							
						}
						if(boolEngine)
						{
							generalScript.totalCoinsForSpent -= generalScript.enginePriceArray[generalScript.motorUpgrade+1];
							
							generalScript.motorUpgrade+=1;
							
							cameraAnimation.setCameraDefaultRotation("Motor");
							
							boolEngine=false;
							
							Destroy(GameObject.Find("PopUpBuy(Clone)"));
							
							interfataDeschisa = false;
						}
						if(boolFuel)
						{
							generalScript.totalCoinsForSpent -= generalScript.fuelPriceArray[generalScript.combustibilUpgrade+1];
							
							generalScript.combustibilUpgrade+=1;
							
							cameraAnimation.setCameraDefaultRotation("Combustibil");
							
							boolFuel=false;
							
							Destroy(GameObject.Find("PopUpBuy(Clone)"));
							
							interfataDeschisa = false;
						}
						if(boolWheels)
						{
							generalScript.totalCoinsForSpent -= generalScript.wheelsPriceArray[generalScript.rotiUpgrade+1];
							
							generalScript.rotiUpgrade+=1;
							
							cameraAnimation.setCameraDefaultRotation("Roata");
							
							boolWheels=false;
							
							Destroy(GameObject.Find("PopUpBuy(Clone)"));
							
							interfataDeschisa = false;
						}
					}
					
					if(hitInfo.collider.name == "CloseIntro")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						Destroy(GameObject.Find("Intro(Clone)"));
						
						generalScript.firstTime = 0;
						
						interfataDeschisa=false;
					}
  					
					if(hitInfo.collider.name == "StopMusic")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						stopMusic = 1;
						soundManager.stopLoopSounds();
	
						musicButonStop.SetActive(false);
						musicButonPlay.SetActive(true);
						
						
					}
					
					if(hitInfo.collider.name == "StopFx")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						fxButonStop.SetActive(false);
						fxButonPlay.SetActive(true);
						
	                    stopFx = 1;
						
						soundManager.stopEngineSounds();
						soundManager.stopFxSounds();
					}
					
					if(hitInfo.collider.name == "PlayMusic")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						musicButonStop.SetActive(true);
						musicButonPlay.SetActive(false);

	                    stopMusic = 0;
	
	                    soundManager.playLoopSounds();
						
					}
					
					if(hitInfo.collider.name == "PlayFx")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						fxButonStop.SetActive(true);
						fxButonPlay.SetActive(false);
						
	                    stopFx = 0;
	
						soundManager.playEngineSounds();
	                    soundManager.playFxSounds();
						
					}
					
					/*
	                 * Handles the audio interface which could be accessed from the TitleScreen and
	                 * Level scene. 
	                 */
					if (hitInfo.collider.name == "OptionsButton")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						// Same panel logic as the touch path, so both share the cached pauseMenu,
						// title halves and toggle buttons.
						audioInterface = Instantiate(Resources.Load("AudioMenu")) as GameObject;
						
						if(gameObject.GetComponent<GeneralScript>().currentInterface == "Level")
						{
							audioInterface.transform.parent = GameObject.Find("Main Camera").transform;
							audioInterface.transform.localPosition = new Vector3(0,0,0.4f);
							audioInterface.transform.localRotation = new Quaternion(0,0,0,0);
							
							pauseMenu = GameObject.Find("PauseMenu");
							pauseMenu.SetActive(false);
						}
						else
						{
							audioInterface.transform.parent = GameObject.Find("Main Camera").transform;
							audioInterface.transform.localPosition = new Vector3(0,0,0.4f);
							audioInterface.transform.localRotation = new Quaternion(0,0,0,0);

							titleAlignLeft = GameObject.Find("Left");
							titleAlignLeft.SetActive(false);
			
							titleAlignRight = GameObject.Find("Right");
							titleAlignRight.SetActive(false);
						}
						
						interfataDeschisa = true;
						
						
						musicButonStop = GameObject.Find("StopMusic");
						fxButonStop = GameObject.Find("StopFx");
					
						musicButonPlay = GameObject.Find("PlayMusic");
						fxButonPlay = GameObject.Find("PlayFx");
						
						
						
						
						if(stopMusic == 1)
						{
							musicButonStop.SetActive(false);
							musicButonPlay.SetActive(true);
							
							
						}
						else
						{
							musicButonStop.SetActive(true);
							musicButonPlay.SetActive(false);
						}
						
						if(stopFx == 1)
						{
							fxButonStop.SetActive(false);
							fxButonPlay.SetActive(true);
							
						}
						else
						{
							fxButonStop.SetActive(true);
							fxButonPlay.SetActive(false);
						}
						
					}
					
					
					if(hitInfo.collider.name == "OkSound")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}

						Destroy(GameObject.Find("AudioMenu(Clone)"));
						
						if(gameObject.GetComponent<GeneralScript>().currentInterface == "Level")
						{
							pauseMenu.SetActive(true);
							
						}
						else
						{
							titleAlignLeft.SetActive(true);
					
							titleAlignRight.SetActive(true);
						}
						
						
						interfataDeschisa = false;
					}
					
					/*
	                 * Handles the stats which could be accessed from the TitleScreen and
	                 * Level scene
	                 */
					if (hitInfo.collider.name == "StatsButton")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						statsInterface = Instantiate(Resources.Load("StatsMenu")) as GameObject;
						
						GameObject.Find("TotalCoinsStatistics").GetComponent<TextMesh>().text = generalScript.totalCoinsStatistics + "";
						// On this path the raw float is shown, for example 1234.56m, while the
						// touch path rounds it.
						GameObject.Find("TotalDistanceStatistics").GetComponent<TextMesh>().text = generalScript.totalDistanceStatistics + "m";
						
						GameObject.Find("BestDistanceStatistics").GetComponent<TextMesh>().text = GeneralScript.bestRecordDistance + "m";
						
						statsInterface.transform.parent = GameObject.Find("Main Camera").transform;
						statsInterface.transform.localPosition = new Vector3(0,0,0.4f);
						statsInterface.transform.localRotation = new Quaternion(0,0,0,0);
						
						titleAlignLeft = GameObject.Find("Left");
						titleAlignLeft.SetActive(false);
			
						titleAlignRight = GameObject.Find("Right");
						titleAlignRight.SetActive(false);
						
						interfataDeschisa = true;
						
					}
					
					if(hitInfo.collider.name == "OkStats")
					{
						
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}

						Destroy(GameObject.Find("StatsMenu(Clone)"));
						
						titleAlignLeft.SetActive(true);
				
						titleAlignRight.SetActive(true);
				
						
						interfataDeschisa = false;
						
					}
				
					
					if(hitInfo.collider.name == "ShareStats")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						shareScore = true;
						FbFunctionsRef.CallFBFeed();
			            FbEvents.onShareSuccess += ShareSuccess;  
						FbEvents.onErrorMessage += ErrorOnFacebookCall;
					}
					
				
					if(hitInfo.collider.name == "No")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						Destroy(GameObject.Find("ExitScreen(Clone)"));
						titleAlignLeft.SetActive(true);
				
						titleAlignRight.SetActive(true);
				
						interfataDeschisa = false;
					}
					
					if(hitInfo.collider.name == "Yes")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						Application.Quit();
						
					}
					
					/*
	                 * Handles the facebook interface
	                 */
					if(hitInfo.collider.name == "FacebookBtn")
					{
						
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						
						// On the mouse path FacebookBtn opens the page in a browser and logs an
						// analytics event, instead of opening the feed dialog used on touch
						// builds.
						Application.OpenURL("https://www.facebook.com/TorleVik.ro");
						GA.API.Design.NewEvent("Facebook:Web");
					}
					
					if(hitInfo.collider.name == "MoreGamesTitle")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}

						// Four buttons open the same page and differ only in utm_medium and the
						// analytics event name. utm_source carries domainName from above, so
						// visits can be told apart by hosting site and by screen.
						Application.OpenURL("http://www.moregames.example/?utm_source="+domainName+"&utm_medium=more-games-titleScreen&utm_campaign=truck-on-the-run");
						GA.API.Design.NewEvent("MoreGames:Title");
					}
					if(hitInfo.collider.name == "MoreGamesUpgrade")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						Application.OpenURL("http://www.moregames.example/?utm_source="+domainName+"&utm_medium=more-games-Upgrade&utm_campaign=truck-on-the-run");
						GA.API.Design.NewEvent("MoreGames:Upgrade");
					}
					
					if(hitInfo.collider.name == "MoreGamesInGame")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						Application.OpenURL("http://www.moregames.example/?utm_source="+domainName+"&utm_medium=more-games-InGame&utm_campaign=truck-on-the-run");
						GA.API.Design.NewEvent("MoreGames:InGame");
					}
					
					if(hitInfo.collider.name == "MoreGamesLost")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						Application.OpenURL("http://www.moregames.example/?utm_source="+domainName+"&utm_medium=more-games-Lost&utm_campaign=truck-on-the-run");
						GA.API.Design.NewEvent("MoreGames:Lost");
					}
					
					if(hitInfo.collider.name == "CyneNor")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}

						Application.OpenURL("http://www.moregames.example/?utm_source="+domainName+"&utm_medium=logo&utm_campaign=truck-on-the-run");
						GA.API.Design.NewEvent("Logo");
					}
					
					if(hitInfo.collider.name == "GooglePlay")
					{
						GeneralScript.soundManagerRef.AddFxSound("hitbutton",false,1f);
           
		           	if (stopFx == 1) {GeneralScript.soundManagerRef.stopFxSounds();}
						
						// Opens the store page and records an analytics event.
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.torlevik.truckontherun");
						GA.API.Design.NewEvent("Google Play");
						
					}
					
					
	            }
			
			}
        }
	}
	
	/// <summary>
	/// Detaches itself from onShareSuccess, appends to the static log text on FbFunctions and
	/// records an analytics event; onErrorMessage stays subscribed.
	/// </summary>
	private void ShareSuccess()
	{
		FbEvents.onShareSuccess -= ShareSuccess;
		
		FbFunctions.logMessage += "\n\n Share Success";
		
		
		GA.API.Design.NewEvent("FB: Succes");
		
	}
	
	/// <summary>
	/// Appends the error and its message to the shared log text, then detaches both handlers so a
	/// later share starts with fresh subscriptions.
	/// </summary>
	private void ErrorOnFacebookCall(string message)
	{
		FbFunctions.logMessage += "\n\n Error on facebook call";
		FbFunctions.logMessage += "\n " + message;
		
		FbEvents.onShareSuccess -= ShareSuccess;
		FbEvents.onErrorMessage -= ErrorOnFacebookCall;
		
		GA.API.Design.NewEvent("FB: Error");
	}
	
	/// <summary>
	/// Must be called while Bodykit, Engine, Fuel and WheelsUp exist, since each is found by name;
	/// each upgrade script then sets up its own display.
	/// </summary>
	public void SetUpgrades()
	{
		scriptBodykit = GameObject.Find("Bodykit").GetComponent<UpgradeBodykit>();
		scriptEngine = GameObject.Find("Engine").GetComponent<UpgradeEngine>();
		scriptFuel = GameObject.Find("Fuel").GetComponent<UpgradeFuel>();
		scriptWheels = GameObject.Find("WheelsUp").GetComponent<UpgradeWheels>();
		
		scriptBodykit.setUpgradeBodykit();
		scriptEngine.setUpgradeMotor();
		scriptFuel.setUpgradeFuel();
		scriptWheels.setUpgradeWheels();
	}
	
	/// <summary>
	/// Must be started with StartCoroutine. After one second, if the full-screen ad has closed and
	/// no banner is up, the title screen gets its menu music back and a smart landscape banner at
	/// the bottom.
	/// </summary>
	public IEnumerator CountdownAds()
	{		
        yield return new WaitForSeconds (1);
		if(adsManager.fullAdClose == true && !AdvertisementManager.showBannerAdd)
		{
			if(generalScript.currentInterface == "TitleScreen" || generalScript.currentInterface == "TitleScreen(Clone)")
			{
				// The menu loop is started and then stopped at once when music is muted, the same
				// start-then-silence pattern the buttons use for effects.
				soundManager.AddLoopSound("MenuSound",true,1f,true);
		        
				if(stopMusic == 1)
				{
					soundManager.stopLoopSounds();
				}
				
				adsManager.ShowBannerAds(AdmobAd.bannerInterfaces,AdmobAd.BannerAdType.SmartBannerLandscape,AdmobAd.AdLayout.Bottom,0,0);
			}
		}
    }
	
	void OnLevelWasLoaded(int iLevel)
	{
		
	}
}
