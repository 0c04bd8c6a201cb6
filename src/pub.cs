/*
 * Loads an interstitial ad at startup and shows it when loadpub is set. Start builds the ad with a
 * fixed unit id, requests it and subscribes six handlers. AdLoaded only prints, while the other
 * five print and destroy the ad. Update waits until the flag is set and the ad reports loaded,
 * then shows it, clears the flag and requests the next ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class pub : MonoBehaviour {

	private InterstitialAd interstitial ;
	private AdRequest request ;
	/// <summary>
	/// Static, so any script can ask for an ad without a reference to this component. A request
	/// made before the ad has loaded stays pending until Update finds it loaded.
	/// </summary>
	public static bool loadpub = false;
	// Use this for initialization
	void Start () {
		interstitial = new InterstitialAd("ca-app-pub-0000000000000000/0000000000") ;
		// Create an empty ad request.
		request = new AdRequest.Builder().Build() ;
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		interstitial.AdLoaded += HandleAdLoaded ;
		interstitial.AdFailedToLoad += HandleAdFailedToLoad ;
		interstitial.AdOpened += HandleAdOpened ;
		interstitial.AdClosing += HandleAdClosing ;
		interstitial.AdClosed += HandleAdClosed ;
		interstitial.AdLeftApplication += HandleAdLeftApplication ;
	}
	public void HandleAdLoaded(object sender , System.EventArgs args){
		print ("HandleAdLoaded event received.") ;
	}
	public void HandleAdFailedToLoad(object sender , AdFailedToLoadEventArgs args){
		print ("Interstitial Failed to load: "+args.Message) ;
		interstitial.Destroy() ;
	}
	public void HandleAdOpened(object sender , System.EventArgs args){
		print ("HandleAdLoaded event received.") ;
		interstitial.Destroy() ;
	}
	public void HandleAdClosing(object sender , System.EventArgs args){
		print ("HandleAdLoaded event received.") ;
		interstitial.Destroy() ;
	}
	public void HandleAdClosed(object sender , System.EventArgs args){
		print ("HandleAdLoaded event received.") ;
		interstitial.Destroy() ;
	}
	public void HandleAdLeftApplication(object sender , System.EventArgs args){
		print ("HandleAdLoaded event received.") ;
		interstitial.Destroy() ;
	}
	// Update is called once per frame
	void Update () {
		if(loadpub && interstitial.IsLoaded()) {
			interstitial.Show();
			loadpub = false ;
			request = new AdRequest.Builder().Build() ;
			// Load the interstitial with the request.
			interstitial.LoadAd(request);

		}
	}
}
