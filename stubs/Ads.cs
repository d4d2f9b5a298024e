// Plain stand-ins for the ad SDKs (MoPub and SelteMex), which show no ads here: each call is printed
// and recorded so that the example shows it and the tests can check it. The SDK's network call is
// not rebuilt; the host calls the callbacks of GSSNetworkHandlerDelegate itself.
using System.Collections.Generic;
using UnityEngine;

public static class MoPubAds {
	public static string _interstitialOnGpEndId="interstitial-on-game-end";
	public static List<string> interstitials=new List<string>();
	public static bool bannerShown;

	public static void showAd(string adUnitId) {
		Debug.Log("MoPub: interstitial "+adUnitId);
		interstitials.Add(adUnitId);
	}

	public static void showBanner() {
		Debug.Log("MoPub: banner shown");
		bannerShown=true;
	}

	public static void hideBanner() {
		Debug.Log("MoPub: banner hidden");
		bannerShown=false;
	}
}

namespace SelteMex {
	public static class MelrovikAds {
		public static List<string> inits=new List<string>();

		public static void init(string data) {
			Debug.Log("MelrovikAds: init with "+(data ?? "null"));
			inits.Add(data);
		}
	}

	public abstract class GSSNetworkHandlerDelegate : MonoBehaviour {
		public abstract void NetworkCallFailure(string errorMsg);
		public abstract void NetworkCallSuccess(string data);
	}
}
