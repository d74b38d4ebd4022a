/*
 * Keeps one interstitial ad alive across scenes, loading it for iOS or Android and showing it on
 * request or as soon as it loads. PreloadAd destroys any earlier ad, builds a request and starts
 * loading, and can hook Interstitial_AdLoaded to show the ad once it arrives. Each show also hooks
 * Interstitial_AdClosed, which throws the closed ad away and preloads a fresh one without showing
 * it. Loading starts from Awake when PreloadAdOnStart is set, and again whenever scene index 1
 * loads.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdModController : MonoBehaviour
{
	public bool PreloadAdOnStart;
	InterstitialAd interstitial;
	/// <summary>
	/// Set true after any Show in this class and never reset here, so it only records that at least
	/// one ad was shown.
	/// </summary>
	public bool hasBeenShown = false;
	public string Android_id;
	public string Ios_id;

	private void Awake()
	{
		// The ad and its event handlers live on this object, so it must survive scene loads for a
		// pending load or close to reach its handler.
		DontDestroyOnLoad(gameObject);
		
		if(PreloadAdOnStart == true)
		{
			PreloadAd(false);
		}
	}

	/// <summary>
	/// Reads the device's android_id setting through JNI via the current activity's content
	/// resolver, so it only works on an Android player.
	/// </summary>
	string getAndroidId()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject> ("getContentResolver");
		AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
		return secure.CallStatic<string> ("getString", contentResolver, "android_id");
	}

	public void PreloadAd(bool autoShow)
	{
        // Every platform other than the iPhone player, including the editor, uses Android_id.
        string id =Application.platform == RuntimePlatform.IPhonePlayer ? Ios_id : Android_id;
		// Only one interstitial is held, so an earlier one is destroyed before the field points at
		// the new ad.
		if (interstitial!=null)
			interstitial.Destroy ();


    interstitial = new InterstitialAd(id);

			AdRequest.Builder builder = new AdRequest.Builder ();
			// Debug builds on Android register this device as a test device using its Android ID.
			if (Debug.isDebugBuild && Application.platform == RuntimePlatform.Android) {
				builder.AddTestDevice (getAndroidId ());
			}
			AdRequest request = builder.Build ();
			interstitial.LoadAd(request);

			if (autoShow == true) {
				//subscribing to event to show ad when loaded
				interstitial.AdLoaded += Interstitial_AdLoaded;
			}


	}

	public void TryShow()
	{
		if (interstitial.IsLoaded()) {
			interstitial.AdClosed+= Interstitial_AdClosed;
			interstitial.Show();
			hasBeenShown = true;
		}
	}

	public bool HasBeenShown{ 
		get{ 
			return hasBeenShown;
		}
	}

	public void TryLoadAndShow()
	{

		if (interstitial.IsLoaded()) {
			interstitial.AdClosed+= Interstitial_AdClosed;
			interstitial.Show();
			hasBeenShown = true;
		} else {
			//subscribing to event to show ad when loaded
			interstitial.AdLoaded -= Interstitial_AdLoaded;
			interstitial.AdLoaded += Interstitial_AdLoaded;
		}
	}

	void OnLevelWasLoaded(int level)
	{
		// Only build index 1 starts a preload; other scenes keep whatever ad is already held.
		if(level == 1)
		{
			PreloadAd(false);
		}
	}

	void Interstitial_AdLoaded (object sender, EventArgs e)
	{
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			hasBeenShown = true;
		}
		// Subscribed even when IsLoaded is false and no ad was shown.
		interstitial.AdClosed+= Interstitial_AdClosed;

	}

	/// <summary>
	/// Destroying and reloading with autoShow false means a later TryShow finds a fresh ad without
	/// showing it right away.
	/// </summary>
	void Interstitial_AdClosed (object sender, EventArgs e)
	{
		interstitial.Destroy();
		PreloadAd(false);
	}


}
