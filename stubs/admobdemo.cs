// Stand-in for the ad plug-in's script: there is no ad service. Loading makes an ad ready at once,
// showing one prints it and uses it up. The state is static, so it outlives scene loads as the ad
// SDK's does.
using UnityEngine;

public class admobdemo : MonoBehaviour {

	static bool interstitial;
	static bool rewardedVideo;

	public void loadInterstitial () {
		interstitial = true;
	}

	public void showInterstitial () {
		interstitial = Show ("interstitial", interstitial);
	}

	public void loadRewardedVideo () {
		rewardedVideo = true;
	}

	public void showRewardedVideo () {
		rewardedVideo = Show ("rewarded video", rewardedVideo);
	}

	public bool checkIfRewaededVideoIsReady () {
		return rewardedVideo;
	}

	static bool Show (string ad, bool loaded) {
		Debug.Log (loaded ? "ad shown: " + ad : "ad not loaded: " + ad);
		return false;
	}
}
