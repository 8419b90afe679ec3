/*
 * Keeps one persistent ad controller across scene loads and drives a bottom banner and
 * interstitials. FullScreenAds counts calls in PlayerPrefs and shows an interstitial on every
 * count-th call, requesting a fresh one the call before. The banner shows itself as soon as it
 * loads, and the other callbacks only log.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdsController : MonoBehaviour {

	private BannerView bannerView;
	private InterstitialAd interstitial;

	private int adscounter;
	
	/// <summary>
	/// GameObject.Find looks up an object by name, so an earlier controller left by
	/// DontDestroyOnLoad makes the new copy destroy itself.
	/// </summary>
	void Awake(){ //keep single ads controller on scene
		GameObject AC = GameObject.Find("AdsController");
		if (AC != null && AC != gameObject) {
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);

	}

	void Start () {
		RequestInterstitial ();
	
	}
	

	/// <summary>
	/// With count 3, the stored counter becomes 1, then 2 (a new request is made), then 3, which
	/// resets it to 0 and shows the ad. The counter survives restarts.
	/// </summary>
	public void FullScreenAds(int count){ // show ads every count'th scene load
		// Count 1 shows an ad on every call. The preload never fires then, because the counter is
		// at least 1 when compared with 0.
		if (count <= 0) count = 1;
		adscounter = PlayerPrefs.GetInt("adscounter");
		adscounter ++;
		PlayerPrefs.SetInt("adscounter",adscounter);
		
		if (adscounter == count - 1) { // for cache 
			RequestInterstitial ();
		}
		
		if (adscounter >= count) {
			adscounter = 0;
			PlayerPrefs.SetInt("adscounter",adscounter);
		}
		
		if (adscounter == 0) {
			ShowInterstitial ();
			Debug.Log("ADMOB: Time to show ads");
		}
		
	}
	

	/// <summary>
	/// The view and its handlers are created only once, but every call loads a new ad into it.
	/// </summary>
	public void RequestBanner(){ //banner for main menu

		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

		if (bannerView == null) {
			bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
			bannerView.AdLoaded += HandleAdLoaded;
			bannerView.AdFailedToLoad += HandleAdFailedToLoad;
			bannerView.AdOpened += HandleAdOpened;
			bannerView.AdClosing += HandleAdClosing;
			bannerView.AdClosed += HandleAdClosed;
			bannerView.AdLeftApplication += HandleAdLeftApplication;
		}
		bannerView.LoadAd(createAdRequest());
	}

	public void ShowBanner(){
		if (bannerView != null) bannerView.Show();
	}

	public void CloseBanner(){
		if (bannerView != null) bannerView.Hide();
	}

	/// <summary>
	/// Each call destroys the InterstitialAd that was held, then builds a new one and attaches
	/// handlers to it.
	/// </summary>
	public void RequestInterstitial(){ // request interstitial video

		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		if (interstitial != null) interstitial.Destroy();
		interstitial = new InterstitialAd(adUnitId);
		
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		
		interstitial.LoadAd(createAdRequest());
	}

	
	private AdRequest createAdRequest() // create add instance object
	{
		return new AdRequest.Builder().Build();
	}

	/// <summary>
	/// If nothing has loaded yet, the ad is skipped for this cycle and the counter still resets.
	/// </summary>
	public void ShowInterstitial(){ //show interstitial video
		if (interstitial.IsLoaded()) interstitial.Show();
		else {
			print ("Interstitial is not ready yet.");
		}
	}
	
	// callbacks
	
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		// Showing on load makes a banner appear without a separate ShowBanner call.
		bannerView.Show();
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	// callbacks
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}

}
