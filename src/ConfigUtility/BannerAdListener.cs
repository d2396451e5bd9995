/*
 * Receives the Java banner view callbacks through AndroidJavaProxy and raises matching C# events
 * with empty arguments. Each Java argument is ignored, and an event with no subscribers is
 * skipped.
 */
using System;
using UnityEngine;
using AdUtility;
namespace ConfigUtility
{
	public class BannerAdListener : AndroidJavaProxy,IBannerAdListener
	{
		public event EventHandler<EventArgs> OnSuccess;
		public event EventHandler<EventArgs> OnFailure;
		public event EventHandler<EventArgs> OnClick;
		
		/// <summary>
		/// The interface name must match the Java listener so that its callbacks reach these
		/// methods by name.
		/// </summary>
		public BannerAdListener():base("com.utility.ad.view.AdViewListener"){}
		public void onSuccess(AndroidJavaObject interstitialAd)
		{
			Debug.Log("banner ad loaded");
			if (OnSuccess != null) {
				OnSuccess(this, EventArgs.Empty); 
			}
		}
		public void onFailure(AndroidJavaObject interstitialAd)
		{
			if (OnFailure != null) {
				OnFailure(this, EventArgs.Empty); 
			}
		}
		public void onClick(AndroidJavaObject interstitialAd)
		{
			if (OnClick != null) {
				OnClick(this, EventArgs.Empty); 
			}
		}
	}

}
