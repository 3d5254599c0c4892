/*
 * Provides a test screen for the ad SDK. Start starts the SDK with the inspector-set id and
 * registers display listeners for interstitial, incentivized and video ads. Each listener appends
 * the reported state to message. OnGUI draws that text and a grid of buttons that show, hide,
 * fetch and play ads under the "default" tag. A play button appears only once its ad type reports
 * availability, so a fetch has to succeed first.
 */
using UnityEngine;

public class Heyzaptest : MonoBehaviour {

	
	/// <summary>
	/// The text starts as "null", listener output is appended to it, and the Clear button empties
	/// it.
	/// </summary>
	private string message = "null";
	
	private float screenWidth;
	private float screenHeight;
	private bool reward;
	
	public string heyZapId ;

	void  Start () {
		
		// The division is done on integers before conversion to float: a width of 1023 gives 255.
		// Each button cell is a quarter of the screen wide and a tenth of it tall.
		screenWidth = Screen.width /4;
		screenHeight = Screen.height/10;
		HeyzapAds.start(heyZapId, HeyzapAds.FLAG_NO_OPTIONS);
		
		// Each listener prefixes a newline, so every state change appears on its own line of the
		// label.
		HZVideoAd.AdDisplayListener videoDidDisplay  = (adState, adTag)=>
		{
			
			message += "\n in listener video "+adState;
		};
		
		HZInterstitialAd.AdDisplayListener  interstitialDidDisplay  = (adState, adTag)=>
		{
		
			message += "\n listener interstitial "+adState;
		};
		
		HZIncentivizedAd.AdDisplayListener  rewardedDidDisplay  = (adState, adTag)=>
		{
		
		
			message += "\n in listener reward "+adState;
			
			if (adState.Equals ("show") )
			{
				
			} 

			if (adState.Equals("hide") )
			{
				
			}

			if (adState.Equals("click") )
			{
				
			}

			if (adState.Equals("failed") )
			{
				
			}

			if (adState.Equals("available") )
			{
				
			}

			if (adState.Equals("fetched_failed") )
			{
				
			}

			// Among the states compared, only a completed incentivized view logs and records the
			// reward.
			if (adState.Equals("incentivized_result_complete") )
			{
				 Debug.Log("Give me the reward!!!");
				message+= "\n I have the reward";
			}

			if (adState.Equals("incentivized_result_incomplete") )
			{
               
			}
		
			
		};	

		
		
		
		HZInterstitialAd.setDisplayListener(interstitialDidDisplay);
		
		HZIncentivizedAd.setDisplayListener(rewardedDidDisplay);
		
		HZVideoAd.setDisplayListener(videoDidDisplay);
	}
	
	
	
	void OnGUI()
	{
		GUI.Label( new Rect(0.0f,0.0f, Screen.width, Screen.height), message);
		
		if( GUI.Button(new Rect(0.0f, 0.0f,screenWidth,screenHeight), "Show Interstitioal"))
		{
			HZInterstitialAd.show("default");	
		}
		
		if( GUI.Button(new Rect(screenWidth, 0.0f,screenWidth,screenHeight), "Hide Interstitioal"))
		{
		   HZInterstitialAd.hide();
		}
		
		if( GUI.Button(new Rect(0.0f, screenHeight, screenWidth, screenHeight), "Get Video"))
		{
			HZVideoAd.fetch("default");
		}
		
		// The && short-circuits, so the Play button is not drawn at all while no video is
		// available.
		if (HZVideoAd.isAvailable("default") && GUI.Button(new Rect(screenWidth, screenHeight, screenWidth, screenHeight), "Play Video"))
		{
			HZVideoAd.show("default");			
		}
		
		if( GUI.Button(new Rect(0.0f, 2f*screenHeight,screenWidth,screenHeight), "Get Reward"))
		{
		   HZIncentivizedAd.fetch("default");
		}
		
		if( HZIncentivizedAd.isAvailable("default") && GUI.Button(new Rect(screenWidth, 2f*screenHeight,screenWidth,screenHeight), "Play Video"))
		{
			HZIncentivizedAd.show("default");
		}
		
		// Column 3, row 9 places Clear in the bottom-right cell of the four-by-ten grid.
		if( GUI.Button(new Rect(screenWidth*3.0f,screenHeight*9.0f,screenWidth,screenHeight), "Clear"))
		{
			message = string.Empty;
		}
		
	}
	
	
	
	
}
