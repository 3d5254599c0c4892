using UnityEngine;

/*
 * Shows and closes the banner ads (AdmobAd)
 */
public class AdvertisementManager : MonoBehaviour
{
	public static bool showBannerAdd;
	//nicio reclama pe tot ecranul nu e deschisa
	public bool fullAdClose = true;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	public void ShowBannerAds(string adUnit, AdmobAd.BannerAdType tipBanner, AdmobAd.AdLayout pozitie, int x, int y)
	{
		AdmobAd.ShowBanner(adUnit, tipBanner, pozitie, x, y);
		showBannerAdd = true;
	}
	
	public static void CloseBannerAds()
	{
		AdmobAd.HideBanner();
		showBannerAdd = false;
	}
}
