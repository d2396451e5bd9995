/*
 * The game's ad client: AD holds one and drives interstitials, banners and rewarded videos through
 * it. ConfigUtilityClient is the Android implementation. The three listeners are set by the
 * implementation and raise the ad callbacks as C# events.
 */
namespace ConfigUtility
{
	public abstract class IConfigUtilityClient
	{
		public IInterstitialAdListener interadListener;
		public IBannerAdListener bannerListener;
		public IRewardVideoAdListener rewardListener;

		public abstract void initialize();
		public abstract void LoadInterstitial();
		public abstract bool IsInterstitialLoaded(int placeid);
		public abstract bool ShowInterstitial(int placeid);
		public abstract void ShowBanner(int placeid, BannerPosition pos);
		public abstract void SetBannerVisibility(bool show);
		public abstract bool IsRewardLoaded();
		public abstract void LoadRewardVideo();
		public abstract bool ShowRewardAd();
		public abstract void CleanUp();
	}
}
