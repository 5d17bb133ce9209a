// Stand-in for the mobile ads service (not its SDK): no ad is fetched or shown. An ad "loads" at
// once where its ad unit id is not empty, and showing it uses it up.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = !string.IsNullOrEmpty(adUnitId); }

		public bool IsLoaded() => loaded;

		public void Show() {
			UnityEngine.Debug.Log("ad shown: " + adUnitId);
			loaded = false;
		}
	}
}
