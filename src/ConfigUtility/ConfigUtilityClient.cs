/*
 * Drives a native Android ad manager through JNI to serve the game's ad interface. initialize must
 * run first. It gets the current activity and gives the utility library a JSON ad configuration
 * built in code, along with two parsers. It then creates the interstitial handle and the banner
 * view, and posts the manager's lifecycle calls to the UI thread. Load calls post their work and
 * return at once, and their results arrive through the listener objects. Query, show and cleanup
 * calls post their work, then block on the shared reset event until the UI thread has stored the
 * result.
 */
using System.Threading;
using UnityEngine;
using AdUtility;
namespace ConfigUtility
{
	internal class ConfigUtilityClient : IConfigUtilityClient
	{
		AndroidJavaClass admanager;
		AndroidJavaObject interad;
		BannerSize preferedBannerSize;
		AndroidJavaObject adview;
		/// <summary>
		/// Starts signaled. Each blocking call resets it before posting and the posted action sets
		/// it, so WaitOne returns only after the native result has been written. One event serves
		/// every blocking call.
		/// </summary>
		ManualResetEvent _mre = new ManualResetEvent(true);
		public ConfigUtilityClient()
		{
			// Banner_Smart stays in force unless setPreferedBannerSize is called before
			// initialize, because the size is read only once, in initialAdManager.
			preferedBannerSize = BannerSize.Banner_Smart;
		}
		public void setPreferedBannerSize(BannerSize size)
		{
			preferedBannerSize = size;
		}
		/// <summary>
		/// The configuration library is set up before the ad manager, and both use the same
		/// activity.
		/// </summary>
		override public void initialize()
		{
			// Turns off the JNI helper's debug logging.
			AndroidJNIHelper.debug = false;
			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			initialConfigUtility(activity);
			initialAdManager(activity);
		}
		/// <summary>
		/// Builds {"ad":{"banner":{...},"inter":{...},"_rewarded":{...}}}, where each section has
		/// type "priority" and an "ad" list with one typed entry carrying the matching AD id. The
		/// keys "banner" and "inter" are the same names passed to the manager later for the banner
		/// view, the interstitial handle and showInterAd.
		/// </summary>
		private string getLocalConfig()
		{
			JSONObject js = new JSONObject();
			JSONObject item = new JSONObject();
			item.AddField("type","google");
			item.AddField("id",AD.banner_id);
			js.Add(item);
			JSONObject banner=new JSONObject();
			banner.AddField("type","priority");
			banner.AddField("ad",js);

			// js and item get new objects here rather than being cleared, so each section keeps
			// its own list.
			js = new JSONObject();
			item = new JSONObject();
			item.AddField("type","google");
			item.AddField("id",AD.full_id);
			js.Add(item);
			JSONObject interad=new JSONObject();
			interad.AddField("type","priority");
			interad.AddField("ad",js);

			js = new JSONObject();
			item = new JSONObject();
			item.AddField("type","google");
			item.AddField("id",AD.reward_id);
			js.Add(item);
			JSONObject reward=new JSONObject();
			reward.AddField("type","priority");
			reward.AddField("ad",js);

			JSONObject ad = new JSONObject();
			ad.AddField("banner",banner);
			ad.AddField("inter",interad);
			ad.AddField("_rewarded",reward);

			JSONObject config = new JSONObject();
			config.AddField("ad",ad);
			// Logs the whole configuration text before returning it.
			Debug.Log(config.ToString());
			return config.ToString();
		}
		private void initialConfigUtility(AndroidJavaObject activity)
		{
			AndroidJavaClass ac = new AndroidJavaClass("com.utility.ConfigUtility");
			AndroidJavaObject cu = ac.CallStatic<AndroidJavaObject>("getInstance");
			// A Java list holding the two parser objects, in the order they are added.
			AndroidJavaObject parsers = new AndroidJavaObject("java.util.ArrayList");
			AndroidJavaObject googleparser = new AndroidJavaObject("com.utility.ad.google.GoogleAdAdParser");
			AndroidJavaObject priorityparser = new AndroidJavaObject("com.utility.ad.parser.PriorityAdParser");
			parsers.Call<bool>("add",googleparser);
			parsers.Call<bool>("add",priorityparser);
			// Passes the activity, a host string, the local configuration text and the parser
			// list.
			cu.Call("initialize",activity,"config-host.example",getLocalConfig(),parsers);
		}
		private void initialAdManager(AndroidJavaObject activity)
		{

			admanager = new AndroidJavaClass("com.utility.ad.AdManager");
			// The cast sends the enum's underlying integer value to the Java side.
			admanager.CallStatic("setPreferedBannerSize",(int)preferedBannerSize);
			interadListener = new InterstitialAdListener();
			bannerListener = new BannerAdListener();
			rewardListener = new RewardedVideoAdListener();


			interad = admanager.CallStatic<AndroidJavaObject>("getInterstitialAd","inter");
			// The "banner" key and the integer 2 are passed to the banner view's constructor
			// unchanged.
			adview = new AndroidJavaObject("com.utility.unity.plugin.AdViewClient","banner",activity, 2);
			// These lifecycle calls are posted, not awaited, so they may run after initialize has
			// returned.
			activity.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
				admanager.CallStatic("onCreate",activity);
				admanager.CallStatic("onStart",activity);
				admanager.CallStatic("onResume",activity);
			}));
		}
		
		override public void LoadInterstitial()
		{
			// Before initialize has run, this does nothing, and the listener reports nothing.
			if(interad!=null)
			{
				AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
				activity.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
					interad.Call("load",interadListener);
				}));
			}			
		}
		override public bool IsInterstitialLoaded(int placeid)
		{
			if(interad == null)
			{
				Debug.Log("[AD]initial error");
				return false;
			}
			// Resetting before posting ensures a signal left over from an earlier call cannot
			// release the wait early.
			_mre.Reset();
			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			bool loaded = false;
			activity.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
				loaded = interad.Call<bool>("isLoaded");
				_mre.Set();
			}));
			// Blocks the calling thread until the UI-thread action has stored isLoaded into
			// loaded.
			_mre.WaitOne();
			return loaded;			
		}
		override public bool ShowInterstitial(int placeid)
		{
			if(interad == null)
			{
				Debug.Log("[AD]initial error");
				return false;
			}
			_mre.Reset();
			bool succ = false;
			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
				// The place id is forwarded together with the "inter" configuration key.
				succ = admanager.CallStatic<bool>("showInterAd","inter",placeid);
				_mre.Set();
			}));
			_mre.WaitOne();
			return succ;
		}

		/// <summary>
		/// Sets the position before loading. Both calls run on the calling thread, not through
		/// runOnUiThread.
		/// </summary>
		override public void ShowBanner(int placeid, BannerPosition pos)
		{
			adview.Call("setPosition",(int)pos);
			adview.Call("load",bannerListener);
		}
		override public void SetBannerVisibility(bool show)
		{
			adview.Call("setVisibility",show);
		}
		
		override public bool IsRewardLoaded()
		{
			_mre.Reset();
			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			bool loaded = false;
			activity.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
				loaded = admanager.CallStatic<bool>("isRewardAdLoaded");
				_mre.Set();
			}));
			_mre.WaitOne();
			return loaded;		
		}
		override public void LoadRewardVideo()
		{
			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
				// The same listener instance is passed on every load, so its subscribers get each
				// result.
				admanager.CallStatic("loadRewardAd",rewardListener);
			}));	
		}
		override public bool ShowRewardAd()
		{
			_mre.Reset();
			bool show = false;
			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
				show = admanager.CallStatic<bool>("showReward");
				_mre.Set();
			}));
			_mre.WaitOne();
			return show;			
		}
		/// <summary>
		/// Destroys the banner first, then runs pause, stop and destroy in reverse of the start
		/// order. It waits so that all of them have finished before it returns.
		/// </summary>
		override public void CleanUp()
		{
			adview.Call("destroy");
			_mre.Reset();
			AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
				admanager.CallStatic("onPause",activity);
				admanager.CallStatic("onStop",activity);
				admanager.CallStatic("onDestroy",activity);
				_mre.Set();
			}));
			_mre.WaitOne();	
		}

	}
}
