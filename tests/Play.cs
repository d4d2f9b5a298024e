using UnityEngine;
using SelteMex;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// Clears what the stand-in engine and the scripts keep in static state, so each test starts as a
/// fresh run of the game.
/// </summary>
public abstract class Play {
	protected Play () {
		PlayerPrefs.DeleteAll();
		Time.timeScale=1f;
		Application.platform=RuntimePlatform.LinuxPlayer;
		MoPubAds.interstitials.Clear();
		MelrovikAds.inits.Clear();
		AndroidJavaObject.calls.Clear();
		Gizmos.lines.Clear();
		TimeController.levelCompl=false;
		TimeController.isGamePaused=false;
		GameDialogs.ads=false;
	}
}
