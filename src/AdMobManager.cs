/*
 * Static wrapper around the Android AdMob plugin. Start picks the banner and interstitial ids
 * depending on whether the Prefabs/ChinaVersion resource loads, and Init registers the banner id
 * once. Show creates the banner on its first call and afterwards only unhides it.
 */
using UnityEngine;

public class AdMobManager : MonoBehaviour
{
	public AdMobManager()
	{
	}

	private static string	id = null;
	private static string	fullID;
	
	private void Start()
	{
		if ( null == Resources.Load( "Prefabs/ChinaVersion" ) )
		{
			id = "YOUR_ADMOB_BANNER_ID";
			fullID = "YOUR_ADMOB_INTERSTITIAL_ID";
		}
		else
		{
			id = "YOUR_CN_ADMOB_BANNER_ID";
			fullID = "YOUR_CN_ADMOB_INTERSTITIAL_ID";
		}
	}
	
	private static bool init = false;
	
	public static void Init() {
		if (init)
			return;

		// This passes whatever id holds at call time, so an instance's Start must already have run
		// for the id to be set.
		AdMobAndroid.init( id );
		init = true;
	}
	
	private static bool created = false;
	
	public static void CreateBanner() {
		AdMobAndroid.createBanner( id , AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
	}

	public static void Show() {
		if ( !created ) {
			CreateBanner();
			created = true;
		} else {
			AdMobAndroid.hideBanner(false);
		}
	}

	public static void Hide() {
		AdMobAndroid.hideBanner(true);
	}
	
	public static void RequestInterstitial() {
		AdMobAndroid.requestInterstital( fullID );
	}
	
	public static bool isInterstitialReady() {
		return AdMobAndroid.isInterstitalReady();
	}
	
	public static void DisplayInterstitial() {
		AdMobAndroid.displayInterstital();
	}
}
