/*
 * Runs one endless driving run: it tracks distance, coins, damage and fuel on the HUD, places
 * distance and record signs along the terrain, handles pause and menu buttons, and ends the run
 * with statistics and a lost screen. Start finds the scene objects and starts a fuel timer that
 * stays paused. Each frame, Update then refreshes the HUD and reacts to static flags on
 * TerrainManager. Fuel drains only while accPress is set, and Update dispatches
 * ButtonsManager.buttonPress. When fuel runs out, checkGameEnd stops the car and starts
 * CountdownCheckLost, and interfataDeschisa then blocks later pause toggles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Endless2DTerrain;

public class LevelManager : MonoBehaviour {

	/// <summary>
	/// Shown with a 3-2-1-GO sequence when resuming from pause; while it is active, Escape and
	/// app-resume do not toggle pause.
	/// </summary>
	private GameObject CountdownText;
	private GameObject pauseMenu;
	private GameObject pauseButton;
	[HideInInspector]
	public bool gameStart=false;
	public static GeneralScript generalScript;
	private ButtonsManager buttonsManager;
	[HideInInspector]
	public bool win=false;
	[HideInInspector]
	public bool startGame=false;
	[HideInInspector]
	public bool cursaStart=false;
	[HideInInspector]
	public bool paused=false;
	private GameObject soundGeneral;
	private GameObject controlsLeft;
	private GameObject controlsRight;
	
	private GameObject girl;
	/// <summary>
	/// Read by no shown code.
	/// </summary>
	private Quaternion[] masiniRotation;
	private Vector3[] masiniPosition;
	private TimeManager timeManager;
	/// <summary>
	/// Set by togglePause on unpause and consumed by the next Update, which starts CountdownPause.
	/// </summary>
	private bool continueGame=false;
	private GameObject audioMenu;
	/// <summary>
	/// True once any overlay (loading, win, lost, congratulations) is open; it suppresses pause
	/// toggling from Escape and from app resume.
	/// </summary>
	private bool interfataDeschisa=false;
	/// <summary>
	/// Gate checked by intitializareNivel, goToSelectLevel and goToTitleScreen; each clears it so
	/// its loading overlay is created once.
	/// </summary>
	private bool playLoading=false;
	/// <summary>
	/// Running blend of HUDFPS.fps that weights the newest sample by half, reported as a bucketed
	/// analytics event when the run is lost.
	/// </summary>
	private float averageFPS;

	public bool startRace=false;

	/// <summary>
	/// Stays false until startRace is handled, so Escape cannot pause during the opening phase.
	/// </summary>
	private bool enableEscape=false;

	[HideInInspector]
	public int coins=0;
	/// <summary>
	/// Furthest rounded x position the car has reached; it never decreases when the car rolls back.
	/// </summary>
	private float tempDistanta=0;
	
	[HideInInspector]
	public bool accPress=false;
	private bool destroyStart=false;
	/// <summary>
	/// Fuel duration in timer units, indexed by generalScript.combustibilUpgrade, so it needs one
	/// entry per upgrade level.
	/// </summary>
	public float[] fuelTank;
	/// <summary>
	/// Full-width x scale of the fuel bar, captured in Start; the bar is scaled down from it as
	/// fuel drops.
	/// </summary>
	private float tempScaleFuelX;
	
	private GameObject masina;
	private GameObject baraFuel;
	private GameObject distantaText;
	private GameObject coinsText;
	private GameObject damageText;
	private GameObject timeLeftText;
	private TerrainDisplayer terrainDislplayer;
	
	
	/// <summary>
	/// Index of the next distance sign into arrayDistanta and materialDistanta; static, so
	/// reseteazaVariabileStatice sets it back to 1 on each level start.
	/// </summary>
	public static int currentSemn=1;
	/// <summary>
	/// Sign distances along the terrain; index 0 is skipped because currentSemn starts at 1, so the
	/// first sign goes at 300.
	/// </summary>
	public static float[] arrayDistanta={0,300f,500f,800f,1300f,2000f,2500f,3000f,4000f,5000f,8000f};
	/// <summary>
	/// One material per distance sign, parallel to arrayDistanta; the last entry is used for the
	/// best-record sign.
	/// </summary>
	public Material[] materialDistanta;
	private bool semnGenerat=false;
	private GameObject coinsFinal;
	private GameObject distanceFinal;
	private GameObject mesajFinal;
	private bool emptyFuel=false;
	
	void Awake(){
		// Done in Awake so the camera is handed to ButtonsManager before any Start runs.
		buttonsManager=GameObject.Find("GeneralScript").GetComponent<ButtonsManager>();
		buttonsManager.setCamera(GameObject.Find("Main Camera"));
	}

	// Use this for initialization
	void Start () {
		generalScript=GameObject.Find("GeneralScript").GetComponent<GeneralScript>();
		terrainDislplayer=GameObject.Find("Endless 2D Terrain").GetComponent<TerrainDisplayer>();
		averageFPS=0;
		masina=GameObject.Find("MainCar");
		CountdownText = GameObject.Find("Countdown");
		CountdownText.SetActive(false);
		timeManager=gameObject.GetComponent<TimeManager>();
		pauseMenu=GameObject.Find("PauseMenu");
		pauseButton=GameObject.Find("Pause");
		baraFuel=GameObject.Find("baraFuel");
		pauseButton.SetActive(false);
		controlsLeft=GameObject.Find("AlignLeft");
		controlsRight=GameObject.Find("AlignRight");
		generalScript.currentInterface="Level";
		reseteazaVariabileStatice();
		distantaText=GameObject.Find("distantaText");
		coinsText=GameObject.Find("coinsText");
		damageText=GameObject.Find("damageText");
		timeLeftText=GameObject.Find("timeText");
		
		tempScaleFuelX=baraFuel.transform.localScale.x;
		
		pauseMenu.SetActive(false);
		// Fuel is modelled as countdown time, and the timer is paused straight away so no fuel is
		// used until startRace or accPress resumes it.
		timeManager.StartTimer(fuelTank[generalScript.combustibilUpgrade]);
		timeManager.PauseTimer();
		// Restores normal speed in case the previous scene was left with time frozen by the pause
		// menu.
		Time.timeScale=1;
	}
	
	/// <summary>
	/// Static fields keep their values across scene loads, so they are cleared here or a new run
	/// would continue the previous run's sign index and stop state.
	/// </summary>
	private void reseteazaVariabileStatice(){
		currentSemn=1;
		TerrainManager.changeMaterial=0;
		TerrainManager.genereazaSemn=false;
		TerrainManager.genereazaSemnRecord=false;
		CarController.stopCar=false;
		HUDFPS.fps=0;
	}
	
	private void showBanner(){
	}
	// Update is called once per frame
	void Update () {
		
		// Only advances the record: with tempDistanta 123 and the car back at x 100, the check
		// fails and 123 is kept.
		if(tempDistanta <= masina.transform.position.x){
			tempDistanta=Mathf.Round(masina.transform.position.x);
		}
		
		distantaText.GetComponent<TextMesh>().text=(Mathf.Round(tempDistanta)).ToString()+"m";
		damageText.GetComponent<TextMesh>().text=(Mathf.Round(masina.GetComponent<CarController>().life)).ToString()+"%";
		
		// The flag is consumed at once so that one sign is spawned per raise; the sign takes
		// materialDistanta[currentSemn] for its first material slot and keeps the prefab's other
		// two.
		if(TerrainManager.genereazaSemn){
			TerrainManager.genereazaSemn=false;
			GameObject semnDistanta=(GameObject)Instantiate(Resources.Load("SemnDistanta"));
			Material[] materials=new Material[3];
			materials[0]=materialDistanta[currentSemn];
			materials[1]=semnDistanta.transform.renderer.materials[1];
			materials[2]=semnDistanta.transform.renderer.materials[2];	
			semnDistanta.renderer.materials=materials;
			Vector3 distPoz=terrainDislplayer.PrefabManager.FindLocationAlongTerrain(arrayDistanta[currentSemn]);
			// Places the sign at a fixed depth of -10 regardless of the terrain point's z.
			distPoz.z=-10;
			semnDistanta.transform.position=distPoz;
			currentSemn++;
		}
		
		
		// A record of 0 means no qualifying run yet, so no record sign is placed.
		if(TerrainManager.genereazaSemnRecord && GeneralScript.bestRecordDistance!=0){
			TerrainManager.genereazaSemnRecord=false;
			GameObject semnDistanta=(GameObject)Instantiate(Resources.Load("SemnDistanta"));
			Material[] materials=new Material[3];
			materials[0]=materialDistanta[materialDistanta.Length-1];;
			materials[1]=semnDistanta.transform.renderer.materials[1];
			materials[2]=semnDistanta.transform.renderer.materials[2];	
			semnDistanta.renderer.materials=materials;
			print (GeneralScript.bestRecordDistance);
			Vector3 distPoz=terrainDislplayer.PrefabManager.FindLocationAlongTerrain(GeneralScript.bestRecordDistance);
			distPoz.z=-10;
			semnDistanta.transform.position=distPoz;
		}
		
		// Removes the start-area mesh once, after the car passes 150 m.
		if(tempDistanta > 150 && !destroyStart){
			destroyStart=true;
			Destroy(GameObject.Find("StartMesh"));	
		}
		coinsText.GetComponent<TextMesh>().text=(coins).ToString();
		
		// A negative timer means the fuel is empty; emptyFuel latches so checkGameEnd runs only
		// once.
		if(timeManager.GetFloatTime() < 0 && !emptyFuel){
			emptyFuel=true;
			baraFuel.transform.localScale=new Vector3(0,baraFuel.transform.localScale.y,baraFuel.transform.localScale.z);
			checkGameEnd();
		}
		else if(!emptyFuel){
				// Bar width is proportional to the remaining fuel: with full scale 2, 30 left and
				// a 60 tank, the x scale becomes 1.
				baraFuel.transform.localScale=new Vector3(tempScaleFuelX*timeManager.GetFloatTime()/fuelTank[generalScript.combustibilUpgrade],baraFuel.transform.localScale.y,baraFuel.transform.localScale.z);
		}
		
		getInputs();
		
		if (Input.GetKeyDown(KeyCode.Escape)){
			if(!CountdownText.activeInHierarchy && buttonsManager.audioInterface == null && !interfataDeschisa && enableEscape){
				paused=togglePause();
			}
		}
		
		// Example: a running value of 20 and a sample of 40 give 30.
		averageFPS=(averageFPS+HUDFPS.fps)/2;
		
		if(continueGame){
			continueGame=false;
			CountdownText.SetActive(true);
			StartCoroutine(CountdownPause());
		}
		
		// One-shot flag raised from outside; it enables the pause button and Escape and starts the
		// fuel timer.
		if(startRace){
			startRace=false;
			pauseButton.SetActive(true);
			enableEscape=true;
			timeManager.ResumeTimer();
		}
		
		// Fuel only counts down while the accelerator is held; releasing it freezes the timer
		// every frame.
		if(accPress){
			timeManager.ResumeTimer();
			
		}
		else{
			timeManager.PauseTimer();
		}
		
	}
	
	private void intitializareNivel(){
		if(playLoading){
			print (playLoading);
			playLoading=false;
			interfataDeschisa=true;
			GameObject loading=(GameObject)Instantiate(Resources.Load("Loading"));
			loading.transform.parent=GameObject.Find("Main Camera").transform;
			loading.transform.localPosition=new Vector3(0,0,0.35f);
			loading.transform.localScale=new Vector3(0.06f,0.055f,0.055f);
			loading.transform.localEulerAngles=Vector3.zero;
		}
	}
	
	/// <summary>
	/// Dispatches the last UI button name from ButtonsManager and overwrites it with "Pressed" so
	/// the same press is not handled again next frame.
	/// </summary>
	private void getInputs(){
		if(buttonsManager.buttonPress == "Pause"){
			GeneralScript.soundManagerRef.AddFxSound("hitbutton", false,1f);
			// With stopFx set to 1, the click just queued is stopped right after.
			if(buttonsManager.stopFx ==1){
				GeneralScript.soundManagerRef.stopFxSounds();
			}
			buttonsManager.buttonPress="Pressed";
			paused=togglePause();
		}
		else if(buttonsManager.buttonPress == "MainMenu"){
			GeneralScript.soundManagerRef.AddFxSound("hitbutton", false,1f);
			if(buttonsManager.stopFx ==1){
				GeneralScript.soundManagerRef.stopFxSounds();
			}
			// Must be set before goToSelectLevel, which does nothing unless playLoading is true.
			playLoading=true;
			buttonsManager.buttonPress="Pressed";
			goToSelectLevel();
		}
		else if(buttonsManager.buttonPress == "RestartLevelMenu"){
			GeneralScript.soundManagerRef.AddFxSound("hitbutton", false,1f);
			if(buttonsManager.stopFx ==1){
				GeneralScript.soundManagerRef.stopFxSounds();
			}
			buttonsManager.buttonPress="Pressed";
			playLoading=true;
			// Restart shows only the loading overlay here and tells ButtonsManager through
			// playButton to start play.
			buttonsManager.playButton=true;
			intitializareNivel();
		}
		else if(buttonsManager.buttonPress == "NextLevel"){
			GeneralScript.soundManagerRef.AddFxSound("hitbutton", false,1f);
			if(buttonsManager.stopFx ==1){
				GeneralScript.soundManagerRef.stopFxSounds();
			}
			buttonsManager.buttonPress="Pressed";
			playLoading=true;
			goToSelectLevel();
			SaveValues();
		}
		else if(buttonsManager.buttonPress == "RestartLevel"){
			GeneralScript.soundManagerRef.AddFxSound("hitbutton", false,1f);
			if(buttonsManager.stopFx ==1){
				GeneralScript.soundManagerRef.stopFxSounds();
			}
			buttonsManager.buttonPress="Pressed";
			buttonsManager.playButton=true;
			playLoading=true;
			intitializareNivel();
			SaveValues();
		}
		else if(buttonsManager.buttonPress == "ResumeLevel"){
			GeneralScript.soundManagerRef.AddFxSound("hitbutton", false,1f);
			if(buttonsManager.stopFx ==1){
				GeneralScript.soundManagerRef.stopFxSounds();
			}
			buttonsManager.buttonPress="Pressed";
			paused=togglePause();
		}
	}
	
	private void goToSelectLevel(){
		print (playLoading);
		if(playLoading){
			// The pause menu may have left time at 0, so normal speed is restored before leaving
			// the level.
			Time.timeScale=1;
			playLoading=false;
			interfataDeschisa=true;
			GameObject loading=(GameObject)Instantiate(Resources.Load("Loading"));
			loading.transform.parent=GameObject.Find("Main Camera").transform;
			loading.transform.localPosition=new Vector3(0,0,0.35f);
			loading.transform.localScale=new Vector3(0.06f,0.055f,0.055f);
			loading.transform.localEulerAngles=Vector3.zero;
			// Hands control to GeneralScript through pausePress and the name of the interface to
			// open next.
			generalScript.pausePress=true;
			generalScript.currentInterface="CarSelect(Clone)";
		}
	}
	
	private void goToTitleScreen(){
		if(playLoading){
			playLoading=false;
			interfataDeschisa=true;
			GameObject loading=(GameObject)Instantiate(Resources.Load("Loading"));
			loading.transform.parent=GameObject.Find("Main Camera").transform;
			loading.transform.localPosition=new Vector3(0,0,0.35f);
			loading.transform.localScale=new Vector3(0.06f,0.055f,0.055f);
			loading.transform.localEulerAngles=Vector3.zero;
			generalScript.pausePress=true;
			generalScript.currentInterface="TitleScreen(Clone)";
		}
	}
	
	/// <summary>
	/// Each result screen is parented to the camera at local z 0.4 and scale 0.05 so it stays in
	/// front of the view.
	/// </summary>
	private void levelWin(){
		interfataDeschisa=true;
		GameObject winInterface=(GameObject)Instantiate(Resources.Load("WinScreen"));
		winInterface.transform.parent=GameObject.Find("Main Camera").transform;
		winInterface.transform.localPosition=new Vector3(0,0,0.4f);
		winInterface.transform.localScale=Vector3.one*0.05f;
		winInterface.transform.localEulerAngles=Vector3.zero;
	}
	
	private void levelLost(){
		interfataDeschisa=true;
		GameObject lostInterface=(GameObject)Instantiate(Resources.Load("LostScreen"));
		lostInterface.transform.parent=GameObject.Find("Main Camera").transform;
		lostInterface.transform.localPosition=new Vector3(0,0,0.4f);
		lostInterface.transform.localScale=Vector3.one*0.05f;
		lostInterface.transform.localEulerAngles=Vector3.zero;
	}
	
	private void gameWin(){
		interfataDeschisa=true;
		GameObject congratulationInterface=(GameObject)Instantiate(Resources.Load("CongratulationsScreen"));
		congratulationInterface.transform.parent=GameObject.Find("Main Camera").transform;
		congratulationInterface.transform.localPosition=new Vector3(0,0,0.4f);
		congratulationInterface.transform.localScale=Vector3.one*0.05f;
		congratulationInterface.transform.localEulerAngles=Vector3.zero;
	}
	
	/// <summary>
	/// Returns the new paused state. Unpausing sets time to 0.0001 rather than 1: WaitForSeconds
	/// uses scaled time and would never finish at 0, and CountdownPause restores 1 at the end.
	/// </summary>
	private bool togglePause(){
		if(Time.timeScale==0){
			pauseMenu.SetActive(false);
			continueGame=true;
			
			Time.timeScale=0.0001f;
			return false;
		}
		else{
			controlsLeft.SetActive(false);
			controlsRight.SetActive(false);
			pauseButton.SetActive(false);
			pauseMenu.SetActive(true);
			Time.timeScale=0;
			return true;
		}
	}
	
	/// <summary>
	/// Each 0.0001 scaled-second wait lasts about one real second at a time scale of 0.0001, so the
	/// countdown runs roughly one second per step.
	/// </summary>
	private IEnumerator CountdownPause(){
		CountdownText.GetComponent<TextMesh>().text="3";
		yield return new WaitForSeconds(0.0001f);
		CountdownText.GetComponent<TextMesh>().text="2";
		yield return new WaitForSeconds(0.0001f);
		CountdownText.GetComponent<TextMesh>().text="1";
		controlsLeft.SetActive(true);
		controlsRight.SetActive(true);
		yield return new WaitForSeconds(0.0001f);
		CountdownText.GetComponent<TextMesh>().text="GO!";
		yield return new WaitForSeconds(0.0001f);
		CountdownText.SetActive(false);
		pauseButton.SetActive(true);
		Time.timeScale=1;
	}

	/// <summary>
	/// Four one-second waits in scaled time, then it shows the pause button and sets gameStart.
	/// </summary>
	private IEnumerator Countdown(){
		cursaStart=true;
		yield return new WaitForSeconds(1);
		
		yield return new WaitForSeconds(1);
		
		yield return new WaitForSeconds(1);
		
		yield return new WaitForSeconds(1);
		
		pauseButton.SetActive(true);
		gameStart=true;
	}

	private void showAD(){
	}
	
	private IEnumerator CountdownCheckWin(){
		yield return new WaitForSeconds(3);
		levelWin();
	}
	
	/// <summary>
	/// Statistics are updated before the 3-second wait. After levelLost, the result texts are
	/// looked up by name, because they exist only once LostScreen has been instantiated.
	/// </summary>
	private IEnumerator CountdownCheckLost(){
		interfataDeschisa=true;
		float dist=tempDistanta;
		generalScript.totalDistanceStatistics+=dist;
		// Runs of 150 m or less never set a record; for example, 120 m with a record of 0 leaves
		// it at 0.
		if(GeneralScript.bestRecordDistance < dist && dist > 150){
			GeneralScript.bestRecordDistance=dist;
		}
		
		generalScript.totalCoinsStatistics+=coins;
		generalScript.totalCoinsForSpent+=coins;
		GeneralScript.numberOfLevelRestart++;
		// Only the restart count is persisted here; the coin and distance totals are written when
		// SaveValues runs.
		PlayerPrefs.SetInt("numberOfLevelRestart", GeneralScript.numberOfLevelRestart);
		yield return new WaitForSeconds(3);
		
		levelLost();
		
		coinsFinal=GameObject.Find("CoinsFinal");
		coinsFinal.GetComponent<TextMesh>().text=coins.ToString();
		distanceFinal=GameObject.Find("DistanceFinal");
		distanceFinal.GetComponent<TextMesh>().text=dist.ToString()+"m";
		mesajFinal=GameObject.Find("MesajFinal");
		// The end message is chosen from the timer: negative means out of fuel, otherwise the car
		// is treated as destroyed.
		if(timeManager.GetFloatTime() < 0){
			mesajFinal.GetComponent<TextMesh>().text="YOU'RE OUT OF FUEL";
		}
		else{
			mesajFinal.GetComponent<TextMesh>().text="YOUR CAR IS DESTROYED";
		}
		if(averageFPS < 10){
			GA.API.Design.NewEvent("FPS:0-10");
		}
		else if(averageFPS < 20){
			GA.API.Design.NewEvent("FPS:10-20");
		}
		else if(averageFPS < 30){
			GA.API.Design.NewEvent("FPS:20-30");
		}
		else{
			GA.API.Design.NewEvent("FPS:30+");
		}
	}
	
	/// <summary>
	/// Freezes the car through the static stopCar flag, stops the timer, and hides the pause button
	/// and driving controls before the lost sequence.
	/// </summary>
	public void checkGameEnd(){
		CarController.stopCar=true;
		if(timeManager.GetFloatTime() < 0){
			win=false;
		}
		timeManager.StopTimer();
		pauseButton.SetActive(false);
		controlsLeft.SetActive(false);
		controlsRight.SetActive(false);
		StartCoroutine(CountdownCheckLost());
	}
	
		/// <summary>
		/// Writes the shared statistics and sound settings to PlayerPrefs under fixed keys.
		/// </summary>
		public void SaveValues(){
		PlayerPrefs.SetFloat("bestRecordDistance",GeneralScript.bestRecordDistance);
		PlayerPrefs.SetInt("totalCoinsStatistics",generalScript.totalCoinsStatistics);
		PlayerPrefs.SetInt("totalCoinsForSpent",generalScript.totalCoinsForSpent);
		PlayerPrefs.SetFloat("totalDistanceStatistics",generalScript.totalDistanceStatistics);
		PlayerPrefs.SetInt("stopFx",buttonsManager.stopFx);
		PlayerPrefs.SetInt("stopMusic",buttonsManager.stopMusic);
		PlayerPrefs.SetInt("FirstTime",generalScript.firstTime);
	}
	
	/// <summary>
	/// stare is true when the application goes to the background; on return the pause menu is
	/// opened, unless the game is already paused, counting down, or has an overlay open.
	/// </summary>
	private void OnApplicationPause(bool stare){
		if(buttonsManager.stopMusic == 1){
			GeneralScript.soundManagerRef.stopLoopSounds();
		}
		if(buttonsManager.stopFx == 1){
			GeneralScript.soundManagerRef.stopFxSounds();
			GeneralScript.soundManagerRef.stopEngineSounds();
		}
		if(!stare && !paused && !CountdownText.activeInHierarchy && buttonsManager.audioInterface == null && !interfataDeschisa){
			paused=togglePause();
		}
	}

}
