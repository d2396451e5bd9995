/*
 * Runs the game's ads: banners, interstitials and rewarded videos from the config client, with
 * Unity Ads as the fallback for the full-screen slots. Start stores the instance in the static ad.
 * init must run before anything that touches configclient: it subscribes the client callbacks on
 * Android, loads ads, shows the banner and starts a two-second cache poll that keeps hascash
 * current. Rewarded results from either source pass through Instance_OnAdRewarded or
 * Instance_OnAdClosed, which defer work to the main thread and then to choujiang.cj or jiangli.
 * pauseType is shared by the rewarded, per-level and resume paths and decides when an interstitial
 * may show.
 */
using UnityEngine;
using System;
using System.Collections;
using ConfigUtility;

public class AD : MonoBehaviour
{

    public static AD ad;

	/// <summary>
	/// Placeholder unit ids; init overwrites all three from NewCelue.single.config.Strategies, and
	/// full_id and reward_id are logged when the matching ad loads.
	/// </summary>
	public static string banner_id = "YOUR_ADMOB_BANNER_ID";
	public static string full_id = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static string reward_id = "YOUR_ADMOB_REWARDED_ID";
    public bool loadflag = false;
    /// <summary>
    /// 0 lets the next resume show an interstitial. 1 is set after a rewarded video or a resume
    /// interstitial, so the next resume shows nothing and resets it to 0. 2 is set by guangao; it
    /// blocks PauseAD and lets InterstitialAdCallback act.
    /// </summary>
    public int pauseType = 0;
    /// <summary>
    /// Rewarded availability as last computed by cache(); Hascash returns it once its platform and
    /// play-count checks pass.
    /// </summary>
    public static bool hascash = false;
	/// <summary>
	/// Set true when a reward is granted and false when jili starts, so the close callback that
	/// follows a reward skips choujiang.cj.guan().
	/// </summary>
	private bool jilizcfinish = false;
	/// <summary>
	/// Becomes true the first time cache() finds a rewarded ad ready and is not reset anywhere
	/// here.
	/// </summary>
	private bool mynet = false;
	/// <summary>
	/// Counts interstitial chances in guangao; its value modulo every_x_level spaces out ads before
	/// after_level.
	/// </summary>
	private int levelcnt = 0;

    // admob
    public static bool admob_full_ok = false;
    /// <summary>
    /// True from the client's rewarded OnSuccess until jili shows that ad; jili uses the client
    /// only when this flag and IsRewardLoaded() both hold.
    /// </summary>
    public static bool admob_video_ok = false;

	/// <summary>
	/// Unity Ads placement for rewarded videos; Unity interstitials use the default placement.
	/// </summary>
	public static string placementId = "rewardedVideo";
	private IConfigUtilityClient configclient;

    void Update(){
    }

    private void RequestBanner()
    {
    }


    private void RequestInterstitial()
    {
    }

    /// <summary>
    /// Subscribed to the interstitial OnSuccess in init; the flag stays set until guangao or
    /// PauseAD shows the ad.
    /// </summary>
    public void Full_HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("HandleFullAdLoaded event received");
        cross.analytice.AnalyticeManager.FlurryLog(true, "ad_full_loaded");
        cross.analytice.AnalyticeManager.FlurryLog(true, AD.full_id);
        admob_full_ok = true;
    }

    public void Full_HandleOnAdFailedToLoad(object sender, EventArgs args)
    {
        print("HandleFullFailedToReceiveAd event received with message");
    }

    public void Full_HandleOnAdOpened(object sender, EventArgs args)
    {
        print("HandleFullAdOpened event received");
        cross.analytice.AnalyticeManager.FlurryLog(true,"ad_full_open");

    }

    public void Full_HandleOnAdClosed(object sender, EventArgs args)
    {
        print("HandleFullAdClosed event received");
    }

    public void Full_HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        print("HandleFullAdLeavingApplication event received");
        cross.analytice.AnalyticeManager.FlurryLog(true,"ad_full_click");
    }



	public void RequestRewardBasedVideo()
    {
    }

    /// <summary>
    /// Subscribed to the rewarded OnSuccess in init; together with IsRewardLoaded() this makes jili
    /// prefer the client over Unity Ads.
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
        cross.analytice.AnalyticeManager.FlurryLog(true, "ad_reward_loaded");
        cross.analytice.AnalyticeManager.FlurryLog(true, AD.reward_id);
        admob_video_ok = true;
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message");
    }

    /// <summary>
    /// Schedules RequestRewardBasedVideo five seconds later through Invoke, then finishes after one
    /// frame.
    /// </summary>
    public IEnumerator ThisWillBeExecutedOnTheMainThread_RequestRewardBasedVideo()
    {
        Debug.Log("This is executed from the main thread");
        Invoke("RequestRewardBasedVideo", 5f);
        yield return null;
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
        cross.analytice.AnalyticeManager.FlurryLog(true,"ad_reward_open");

    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
        cross.analytice.AnalyticeManager.FlurryLog(true,"ad_reward_start");
    }

    /// <summary>
    /// Sends the client's dismiss into the same close path that a skipped Unity video takes.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");

		Instance_OnAdClosed(null, null);
    }

    /// <summary>
    /// Sends the client's reward into the shared reward path before logging it.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoRewarded event received for");

		Instance_OnAdRewarded(null, null);
        cross.analytice.AnalyticeManager.FlurryLog(true,"ad_reward_done");
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
        cross.analytice.AnalyticeManager.FlurryLog(true,"ad_banner_click");
    }

    
    #region 发行特殊

    private ConfigUtility.BannerSize GetAndroidBannerSize()
    {
        
        // Converts pixels to density-independent units, where 160 dpi counts as 1.0. A
        // 1080-pixel-wide screen at 480 dpi is 360 units wide and gets the 50-high banner; 2560
        // pixels at 320 dpi is 1280 units wide and gets the 90-high one.
        float density = Screen.dpi / 160.0f;
        BannerSize bannerSize = BannerSize.Banner_Height_50;
        int deviceWidth = (int)(Screen.width / density);
        if (deviceWidth > 800)
        {
            bannerSize = BannerSize.Banner_Height_90;
        }
        return bannerSize;
    }
    #endregion

    void Start(){
		ad = this;
    }

	public void init(){
        // admob id
        banner_id = NewCelue.single.config.Strategies.admob_banner;
        full_id = NewCelue.single.config.Strategies.admob_full;
        reward_id = NewCelue.single.config.Strategies.admob_reward;

		#region 联运
		// The banner size preference is set on the concrete client before initialize() is called.
		configclient = new ConfigUtilityClient();
        ConfigUtilityClient client = (ConfigUtilityClient)configclient;
        client.setPreferedBannerSize(GetAndroidBannerSize());

        configclient.initialize();

        // Listeners are attached and ads are loaded only on Android; on other platforms
        // configclient exists but no ads are requested from it.
        if (!ShareClass.IfNotAndroid())
        {
            configclient.interadListener.OnDismiss += Full_HandleOnAdClosed;
            configclient.interadListener.OnShow += Full_HandleOnAdOpened;
            configclient.interadListener.OnSuccess += Full_HandleOnAdLoaded;
            configclient.interadListener.OnFailure += Full_HandleOnAdFailedToLoad;
            configclient.interadListener.OnClick += Full_HandleOnAdLeavingApplication;
            configclient.LoadInterstitial();

            configclient.rewardListener.OnFinishWithReward += HandleRewardBasedVideoRewarded;
            configclient.rewardListener.OnDismiss += HandleRewardBasedVideoClosed;
            configclient.rewardListener.OnSuccess += HandleRewardBasedVideoLoaded;
            configclient.rewardListener.OnClick += HandleRewardBasedVideoLeftApplication;
            configclient.rewardListener.OnFailure += HandleRewardBasedVideoFailedToLoad;
            configclient.rewardListener.OnShow += HandleRewardBasedVideoOpened;
            configclient.LoadRewardVideo();
        }
        #endregion
        // Skipped when "hsales" is nonzero; Loadbanner repeats this check and also skips when
        // isSony() is true.
        if (PlayerPrefs.GetInt("hsales") == 0)
        {
            Loadbanner();
        }

        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        // Jcwangluo runs once, 60 seconds after init.
        Invoke("Jcwangluo", 60f);

        // Starts the self-rescheduling poll that refreshes hascash every two seconds.
        jiazaijili();
    }


    /// <summary>
    /// Result callback for Unity rewarded videos. Finished grants the reward, Skipped takes the
    /// close path and Failed only logs; every result re-shows the banner two seconds later.
    /// </summary>
    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        if (result == UnityEngine.Advertisements.ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            cross.analytice.AnalyticeManager.FlurryLog(true, "unity_reward_finished");
            Instance_OnAdRewarded(null, null);
        }
        else if (result == UnityEngine.Advertisements.ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");
            cross.analytice.AnalyticeManager.FlurryLog(true, "unity_reward_skipped");
            Instance_OnAdClosed(null, null);

        }
        else if (result == UnityEngine.Advertisements.ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
            cross.analytice.AnalyticeManager.FlurryLog(true, "unity_reward_showfailed");
        }
		
        Invoke("Loadbanner", 2f);
    }


    /// <summary>
    /// Result callback for Unity interstitials; it only logs the outcome and re-shows the banner
    /// after two seconds.
    /// </summary>
    private void HandleShowResultFull(UnityEngine.Advertisements.ShowResult result)
    {
        if (result == UnityEngine.Advertisements.ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            cross.analytice.AnalyticeManager.FlurryLog(true, "unity_full_finished");
        }
        else if (result == UnityEngine.Advertisements.ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");
            cross.analytice.AnalyticeManager.FlurryLog(true, "unity_full_skipped");

        }
        else if (result == UnityEngine.Advertisements.ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
            cross.analytice.AnalyticeManager.FlurryLog(true, "unity_full_showfailed");
        }
        Invoke("Loadbanner", 2f);
    }

    public void showUnityReward(){
        UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
        options.resultCallback = HandleShowResult;
        // Shows on placementId and reports the outcome through HandleShowResult.
        UnityEngine.Advertisements.Advertisement.Show(placementId, options);
    }

    public void showUnityFull(){
        UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
        options.resultCallback = HandleShowResultFull;
        // Uses the default placement; the show event is logged after Show returns.
        UnityEngine.Advertisements.Advertisement.Show(options);
		
		cross.analytice.AnalyticeManager.FlurryLog(true,"unity_full_show");
    }


    private void Jcwangluo()
    {
        int audioAdcache = 0;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (mynet) {
                audioAdcache = 2;
            } else {
                audioAdcache = 1;
            }
        }
    }

    /// <summary>
    /// Acts only when guangao has set pauseType to 2. It then clears loadflag and calls
    /// GameScene.single.startSuccesstor(), and pauseType stays at 2.
    /// </summary>
    public void InterstitialAdCallback()
    {
        if (pauseType == 2) {
            loadflag = false;
            GameScene.single.startSuccesstor();
        }
    }
	
   	public void Instance_OnAdClosed(object sender, EventArgs e)
    {
        // Queues the close handling on UnityMainThreadDispatcher so that it runs on the main
        // thread, whichever thread raised the callback.
        UnityMainThreadDispatcher.Instance().Enqueue(RewardOnClose_ThisWillBeExecutedOnTheMainThread());
    }

    public IEnumerator RewardOnClose_ThisWillBeExecutedOnTheMainThread()
    {
        Debug.Log("This is executed from the main thread");

        // Runs only when no reward was granted since the last jili call: a skipped or dismissed
        // video calls choujiang.cj.guan(), while a close after a reward does not.
        if (choujiang.cj != null && jilizcfinish == false)
        {
			Debug.Log("[Video]Close");
			choujiang.cj.guan();
        }

		yield return null;
    }

	public void Instance_OnAdRewarded(object sender, EventArgs e)
    {
		Debug.Log("AD:huibao");
		// Set here, before the coroutine is queued, so a close callback handled afterwards already
		// sees the reward.
		jilizcfinish = true;


		UnityMainThreadDispatcher.Instance().Enqueue(ThisWillBeExecutedOnTheMainThread());
    }

    public IEnumerator ThisWillBeExecutedOnTheMainThread()
    {

        Debug.Log("This is executed from the main thread");
		adRewarded();

		yield return null;
    }

    /// <summary>
    /// With no choujiang.cj the reward is paid through jiangli; otherwise choujiang.cj.adafter()
    /// handles it.
    /// </summary>
    private void adRewarded()
    {
        if (choujiang.cj == null)
        {
			Debug.Log("[Video]Normal");
            jiangli();
        }
        else
        {
			Debug.Log("[Video]Spin");
		    choujiang.cj.adafter();
        }
    }

    public void Loadbanner(){
        // No banner is shown when "hsales" is nonzero or isSony() is true, and none is shown off
        // Android.
        if (PlayerPrefs.GetInt("hsales") != 0 || isSony())
        {
			return;
        }

        if (!ShareClass.IfNotAndroid())
        {
            configclient.ShowBanner(0, BannerPosition.Bottom);
        }
    }

    /// <summary>
    /// On resume (isPause false) on Android, this may show an interstitial through PauseAD. It then
    /// re-shows the banner after one second under the same conditions as Loadbanner.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (!isPause)
        {
            if (!ShareClass.IfNotAndroid())
            {
                PauseAD();
                if (PlayerPrefs.GetInt("hsales") == 0 && isSony() == false)
                {
                    StartCoroutine(DelayResetBannerPosition(1.0f));
                }
            }
        }
    }

    /// <summary>
    /// Asks the Android activity class for the device brand through a new Java object on each call
    /// and disposes the object afterwards. Returns true only for an exact, case-sensitive match
    /// with the compared string, and false off Android.
    /// </summary>
    bool isSony()
    {
        if (ShareClass.IfNotAndroid())
            return false;
        AndroidJavaObject activity = new AndroidJavaObject("com.renvivex.myfc.MainActivity");
        string brand = activity.Call<string>("getDeviceBrand");
        activity.Dispose();
        bool result = false;
        if (brand == "Sony")
            result = true;
        else
            result = false;
        return result;
    }

    /// <summary>
    /// hascash is false only when neither source is ready: the client needs both IsRewardLoaded()
    /// and admob_video_ok, and Unity needs placementId ready. With the client loaded but
    /// admob_video_ok false and Unity ready, hascash is true and ShareClass.adevent() fires on that
    /// poll. Off Android, hascash is left unchanged.
    /// </summary>
    public void cache()
    {
        if (ShareClass.IfNotAndroid())
            return;
		Debug.Log("[Video]cache");

        if ((!configclient.IsRewardLoaded() || !admob_video_ok) && !UnityEngine.Advertisements.Advertisement.IsReady(placementId))
        {
            hascash = false;
        }
        else
        {
            hascash = true;
            mynet = true;
            ShareClass.adevent();
        }
    }


    /// <summary>
    /// Calls cache() and then re-invokes itself two seconds later, which forms a poll that runs
    /// from init onward.
    /// </summary>
    private void jiazaijili()
    {
        cache();
        Invoke("jiazaijili", 2f);
    }


    /// <summary>
    /// With span false, the play count in "jilibofangnum" (raised by jiangli) caps availability:
    /// with chelue.freenumb at 5, a count of 5 returns false even when an ad is ready. With span
    /// true the cap is skipped.
    /// </summary>
    public bool Hascash(bool span = false){
        if (ShareClass.IfNotAndroid())
            return false;
        

        if (!span && PlayerPrefs.GetInt("jilibofangnum") >= chelue.freenumb)
        {
            return false;
        }
		
		Debug.Log("[Video]Hascash");
        return hascash;
    }
    public void SetBannerViewState(bool show)
    {
        configclient.SetBannerVisibility(show);
    }
    public void delayCacheAdmobRewardedVide()
    {
    }

    public void jili(){

        Debug.Log("FixSth:in jili");
        Debug.Log("FixSth:admob "+configclient.IsRewardLoaded());
        Debug.Log("FixSth:unity "+UnityEngine.Advertisements.Advertisement.IsReady(placementId));
        // Clears hascash if either source is unready, a stricter test than cache(); cache()
        // recomputes it on its next poll.
        if (!configclient.IsRewardLoaded() || !admob_video_ok || !UnityEngine.Advertisements.Advertisement.IsReady(placementId))
        {
            hascash = false;
        }


        // Set before showing so the next resume skips PauseAD's interstitial, and jilizcfinish is
        // cleared so the coming close can tell whether a reward arrived. Both happen even when no
        // ad is ready.
        pauseType = 1;
		jilizcfinish = false;

        Debug.Log("FixSth:before video");
        if (configclient.IsRewardLoaded() && admob_video_ok)
        {
            Debug.Log("FixSth:before admob");
            configclient.ShowRewardAd();
            // Cleared so the client is used again only after its next OnSuccess.
            admob_video_ok = false;
            ShareClass.AddVideoadCnt(1);
            Debug.Log("FixSth:after admob");
        }
        else if (UnityEngine.Advertisements.Advertisement.IsReady(placementId))
        {
            Debug.Log("FixSth:before unity");
            showUnityReward();
            ShareClass.AddVideoadCnt(1);
            Debug.Log("FixSth:after unity");
        }


        Debug.Log("FixSth:before event");
        Debug.Log("FixSth:after event");
    }
    /// <summary>
    /// Per-level interstitial: nothing is shown below from_level or when "hsales" is nonzero.
    /// </summary>
    public void guangao(){ 

        int level = cross.model.LevelManager.GetLatestLevel();

        if (PlayerPrefs.GetInt("hsales") != 0 || level < NewCelue.single.config.Strategies.from_level)
        {
            return;
        }

        // A non-positive after_level is replaced with 500 inside the shared config itself.
        if (NewCelue.single.config.Strategies.after_level <= 0)
        {
            NewCelue.single.config.Strategies.after_level = 500;
        }

        // Below after_level, an ad shows only when levelcnt is a multiple of every_x_level: with a
        // value of 3, calls at levelcnt 0, 3 and 6 show and the others only count. From
        // after_level on, every call tries to show. levelcnt does not advance when no ad is ready,
        // so the next call tries again.
        if( level < NewCelue.single.config.Strategies.after_level) {
            if (levelcnt % NewCelue.single.config.Strategies.every_x_level != 0) {
                levelcnt++;
                return;
            }
        }
        if (configclient.IsInterstitialLoaded(0)) {
            // pauseType 2 keeps PauseAD from adding another interstitial on resume and enables
            // InterstitialAdCallback.
            pauseType = 2;
            configclient.ShowInterstitial(0);
            admob_full_ok = false;
            ShareClass.AddFulladCnt(1);
            levelcnt++;

        } else if (UnityEngine.Advertisements.Advertisement.IsReady()) {
            pauseType = 2;
            showUnityFull();
            ShareClass.AddFulladCnt(1);
            levelcnt++;
        }


    }

    

    /// <summary>
    /// Resume interstitial; skipped when "hsales" is nonzero, when pauseType is 2 or when the level
    /// is below from_level.
    /// </summary>
    public void PauseAD(){
        int level = cross.model.LevelManager.GetLatestLevel();
        Debug.Log("FixSth:pause "+pauseType);
        if (PlayerPrefs.GetInt("hsales") != 0 || pauseType == 2 || level < NewCelue.single.config.Strategies.from_level)
        {
            Debug.Log("FixSth:pause return");
            return;
        }

        // Alternates between resumes. At 0 it shows the client interstitial, or else Unity's, and
        // sets pauseType to 1; at 1 it shows nothing and resets it to 0. If no ad is ready at 0,
        // pauseType stays 0.
        if (pauseType == 0)
        {

            Debug.Log("FixSth:pause in pauseType - 0");

            if (configclient.IsInterstitialLoaded(0))
            {
                Debug.Log("FixSth:pause show admob");
                configclient.ShowInterstitial(0);
                admob_full_ok = false;
                ShareClass.AddFulladCnt(1);
                pauseType = 1;
            }
            else if (UnityEngine.Advertisements.Advertisement.IsReady())
            {
                Debug.Log("FixSth:pause show unity");
                showUnityFull();
				ShareClass.AddFulladCnt(1);
                pauseType = 1;
            }

        } else {
            pauseType = 0;
            Debug.Log("FixSth:pause not show");
        }
    }

    private void jiangli()
    {
        
        Debug.Log("show reward");
        string timeepic;
        DateTime times = DateTime.Now;
        // Stores local time plus chelue.freetime minutes: with 30 minutes, a time of 14:10:00 is
        // saved as 14:40:00, with the date in front.
        timeepic = times.AddMinutes(chelue.freetime).ToString("yyyy-MM-dd HH:mm:ss");
        PlayerPrefs.SetString("Freetime", timeepic);


        {

            // Raises the count that Hascash compares with chelue.freenumb, then opens jilijiangli.
            int jilicnt = PlayerPrefs.GetInt("jilibofangnum") + 1;
            PlayerPrefs.SetInt("jilibofangnum", jilicnt);
			jilijiangli.Open();
        }


    }







    void OnDestroy()
    {
        // Cleanup of the client is skipped when running inside the Editor.
        if (!Application.isEditor)
        {
            configclient.CleanUp();
        }
    }

    /// <summary>
    /// Waits delay seconds before showing the bottom banner again.
    /// </summary>
    IEnumerator DelayResetBannerPosition(float delay)
    {
        yield return new WaitForSeconds(delay);
        configclient.ShowBanner(0, BannerPosition.Bottom);
    }
}
