// Stand-in for the Google Mobile Ads interstitial service (GoogleMobileAds.Api): no ad is fetched or
// drawn. A load completes on the next frame, a shown ad closes on the frame after, and each step
// writes a line to the console naming the ad unit.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
	}

	public class InterstitialAd
	{
		readonly string unit;
		bool loaded, destroyed;
		public event EventHandler<EventArgs> AdLoaded, AdClosed;

		public InterstitialAd(string adUnitId) { unit = adUnitId; }
		void Say(string what) { Debug.Log("ad " + unit + ": " + what); }

		public void LoadAd(AdRequest request)
		{
			Say("requested");
			Player.NextFrame(() => {
				if (destroyed)
					return;
				loaded = true;
				Say("loaded");
				if (AdLoaded != null)
					AdLoaded(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded() { return loaded; }

		/// <summary>Shows only a loaded ad, which is then used up.</summary>
		public void Show()
		{
			if (!loaded || destroyed)
				return;
			loaded = false;
			Say("shown");
			Player.NextFrame(() => {
				if (destroyed)
					return;
				Say("closed");
				if (AdClosed != null)
					AdClosed(this, EventArgs.Empty);
			});
		}

		/// <summary>After this no event comes.</summary>
		public void Destroy()
		{
			if (!destroyed)
				Say("destroyed");
			destroyed = true;
		}
	}
}
