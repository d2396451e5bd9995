/*
 * Forwards the native interstitial listener's load, show, click and dismiss callbacks to the game
 * as C# events. Only onShow carries data: it packs the reported source and id into
 * AdLoadedEventArgs, and the other events get empty arguments. An event fires only when it has
 * subscribers.
 */
using System;
using UnityEngine;
using AdUtility;
namespace ConfigUtility
{
	public class InterstitialAdListener : AndroidJavaProxy,IInterstitialAdListener
	{
		public event EventHandler<EventArgs> OnSuccess;
		public event EventHandler<EventArgs> OnFailure;
		public event EventHandler<EventArgs> OnShow;
		public event EventHandler<EventArgs> OnClick;
		public event EventHandler<EventArgs> OnDismiss;
		
		public InterstitialAdListener():base("com.utility.ad.interstitial.InterstitialAdListener"){}
		public void onSuccess(AndroidJavaObject interstitialAd)
		{
			Debug.Log("inter ad loaded");
			if (OnSuccess != null) {
				OnSuccess(this, EventArgs.Empty); 
			}
		}
		public void onFailure(AndroidJavaObject interstitialAd)
		{
			Debug.Log("inter ad failed to load");
			if (OnFailure != null) {
				OnFailure(this, EventArgs.Empty); 
			}
		}
		/// <summary>
		/// The args object is built only when OnShow has a subscriber.
		/// </summary>
		public void onShow(AndroidJavaObject interstitialAd, string source, string id)
		{
			if (OnShow != null) {
    			AdLoadedEventArgs unityClassArgs = new AdLoadedEventArgs() {
      				Source = source,
					Id = id
    			};
				OnShow(this, unityClassArgs); 
			}
		}
		private void onClick(AndroidJavaObject interstitialAd)
		{
			if (OnClick != null) {
				OnClick(this, EventArgs.Empty); 
			}
		}
		public void onDismiss(AndroidJavaObject interstitialAd)
		{
			if (OnDismiss != null) {
				OnDismiss(this, EventArgs.Empty); 
			}
		}
	}
}
