/*
 * Forwards the native rewarded-video listener's callbacks to the game as C# events, like
 * InterstitialAdListener: onReward raises OnFinishWithReward, onShow packs the reported source and
 * id into AdLoadedEventArgs, the others get empty arguments. An event fires only when it has
 * subscribers.
 */
using System;
using UnityEngine;
namespace ConfigUtility
{
	public class RewardedVideoAdListener : AndroidJavaProxy,IRewardVideoAdListener
	{
		public event EventHandler<EventArgs> OnSuccess;
		public event EventHandler<EventArgs> OnFailure;
		public event EventHandler<EventArgs> OnShow;
		public event EventHandler<EventArgs> OnFinishWithReward;
		public event EventHandler<EventArgs> OnClick;
		public event EventHandler<EventArgs> OnDismiss;

		public RewardedVideoAdListener():base("com.utility.ad.rewarded.RewardedVideoAdListener"){}
		public void onSuccess(AndroidJavaObject rewardedAd)
		{
			Debug.Log("reward ad loaded");
			if (OnSuccess != null) {
				OnSuccess(this, EventArgs.Empty); 
			}
		}
		public void onFailure(AndroidJavaObject rewardedAd)
		{
			Debug.Log("reward ad failed to load");
			if (OnFailure != null) {
				OnFailure(this, EventArgs.Empty); 
			}
		}
		public void onShow(AndroidJavaObject rewardedAd, string source, string id)
		{
			if (OnShow != null) {
				AdLoadedEventArgs unityClassArgs = new AdLoadedEventArgs() {
					Source = source,
					Id = id
				};
				OnShow(this, unityClassArgs); 
			}
		}
		public void onReward(AndroidJavaObject rewardedAd)
		{
			if (OnFinishWithReward != null) {
				OnFinishWithReward(this, EventArgs.Empty); 
			}
		}
		public void onClick(AndroidJavaObject rewardedAd)
		{
			if (OnClick != null) {
				OnClick(this, EventArgs.Empty); 
			}
		}
		public void onDismiss(AndroidJavaObject rewardedAd)
		{
			if (OnDismiss != null) {
				OnDismiss(this, EventArgs.Empty); 
			}
		}
	}
}
