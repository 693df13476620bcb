/*
 * Sets up a platform SDK wrapper once and keeps it across scenes, exposing analytics, leaderboard
 * and ad controls. Start creates the core control and registers its events. It then creates the
 * leaderboard and analytics controls only when their flags are set, and finally loads interstitial
 * ads for each id in InterIds. When the SDK reports it has finished executing, an app view is
 * tracked and, if enabled, a banner ad is created and loaded. A dismissed interstitial is loaded
 * again at once, and a failed one after five seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SDK.Api;

public class SDKManager : MonoBehaviour
{
	public static SDKManager instance;

	public bool enableLeaderboard;
	public bool enableGA;
	public bool showBannerAds;

	public string[] InterIds;

	/// <summary>
	/// Null unless enableGA is set; TrackScreenView checks for that.
	/// </summary>
	SDK.Api.GAControl gaControl;
	public SDK.Api.GAControl GaControl { get { return gaControl; } }

	/// <summary>
	/// Null unless enableLeaderboard is set, in which case LbControl returns null.
	/// </summary>
	SDK.Api.LBControl lbControl;
	public SDK.Api.LBControl LbControl { get { return lbControl; } }

	SDK.Api.SDKControl sdkControl;
	SDK.Api.BannerAdControl bannerAdControl;
	SDK.Api.InterstitialAdControl interAdControl;

	/// <summary>
	/// When false, PrintTest shows no debug messages.
	/// </summary>
	public bool showTest = true;
	
	void Awake()
	{
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	void Start()
	{
		sdkControl = new SDK.Api.SDKControl ();
		sdkControl.SDKFinishedListener += HandleSDKFinished;
		sdkControl.SDKFinishedExcuteListener += HandleSDKFinishedExcute;
		sdkControl.SDKErrorListener += HandleSDKError;
		sdkControl.startSDK ();

		if (enableLeaderboard) {
			lbControl = new SDK.Api.LBControl ();
			lbControl.LBOnActivityResult += HandleLBActivityResult;
		}

		if (enableGA) {
			gaControl = new SDK.Api.GAControl ();
		}

		LoadIntersAds ();
	}

	public void TrackScreenView(string id)
	{
		if (gaControl != null) 
		{
			gaControl.trackScreenView (id);
		}
	}
	
	#region Inter Ad
	/// <summary>
	/// Each call builds a new interstitial control with fresh listeners and requests an ad for each
	/// id in order; an empty InterIds loads nothing.
	/// </summary>
	public void LoadIntersAds()
	{
		interAdControl = new SDK.Api.InterstitialAdControl ();
		interAdControl.setAdListener ();
		interAdControl.AdOpened += HandleAdOpened;
		interAdControl.AdFailed += HandleAdFailed;
		interAdControl.AdDismissed += HandleAdDismissed;

		for (int i = 0; i < InterIds.Length; i++) 
		{
			interAdControl.loadAd(InterIds[i]);
		}
	}
	#endregion

	#region Unity functions
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Exits through the SDK and disconnects the leaderboard only if it was created.
	/// </summary>
	public void Quit()
	{
		sdkControl.exitApp ();
		if (lbControl != null) 
		{
			lbControl.disConnect ();
		}
	}
	
	/// <summary>
	/// Passes the id straight to the interstitial control, which exists only after LoadIntersAds
	/// has run, as it does in Start.
	/// </summary>
	public void ShowAds(string id)
	{
		interAdControl.showAd (id);
	}

	#endregion

	#region SDK Events
	public void HandleSDKFinished(object sender, System.EventArgs args)
	{
		PrintTest ("HandleSDKFinished event received.");
	}

	/// <summary>
	/// Unlike PrintTest, this shows its message through the SDK even when showTest is false.
	/// </summary>
	public void HandleSDKFinishedExcute(object sender, System.EventArgs args)
	{
		sdkControl.showTest ("HandleSDKFinishedExcute event received.");
		
		if (gaControl != null) 
		{
			gaControl.trackAppView();
		}
		
		if (showBannerAds) 
		{
			bannerAdControl = new BannerAdControl();
			bannerAdControl.setBannerAdListener();
			bannerAdControl.AdOpened += HandleBannerAdOpened;
			bannerAdControl.AdFailed += HandleBannerAdFailed;
			bannerAdControl.AdDismissed += HandleBannerAdDismissed;
			bannerAdControl.AdLoaded += HandleBannerAdLoaded;
			bannerAdControl.loadBannerAd();
		}
	}

	public void HandleSDKError(object sender, System.EventArgs args)
	{
		PrintTest ("HandleSDKError event received.");
	}
	#endregion

	#region LeaderBoard event
	public void HandleLBActivityResult(object sender, SDK.Api.LBListenerEventAgr args)
	{
		lbControl.onActivityResult (args.requestCode,args.requestResult);
	}
	#endregion

	#region BannerAd Event
	public void HandleBannerAdOpened(object sender, System.EventArgs args)
	{
	}
	
	public void HandleBannerAdFailed(object sender, SDK.Api.AdListenerEventAgr args)
	{
	}
	
	public void HandleBannerAdDismissed(object sender, System.EventArgs args)
	{
	}
	
	public void HandleBannerAdLoaded(object sender, System.EventArgs args)
	{
	}

	/// <summary>
	/// Creates a banner control lazily when none exists yet; a control made here has no listeners
	/// attached.
	/// </summary>
	public SDK.Api.BannerAdControl getBannerAdControl()
	{
		if (bannerAdControl == null) 
		{
			bannerAdControl = new BannerAdControl();
		}
			
		return bannerAdControl;
	}
	#endregion

	#region InterstitialAd Event
	public void HandleAdOpened(object sender, SDK.Api.AdListenerEventAgr args)
	{
		PrintTest ("HandleAdOpened event received.");
	}
	
	/// <summary>
	/// The failed ad's id in args.param is retried after a 5 s coroutine delay.
	/// </summary>
	public void HandleAdFailed(object sender, SDK.Api.AdListenerEventAgr args)
	{
		StartCoroutine (LoadAds (args.param));
		PrintTest("HandleAdFailed event received.");
	}
	
	/// <summary>
	/// Requests the same ad id again straight away, so it is loaded for a later show.
	/// </summary>
	public void HandleAdDismissed(object sender, SDK.Api.AdListenerEventAgr args)
	{
		LoadInterAds (args.param);
		PrintTest ("HandleAdDismissed event received.");
	}

	IEnumerator LoadAds(string param)
	{
		yield return new WaitForSeconds (5f);
		LoadInterAds (param);
	}

	/// <summary>
	/// Skips the request when no interstitial control exists.
	/// </summary>
	void LoadInterAds(string param)
	{
		if (interAdControl != null) 
		{
			interAdControl.loadAd (param);
		}
	}
	#endregion

	void PrintTest(string mess)
	{
		if (showTest)
			sdkControl.showTest (mess);
	}
}
