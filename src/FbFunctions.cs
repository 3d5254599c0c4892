using UnityEngine;
using Facebook;

/*
 * Facebook calls: initialises the SDK and posts to the feed; the result goes out through FbEvents
 */
public class FbFunctions : MonoBehaviour
{
	public static string logMessage = "";
	private string playLink = "https://play.google.com/store/apps/details?id=com.torlevik.truckontherun";
	
	void Awake()
	{
		FB.Init(OnInitComplete);
	}
	
	private void OnInitComplete()
	{
		logMessage += "\n FB.Init complete";
	}
	
	public void CallFBFeed()
	{
		string descriere = "Endless off-road racing paths";
		//share de pe ecranul de statistici: cu cea mai buna distanta
		if(ButtonsManager.shareScore)
		{
			descriere = "My best distance is " + GeneralScript.bestRecordDistance + "m";
			ButtonsManager.shareScore = false;
		}
		FB.Feed(playLink, "Truck on the Run", descriere, FeedCallback);
	}
	
	private void FeedCallback(FBResult result)
	{
		if(result.Error != null)
		{
			FbEvents.errorMessage(result.Error);
		}
		else
		{
			FbEvents.shareSuccess();
		}
	}
}
