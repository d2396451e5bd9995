/*
 * Runs the startup scene. Awake restores the saved or detected language, counts the launch and
 * preloads level data. Start restores the theme and begins loading the Start or Start2 scene with
 * activation held back. The Init coroutine fetches the remote config, falling back to a cached
 * file and then to a bundled resource. It then pulls Facebook data, and only after that lets the
 * loaded scene activate.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using cross.model;
using valnoVex;
using cross.model.provider;

public class Splash : MonoBehaviour
{
    public Sprite bj;
    public GameObject[] obj;
    public Image bjim;
    private AsyncOperation async;
    public Sprite[] logosprites;
    public GameObject titleobj;
    public string configUrl = "https://203.0.113.10/word.json";
    void Awake()
    {
        // The saved LANGUAGE index wins, and languageidx() only supplies the default on a first
        // launch; logosprites needs one sprite per language index.
        ShareClass.languageNow = PlayerPrefs.GetInt(ShareClass.LANGUAGE, ShareClass.languageidx());
        ShareClass.launchTime = DateTime.Now;

		titleobj.GetComponent<Image>().sprite = logosprites[ShareClass.languageNow];

        CommonDataManager.AddGameOpenCount();
        cross.analytice.AnalyticeManager.LogPurchaseCount(
            CommonDataManager.GetPurchasedCount());
        PreLoading.instance.init();
        LevelManager.GetWordMeaningProvider().PreLoad();
        LevelManager.GetLevelProvider().PreLoad();
    }
    void Start()
    {
        GameData.Start();
        DailyControl.giveback();
        StartCoroutine(Init());
        ShareClass.Theme = PlayerPrefs.GetInt(ShareClass.THEMETYPE);
        var name = ShareClass.Theme == 0 ? "Start" : "Start2";
        Daily.isdadly();
        // Activation stays off until Init ends, so the next scene cannot replace this one before
        // the config and Facebook data are ready.
        async = SceneManager.LoadSceneAsync(name);
        async.allowSceneActivation = false;
    }


    IEnumerator Init()
    {
		FacebookModel facebookModel = SingletonMono<FacebookModel>.Instance;
		NewCelue clue = new NewCelue ();
		yield return UpdateApp ();
		GameMatch.canvasSize = bjim.rectTransform.rect.size;
		// AddGameOpenCount already ran in Awake, so a first launch reads a count of 1 and counts
		// as a new user.
		bool isNewUser = CommonDataManager.GetGameOpenCount() <= 1;
		yield return SingletonMono<FacebookModel>.Instance.PullData(isNewUser);
		async.allowSceneActivation = true;
    }

	private IEnumerator UpdateApp()
	{
		WWW www = new WWW (configUrl);
		yield return MonoBeahaviorUtil.DoHttpRequest (this, www, delegate (bool success) {
			string configJsonText = string.Empty;
			if (success) {
				configJsonText = System.Text.Encoding.UTF8.GetString(www.bytes, 0, www.bytes.Length);
				if (!string.IsNullOrEmpty (configJsonText)) {
					SetUpdateConfig (configJsonText);
				}
			}

			string localFile = "WordConfig";
			var path = Application.persistentDataPath + "/" + localFile;
			// A null config means the download failed or was rejected, so the cached file, or
			// failing that the bundled resource, is applied instead. Otherwise the downloaded text
			// is saved as the cache.
			if (NewCelue.single.config == null) {
				var localConfigJsonText = string.Empty;
				if (File.Exists (path)) {
					localConfigJsonText = File.ReadAllText (path);
				}
				if (string.IsNullOrEmpty (localConfigJsonText)) {
					localConfigJsonText = Resources.Load<TextAsset> ("Config/word").text;
				}
				SetUpdateConfig (localConfigJsonText);
			} else if (success && !string.IsNullOrEmpty (configJsonText)) {
				File.WriteAllText (path, configJsonText);
			}
		});
	}

	private void SetUpdateConfig( string json)
	{
		try
		{
			var result = JsonUtility.FromJson<Server.Data.ConfigClass>(json);
			// JSON is accepted only when both Update and Strategies are present; parse errors are
			// swallowed and leave config unchanged, which lets the caller's fallback apply.
			if(result != null && result.Update!= null && result.Strategies != null)
			{
				NewCelue.single.config = result;
				NewCelue.single.init();
                AD.banner_id = NewCelue.single.config.Strategies.admob_banner;
                AD.full_id = NewCelue.single.config.Strategies.admob_full;
                AD.reward_id = NewCelue.single.config.Strategies.admob_reward;
			}
		}
		catch(Exception)
		{
		
		}
    }
}
