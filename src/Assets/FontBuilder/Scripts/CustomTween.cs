using UnityEngine;
using System.Collections;

/// <summary>
/// Wraps iTween calls built from Hashtables. Every completion callback is sent back to this
/// GameObject by method name.
/// </summary>
public class CustomTween : MonoBehaviour {
	private GeneralScript generalScript;
	private ButtonsManager generalPlay;
	private SoundManager soundManager;
	private CameraAnimationUpgrade cameraAnimation;
	//variabila de test
	public static string test = "CEVAAAAAAAAAAA";
	// Use this for initialization
	void Start () {
		// GameObject.Find matches by exact name. If the object is renamed, Find returns null and
		// the GetComponent call fails.
		generalScript = GameObject.Find("GeneralScript").GetComponent<GeneralScript>();
		generalPlay = GameObject.Find("GeneralScript").GetComponent<ButtonsManager>();
		soundManager = GameObject.Find("GeneralScript").GetComponent<SoundManager>();
		cameraAnimation = GameObject.Find("Main CameraAll").GetComponent<CameraAnimationUpgrade>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//####################################################
	//# Tween Manager
	//####################################################
	
	//tween ULTRA CUSTOM PRO
    internal bool CustomTweenType(string tweenType = "MoveTo", GameObject objToTween = null, float customX = 1.0f, float customY = 1.0f, float customZ = 0.01f, float customTime = 1.0f, string easeType = "linear", bool isLocal = false, string OnCompleteMethod = "OnCompleteTween", float customTweenDelay = 0.0f, string customTweenName = "") {
		//tweenam customizat
		Hashtable tweenCustomVar = new Hashtable();
		
		//pozitia mapei scarii
		tweenCustomVar.Add("x", customX);
		tweenCustomVar.Add("y", customY);  
		tweenCustomVar.Add("z", customZ);
		tweenCustomVar.Add("time", customTime);
		//tipuri de de misc (linear,easeInQuad..etc)
		tweenCustomVar.Add("ignoretimescale", true);
		// The tween above ignores Time.timeScale, so it also runs while the game is paused. The
		// delay is in seconds.
		tweenCustomVar.Add("delay", customTweenDelay);
		tweenCustomVar.Add("name", customTweenName);
		tweenCustomVar.Add("easetype", easeType);
		tweenCustomVar.Add("islocal", isLocal);
	
		tweenCustomVar.Add ("oncomplete", OnCompleteMethod);
		// Because the completion target is this object, OnCompleteMethod must name a method on
		// this GameObject, such as LoadingAnimationComplete.
		tweenCustomVar.Add ("oncompletetarget", this.gameObject);

		//aqui pui tipul de tween pe care il folosesti
		//MoveTo
		//ScaleTo
		//MoveFrom
		//ScaleFrom
		
		switch(tweenType) {
			// A known tweenType returns true. An unknown string still runs MoveTo with the same
			// values but returns false, so the object moves anyway.
			case ("MoveTo"):
				iTween.MoveTo(objToTween,tweenCustomVar);
			return true;
			
			case ("ScaleTo") :
				iTween.ScaleTo(objToTween,tweenCustomVar);
			return true;
			
			case ("MoveFrom") :
				iTween.MoveFrom(objToTween,tweenCustomVar);
			return true;
			
			case ("ScaleFrom") :
				iTween.ScaleFrom(objToTween,tweenCustomVar);
			return true;

			case ("RotateTo"): 
				iTween.RotateTo(objToTween,tweenCustomVar);
			return true;

			case ("RotateFrom"): 
				iTween.RotateFrom(objToTween,tweenCustomVar);
			return true;

			case("RotateBy"):
				iTween.RotateBy(objToTween,tweenCustomVar);
			return true;
				
			default:
				iTween.MoveTo(objToTween,tweenCustomVar);
			return false;
		}
	}
	
	//Aici e specificata locatiia unde trebuie sa ajunga
	internal void CustomMoveTo( Vector3[] customPath ,GameObject objToTween = null, float customTime = 1.0f, string easeType = "linear", string OnCompleteMethod = "OnCompleteTween") {
		//tweenam customizat
		Hashtable tweenCustomVar = new Hashtable();
		
		//pozitia mapei scarii
		if (customPath.Length == 1){
			// A single point becomes a plain position target. Any other length, including an empty
			// array, is passed as an iTween path.
			tweenCustomVar.Add("position", customPath[0]);
		}else{
			tweenCustomVar.Add("path", customPath);
		}
		tweenCustomVar.Add("time", customTime);
		//tipuri de de misc (linear,easeInQuad..etc)
		tweenCustomVar.Add("ignoretimescale", true);
		//sub forma de string se poate pune in acelasi sens 
		tweenCustomVar.Add("easetype", easeType);
		
		//cand tweenul ajunge la valoarea dorita sa apeleze metoda
		tweenCustomVar.Add ("oncomplete", OnCompleteMethod);
		tweenCustomVar.Add("oncompletetarget", this.gameObject);

		iTween.MoveTo(objToTween,tweenCustomVar);
		
	}
	
	/// <summary>
	/// Unlike the other helpers, an unknown tweenType here starts no tween and only returns false.
	/// </summary>
	internal bool CustomFadeType( string tweenType = "FadeTo", GameObject objToTween = null, float customAlpha = 1.0f, float customTime = 1.0f, string easeType = "linear", string OnCompleteMethod = "OnCompleteTween", float customTweenDelay = 0.0f, string customTweenName = "") {
		//tweenam customizat
		Hashtable tweenCustomVar = new Hashtable();
		
		// The alpha is a target opacity, from 0 (invisible) to 1 (opaque).
		tweenCustomVar.Add("alpha", customAlpha);
		tweenCustomVar.Add("time", customTime);
	
		//tipuri de de misc (linear,easeInQuad..etc)
		tweenCustomVar.Add("ignoretimescale", true);
		tweenCustomVar.Add("delay", customTweenDelay);
	   	tweenCustomVar.Add("name", customTweenName);
//		sub forma de string se poate pune in acelasi sens
	    tweenCustomVar.Add("easetype", easeType);
		tweenCustomVar.Add ("oncomplete", OnCompleteMethod);
		tweenCustomVar.Add("oncompletetarget", this.gameObject);
		//aqui pui tipul de tween pe care il folosesti
		
		switch(tweenType) {
		case ("FadeTo"):
			iTween.FadeTo(objToTween,tweenCustomVar);
			return true;
			
		case ("FadeFrom") :
			iTween.FadeFrom(objToTween,tweenCustomVar);
			return true;
			
		default:
			return false;
		}
	}


	/// <summary>
	/// An unknown tweenType falls back to ColorTo and returns false. The default callback name
	/// differs from the other helpers.
	/// </summary>
	internal bool CustomColorTween(Color customColor, string tweenType = "ColorTo", GameObject objToTween = null, float customTime = 1.0f, string easeType = "linear", string OnCompleteMethod = "OnCompleteColorTween", string name = "") {
		//tweenam customizat
		Hashtable tweenCustomVar = new Hashtable();
		
		tweenCustomVar.Add("color", customColor);
		tweenCustomVar.Add("time", customTime);
		// Every color tween waits a fixed 0.05 s, whatever the caller wants.
		tweenCustomVar.Add("delay", 0.05f);
		
		//tipuri de de misc (linear,easeInQuad..etc)
		tweenCustomVar.Add("ignoretimescale", true);
		//sub forma de string se poate pune in acelasi sens
		tweenCustomVar.Add("easetype", easeType);
		
		tweenCustomVar.Add ("oncomplete", OnCompleteMethod);
		tweenCustomVar.Add("oncompletetarget", this.gameObject);
		//numele tweenului
		tweenCustomVar.Add("name", name);
		//aqui pui tipul de tween pe care il folosesti
		
		switch(tweenType) {
		case ("ColorTo"):
			iTween.ColorTo(objToTween,tweenCustomVar);
			return true;
			
		case ("ColorFrom") :
			iTween.ColorFrom(objToTween,tweenCustomVar);
			return true;
			
			
		default:
			iTween.ColorTo(objToTween,tweenCustomVar);
			return false;
		}
	}


	
	/// <summary>
	/// This runs through Invoke by its string name, so renaming it breaks the delayed call.
	/// </summary>
	private void showTitle(){
		Destroy(GameObject.Find("Loading(Clone)"));
	}
	
	/// <summary>
	/// This is called through Invoke by name, one second after an interface is built.
	/// </summary>
	private void reclamaTopCenter(){
		GeneralScript.adsManager.ShowBannerAds(AdmobAd.bannerInterfaces, AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.TOP_CENTER, 0, 0);
	}
	
	private void reclamaBottomCenter(){
		GeneralScript.adsManager.ShowBannerAds(AdmobAd.bannerInterfaces, AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.BOTTOM_CENTER, 0, 0);
	}
	
	/// <summary>
	/// This branches on state left by ButtonsManager. If pause was pressed, it reloads the
	/// Interfaces scene. If playButton is false, it swaps menus inside the current scene. If
	/// playButton is true, it loads Level1.
	/// </summary>
	private void LoadingAnimationComplete(){
		if(generalScript.pausePress == true){
			Application.LoadLevel("Interfaces");
		}
		else{
		//daca nu s-a apasat Play pe TitleScreen si nu se apasat pe "RestartLevel" sound
			if (generalPlay.playButton == false){
			//daca s-a apasat butonul Continue de pe TitleScreen, incarca interfata Upgrade
				if (generalPlay.buttonPress == "Continue"){
					
					// Instances are found as prefab name plus "(Clone)". currentInterface must
					// still hold the old prefab name here, before it is overwritten below.
					Destroy(GameObject.Find(generalScript.currentInterface + "(Clone)"));
					Destroy(GameObject.Find("Title(Clone)"));
					//schimba interfata curenta in Upgrade
					generalScript.currentInterface = "Upgrade";
					//opreste smooth camera
					GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled = false;
					
					//inchidem bannerele
					AdvertisementManager.CloseBannerAds();
					//instantiaza interfata UpgradeCars
					GameObject loadU = Instantiate(Resources.Load("Upgrade")) as GameObject;
					GameObject loadUD = Instantiate(Resources.Load("UpgradeDecor")) as GameObject;
					loadU.transform.parent = GameObject.Find("Main Camera").transform;
					// A local z of 1 keeps the Upgrade UI one unit in front of Main Camera.
					loadU.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
					loadU.transform.localEulerAngles = Vector3.zero;
					
					//pornim camera in roatatie
					GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled = true;

					//detruim ecranul de Loading
					Destroy(GameObject.Find("Loading(Clone)"));
					//reclama de sus
					Invoke("reclamaTopCenter", 1f);
					
					//curatare memoria
					Resources.UnloadUnusedAssets();
				}
				//daca s-a apasat butonul Arcade de pe TitleScreen, incarca interfata de Upgrade
				if(generalPlay.buttonPress == "Arcade"){
					
					// This is the same setup as Continue, plus the Intro overlay on a first run.
					Destroy(GameObject.Find(generalScript.currentInterface + "(Clone)"));
					Destroy(GameObject.Find("Title(Clone)"));
					//opreste smooth camera
					GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled = false;
					//schimba interfata curenta in Upgrade
					generalScript.currentInterface = "Upgrade";
					//inchidem bannerele
					AdvertisementManager.CloseBannerAds();
					//instantiaza interfata UpgradeCars
					GameObject loadU = Instantiate(Resources.Load("Upgrade")) as GameObject;
					GameObject loadUD = Instantiate(Resources.Load("UpgradeDecor")) as GameObject;
					loadU.transform.parent = GameObject.Find("Main Camera").transform;
					loadU.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
					loadU.transform.localEulerAngles = Vector3.zero;
					
					//pornim camera in roatatie
					GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled = true;
					
					//detruim ecranul de Loading
					Destroy(GameObject.Find("Loading(Clone)"));
					
					// The Intro overlay is only added when firstTime is exactly 1.
					if(generalScript.firstTime == 1){
						GameObject loadIntro = Instantiate(Resources.Load("Intro")) as GameObject;
						loadIntro.transform.parent = GameObject.Find("Main Camera").transform;
						loadIntro.transform.localPosition = Vector3.zero;
						loadIntro.transform.localEulerAngles = Vector3.zero;
						//nu se poate deschide interfata de upgrade pana nu se inchide tutorialul
						generalPlay.interfataDeschisa = true;
					}
					
					//curatare memoria
					Resources.UnloadUnusedAssets();
					
					//reclama de sus
					Invoke("reclamaTopCenter", 1f);
				}
				//daca se apasa de pe TitleScreen butonul "PlaySelect", incarca interfata "CarSelect"
				if(generalPlay.buttonPress == "PlaySelect"){
						
					Destroy(GameObject.Find(generalScript.currentInterface + "(Clone)"));	
					// SelectBike is not parented to the camera. It is removed by its clone name in
					// the Back branch.
					Instantiate(Resources.Load("SelectBike"));
					
					GameObject loadSelect = Instantiate(Resources.Load("CarSelect")) as GameObject;
					loadSelect.transform.parent = GameObject.Find("Main Camera").transform;
					loadSelect.transform.localPosition = Vector3.zero;
					loadSelect.transform.localEulerAngles = Vector3.zero;
					
					//schimba interfata curenta in Select
					generalScript.currentInterface = "CarSelect";
					//detruim ecranul de Loading
					Destroy(GameObject.Find("Loading(Clone)"));
					//curatare memoria
					Resources.UnloadUnusedAssets();
				}
				//daca se apasa de pe TitleScreen butonul "Back", incarca interfata anterioara
				if(generalPlay.buttonPress == "Back"){
					// Back from CarSelect rebuilds Upgrade in place. Back from any other interface
					// rebuilds the title screen.
					if(generalScript.currentInterface == "CarSelect"){
						Destroy(GameObject.Find(generalScript.currentInterface + "(Clone)"));
						Destroy(GameObject.Find("SelectBike(Clone)"));
						//schimba interfata curenta in Upgrade
						generalScript.currentInterface = "Upgrade";
						//instantiaza interfata Upgrade
						GameObject loadU = Instantiate(Resources.Load("Upgrade")) as GameObject;
						GameObject loadUD = Instantiate(Resources.Load("UpgradeDecor")) as GameObject;
						loadU.transform.parent = GameObject.Find("Main Camera").transform;
						loadU.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
						loadU.transform.localEulerAngles = Vector3.zero;
						//detruim ecranul de Loading
						Destroy(GameObject.Find("Loading(Clone)"));
					}else{
					
						AdvertisementManager.CloseBannerAds();
						// The loading screen stays up for 3 more seconds while the title is
						// rebuilt, then showTitle removes it.
						Invoke("showTitle", 3f);
						
						Destroy(GameObject.Find(generalScript.currentInterface + "(Clone)"));
						// UpgradeDecor is never stored in currentInterface, so it has to be
						// destroyed by its own clone name.
						Destroy(GameObject.Find("UpgradeDecor(Clone)"));
						//schimba interfata curenta in TitleScreen
						generalScript.currentInterface = "TitleScreen";
						//instantiaza interfata TitleScreen
						Instantiate(Resources.Load("Title"));
						// This camera pose is repeated in OnLevelWasLoaded. Keep both copies
						// identical, or the title view shifts depending on the path taken.
						GameObject.Find("Main Camera").transform.position = new Vector3(-2.268342f, 0.4539960f, 1.232891f);
						GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(12.93f ,0f, 0.4361972f);
						
						GameObject loadTitleScreen = Instantiate(Resources.Load("TitleScreen")) as GameObject;
						loadTitleScreen.transform.parent = GameObject.Find("Main Camera").transform;
						loadTitleScreen.transform.localPosition = Vector3.zero;
						loadTitleScreen.transform.localEulerAngles = Vector3.zero;
						
						//porneste smooth camera
						GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled = true;
						//opreste camera
						GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled = false;
						
						//reclama
						Invoke("reclamaTopCenter", 1f);

						}
						
					//curatare memoria
					Resources.UnloadUnusedAssets();
				}
				
			}else{
				//daca s-a apasat "RestartLevel" din interfata de Pause, incarca Level1
				if (generalPlay.buttonPress == "RestartLevel"){
					//incarca Level1
					Application.LoadLevel("Level1");
					//dezactiveaza din nou butonul de restart
					generalPlay.buttonPress = "Pressed";
				}else if(generalPlay.buttonPress == "Start"){
					//inchidem reclama
					AdvertisementManager.CloseBannerAds();
					//SAVE Upgrade
					SaveUpgrades();
					// The upgrade levels and spending are written to PlayerPrefs before the scene
					// changes.
					Application.LoadLevel("Level1");
				}else{
					//incarca Level1
					Application.LoadLevel("Level1");
				}
				
				// playButton is reset on every branch, so the next call takes the menu path unless
				// something sets it again.
				generalPlay.playButton = false;
				
				//curatare memoria
				Resources.UnloadUnusedAssets();
			}
		}
	}
	
	/// <summary>
	/// Unity calls this after each scene load with the build index. Index 1 gets the menu setup;
	/// any other index gets the game music.
	/// </summary>
	private void OnLevelWasLoaded (int iLevel) {
	//daca s-a incarcat LEVEL 1
		if(iLevel == 1){
			//daca interfata anterioara este TitleScreen(Clone)
			if(generalScript.currentInterface == "TitleScreen(Clone)"){
				//schimba interfata curenta in TitleScreen
				generalScript.currentInterface = "TitleScreen";
				//instantiaza interfata TitleScreen
				Instantiate(Resources.Load("Title"));
				
				GameObject.Find("Main Camera").transform.position = new Vector3(-2.268342f, 0.4539960f, 1.232891f);
				GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(12.93f ,0f, 0.4361972f);
				
				GameObject loadTitleScreen = Instantiate(Resources.Load("TitleScreen")) as GameObject;
				loadTitleScreen.transform.parent = GameObject.Find("Main Camera").transform;
				loadTitleScreen.transform.localPosition = Vector3.zero;
				loadTitleScreen.transform.localEulerAngles = Vector3.zero;
				//porneste muzica de joc
				soundManager.AddLoopSound("MenuSound", true, 1.0f, true);
				//oprire forteaza muzica
				if(generalPlay.stopMusic == 1){
					soundManager.stopLoopSounds();
				}
				
				//opreste camera
				GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled = true;
				GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled = false;
			}else{
				//reclama
				Invoke("reclamaTopCenter", 1f);
				//in caz contrar instantiaza interfata de Upgrade
				generalScript.currentInterface = "Upgrade";
				GameObject loadU = Instantiate(Resources.Load("Upgrade")) as GameObject;
				GameObject loadUD = Instantiate(Resources.Load("UpgradeDecor")) as GameObject;
				loadU.transform.parent = GameObject.Find("Main Camera").transform;
				loadU.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
				loadU.transform.localEulerAngles = Vector3.zero;
				//porneste muzica de menu
				soundManager.AddLoopSound("MenuSound", true, 1.0f, true);
				//oprire forteaza muzica
				if(generalPlay.stopMusic == 1){
					soundManager.stopLoopSounds();
				}
				
			}
		}else{
			//porneste muzica de joc
			soundManager.AddLoopSound("GameSound", true, 1.0f, true);
			
			//oprire forteaza muzica
			if(generalPlay.stopMusic == 1){
				soundManager.stopLoopSounds();
			}
		}
		
		//condtiia pentru pauza
		generalScript.pausePress = false;
	}
	
	//salvam toate upgrade-urile pentru viitorul joc
	private void SaveUpgrades () {
		//salvam upgrade-urile
		PlayerPrefs.SetInt("caroserieUpgrade", generalScript.caroserieUpgrade);
		// These keys must match the ones used to read the values back. PlayerPrefs.Save is not
		// called here; Unity writes pending prefs when the application quits.
		PlayerPrefs.SetInt("motorUpgrade", generalScript.motorUpgrade);
		PlayerPrefs.SetInt("combustibilUpgrade", generalScript.combustibilUpgrade);
    	PlayerPrefs.SetInt("rotiUpgrade", generalScript.rotiUpgrade);
		//salvam cat am cheltuit
		PlayerPrefs.SetInt("totalCoinsForSpent", generalScript.totalCoinsForSpent);
	}
	
	private void OnApplicationPause(bool stare){
	}
}
