// Stand-in for the ad service: shows no ads, and every rewarded video is watched to the end.
using System;

public enum RewardedAdResult { Finished, Failed }

public class AdsManager
{
	public static AdsManager defaultManager = new AdsManager();

	public void ShowVictoryAd() { }
	public void ShowFailureAd() { }
	public void ShowPauseAd() { }

	public bool isUnityRewardedVideoAvailable()
	{
		return true;
	}

	public void ShowUnityRewardedVideo(Action<RewardedAdResult> callback)
	{
		callback(RewardedAdResult.Finished);
	}
}
