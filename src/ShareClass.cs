/*
 * Holds game-wide state and helpers as static members: PlayerPrefs key names, the current language
 * and theme, UI events, ad report counters, and Android calls for rating, support mail, locale and
 * device id. Setting languageNow drives most of the rest. It indexes languestr to switch the
 * language service, reloads sprites and fires changeEvent, and the per-language key arrays and
 * Getlanguage read the same index. Splash.Awake assigns languageNow before its other work, from
 * the saved LANGUAGE value or languageidx(), so later readers get a set index. The counters and
 * the device id persist through PlayerPrefs.
 */
using cross.model;
using System;
using System.Collections.Generic;
using UnityEngine;
using DeadMosquito.AndroidGoodies;


public class ShareClass
{
	public const string REMOVEADSPOPTIMES = "removePopTimes";
	public const string REMINDVERSION = "remindversion4_0";
	public const string USERTYPE4_0 = "usertype4_0";
	public const string ASKYD4_0 = "askyd4_0";


	/// <summary>
	/// Set by Splash.Awake to the local time at startup.
	/// </summary>
	public static System.DateTime launchTime;
	public static int videoposion;
	public static int Radtype;
	public static int adday_level;

	public const string DICPURCHS3_9_KNOW = "dicpurchs3_9_know";

	public const string PURCHASE_LANGUE3_9 = "purchase_langue_3.9";

	public const string FACEBOOK_ID = "facebook_id";

	public const string HINTTOTAL4_3 = "hinttotal4_3";
	public const string LASTBUYDAYS4_3 = "lastbuyDays4_3";
	public const string LASTBUYLEVES4_3 = "lastbuyleves4_3";
	public const string HUACIPANDUAN4_3 = "huacipand4_3";

	public const string BUYNUMS4_4 = "buynums4_4";
	public const string BUYTYPEBIG = "buytypebig";
	public const string LUCKYWHEELTOTAL = "luckywheeltotal";
	public const string LUCKYWHEELYESTERDAY = "luckywheelyesterday";


	public const string LUCKHINT = "luckhint4_4";
	public const string LUCKDEFINE = "luckdefine4_4";
	public const string LUCKLETTERHINT = "luckletterhint4_4";

	public const string DISCOUNTHINTTIME = "discounthinttime4_4";

	public const string HINTUSERTOTAL4_4 = "hintusertotal4_4";
	public const string HINTUSERTOTALYESDAY4_4 = "hintusertotalyesday4_4";

	public const string YESDAYFINISHLEVEL4_4 = "yesdayfinishlevel4_4";
	public const string SKIPLEVELNUM4_4 = "skiplevelnum4_4";

	public const string BUYKEYNUMLEVEL4_6 = "buykeynumlevel4_6";

	public const string BUYKEYYD4_6 = "buykeyyd4_6";

	public const string ASKFRENDSTIMES4_6 = "askfrendstimes4_6";
	public const string HARDLEVELSLECT4_6 = "hardlevelslect4.6";
	public const string HARDLEVELSLECTTIME4_6 = "hardlevelslecttime4_6";
	public const string DISCOUNTTYPE4_6 = "discounttype4_6";

	public static bool TestMode = false;

	public static int SelectLang = -1;

	/// <summary>
	/// Read by Email(): a value above 0 is reported as the level; otherwise the latest level from
	/// LevelManager is used.
	/// </summary>
	public static int guan = -1;

	public static bool Epanlf = false;



	public static event DelSendMsg AdbtnEvent;
	/// <summary>
	/// Raises AdbtnEvent only if something subscribed; with no subscribers the call does nothing.
	/// </summary>
	public static void adevent()
	{
		if (AdbtnEvent != null)
		{
			AdbtnEvent();
		}
	}

	public static event DelSendMsg FbbtnEvent;

	public static void fbbtnPosition()
	{
		if (FbbtnEvent != null)
		{
			FbbtnEvent();
		}
	}

	/// <summary>
	/// Raised after each languageNow assignment and by loginGx(), so subscribers refresh
	/// language-dependent content in both cases.
	/// </summary>
	public static event DelSendMsg changeEvent;

	private static int theme = 0;
	private static int languenow = 0;
	public static int languageNow
	{
		get
		{
			return languenow;
		}
		// The value must be a valid index into languestr (0 to 18), or the lookup throws after
		// languenow has already changed. The language service and sprites are updated before
		// changeEvent fires, so listeners see the new language.
		set
		{
			languenow = value;
			Language.LanguageService.Instance.Language = new Language.LanguageInfo(languestr[value]);
			MySprite.initLangue();

			if (changeEvent != null)
			{
				changeEvent();
			}
		}
	}

	/// <summary>
	/// Shows or hides the shared zhepanl object, then passes the same flag to zhepanlEvent; zhepanl
	/// must be assigned before the first call.
	/// </summary>
	public static void zhepanlset(bool ison)
	{
		zhepanl.SetActive(ison);
		if (zhepanlEvent != null)
		{
			zhepanlEvent(ison);
		}
	}

	public static ActiveSet zhepanlEvent;
	public static GameObject zhepanl;
	private static string _scen;
	public static string scen
	{
		get
		{
			return _scen;
		}
		// Every assignment clears the scene sprites through MySprite, even when the same scene
		// name is set again.
		set
		{
			_scen = value;
			MySprite.ClearScenSprite();
		}
	}

	/// <summary>
	/// Raises changeEvent without changing the language, so subscribers refresh just as they do
	/// after a language switch.
	/// </summary>
	public static void loginGx()
	{
		if (changeEvent != null)
		{
			changeEvent();
		}
	}

	/// <summary>
	/// Language names by index; positions match languageidx(), e.g. 11 is MS and 18 is AZ, and the
	/// same index selects entries in the per-language key arrays below.
	/// </summary>
	public static string[] languestr = new string[] {
		"English",
		"German",
		"Spain",
		"French" ,
		"Italy" ,
		"Portuguesa" ,
		 "CS",
		  "DA",
		   "FI","HU","ID","MS","NL","NO","PL","RU","SV","TR","AZ"


	};

	/// <summary>
	/// Name of the current language, written into the support mail's Level Language line.
	/// </summary>
	public static string Getlanguage
	{
		get
		{
			return languestr[languenow];
		}
	}

	/// <summary>
	/// Returns 200 for every language; all branches yield the same value.
	/// </summary>
	public static int Packnum
	{
		get
		{
			if (languageNow == 0)
			{
				return 200;
			}
			else if (languageNow == 1)
			{
				return 200;
			}
			else if (languageNow == 2)
			{
				return 200;
			}
			else
			{
				return 200;
			}
		}
	}
	/// <summary>
	/// 主题
	/// </summary>
	public static int Theme
	{
		get
		{
			return _Theme;
		}
		set
		{
			_Theme = value;
		}
	}
	public static int Pack = 0;
	public const string HAVEDICYD = "havedicyd";
	public const string HUACIYD = "huaciyd";
	public const string FROGYD = "4_3frogyd";
	public const string MULHINTYD = "mulhintYD";
	public const string HINTYD = "hintyd";
	public const string MULHINTLV = "mulhintLV";
	/// <summary>
	/// Starts at 1, but Splash.Start overwrites Theme with the saved THEMETYPE value, which
	/// defaults to 0 and then selects the Start scene.
	/// </summary>
	private static int _Theme = 1;
	public static List<int> Maxletter = new List<int>();
	/// <summary>
	/// 存储玩家购买的次数
	/// </summary>
	public const string PURCHASE_NUM = "purchase_num";
	public const string DRDATA = "drdata";
	public const string COINSTAY = "coinstay";
	public const string COINGIVEN = "coins_given";
	public const string COINSPURCHASE = "coins_puchase";

	public const string ACTIVEDAY = "activeday";
	public const string ACTIVETIME = "activetime";
	public const string ACTIVETIMEYESDAY = "activetimeyesday";
	public const string CONTRY = "Contry";



	/// <summary>
	/// PlayerPrefs key names per language, indexed by languageNow so each language keeps its own
	/// records.
	/// </summary>
	public static string[] NowlArr = new string[]{
	"nowL",
	"GermanNowL",
	"FrenchnowL",
	"ItalyNowL",
	"SpainNowL",
	"HollandNowL",
	"DenmarkNowL","nowL8","nowL9","nowL10","nowL11","nowL12","nowL13","nowL14","nowL15","nowL16","nowL17","nowL18","nowL19","nowL20"

	};
	public const string FREENUM = "jilibofangnum";
	public static string[] RateLArr = new string[]{
	"RateL",
	"GermanRateL",
	"FrenchRateL",
	"ItalyRateL",
	"SpainRateL",
	"HollandRateL",
	"DenmarkRateL","RateL8","RateL9","RateL10","RateL11","RateL12","RateL13","RateL14","RateL15","RateL16","RateL17","RateL18","RateL19","RateL20"
	};
	public static string[] FinishWarr = new string[]{
	"FinishWord",
	"GermanFinishWord",
	"FrenchFinishWord",
	"ItalyFinishWord",
	"SpainFinishWord",
	"HollandFinishWord",
	"DenmarkFinishWord","FinishWord8",
	"FinishWord9","FinishWord10","FinishWord11","FinishWord12","FinishWord13","FinishWord14","FinishWord15","FinishWord16","FinishWord17","FinishWord18","FinishWord19","FinishWord20"
	};
	public static string[] EwkeyArr = new string[]{
	"Ewkey",
	"GermanEwkey",
	"FrenchEwkey",
	"ItalyEwkey",
	"SpainEwkey",
	"HollandEwkey",
	"DenmarkEwkey","Ewkey8","Ewkey9","Ewkey10","Ewkey11","Ewkey12","Ewkey13","Ewkey14","Ewkey15","Ewkey16","Ewkey17","Ewkey18","Ewkey19","Ewkey20"
	};
	private static string[] SpeLevelArr = new string[]{
	"spelevel",
	"Germanspelevel",
	"Frenchspelevel",
	"Italyspelevel",
	"Spainspelevel",
	"Hollandspelevel",
	"Denmarkspelevel" ,"spelevel8","spelevel9","spelevel10","spelevel11","spelevel12","spelevel13","spelevel14","spelevel15","spelevel16","spelevel17","spelevel18","spelevel19","spelevel20"
	};
	public static string[] AdsLArr = new string[]{
	"adsL",
	"GermanadsL",
	"FrenchadsL",
	"ItalyadsL",
	"SpainadsL",
	"HollandadsL",
	"DenmarkadsL","adsL8","adsL9","adsL10","adsL11","adsL12","adsL13","adsL14","adsL15","adsL16","adsL17","adsL18","adsL19","adsL20"
	};



	/// <summary>
	/// Key for the current language, e.g. languageNow 1 gives Germanspelevel.
	/// </summary>
	public static string SPELEVEL
	{
		get
		{
			return SpeLevelArr[languageNow];
		}
	}
	public static string EWKEY
	{
		get
		{
			return EwkeyArr[languageNow];
		}
	}

	public static string FINISHWORD
	{
		get
		{
			return FinishWarr[languageNow];
		}
	}

	public const string COINS = "coins";
	public const string COUNT = "count";

	//设置界面
	public const string LANGUAGE = "language";
	public const string TOTALCOIN = "Totalcoin";
	public const string SOUND = "Sound";
	public const string THEMETYPE = "Themetype";

	public const string GIFTDAY = "giftday";
	public const string BUYID = "hsales";
	public const string TODAYSPECIALID = "TodayspecialId";
	public const string DAILYTYPE4_7 = "dailytype4_7";
	public const string DAYACTIVE4_7 = "dayactive4_7";
	public const string SERIALDAY4_7 = "serialday4_7";

	public const string LUCKWHEEL4_7 = "testluckwheel4_7";


	public const string LUCKHINTUSE4_7 = "luckhint4_7";
	public const string LUCKSPAINUSE4_7 = "luckspainuse4_7";
	public const string LUCKSPAINUSEIN50_4_7 = "luckuse50_4_7";

	public const string INDIATEST4_7 = "indiatest4_7";
	public const string PKWORDTEST4_7 = "pkwordtest4_7";

	public const string WORDTEST4_8 = "wordtest4_8";
	public const string GAMEBTNCHANGEIN4_8 = "gamebtnchangein4_8";
	public const string ASKFRIENDYD4_8 = "askfriendyd4_8";
	public const string BUYKEYNUMDAILY4_8 = "buykeynumdaily4_8";
	public const string RUBBISHUSERS4_8 = "rubbishusers4_8";

	//评分
	public static void rate()
	{
		// The rated flag and the ad pause type are set before the platform check, so they are
		// recorded even off Android, where no store page opens.
		PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
		PlayerPrefs.SetInt("rted", 1);
		AD.ad.pauseType = 1;
		if (IfNotAndroid())
		{
			return;
		}
		// Uses the store app's market scheme when its package is installed, otherwise the web
		// store page; both take the app id from NewCelue.
		if (AndroidUtils.IsPackageInstalled("com.android.vending"))
		{
			Application.OpenURL("market://details?id=" + NewCelue.single.GetAppid());
		}
		else
		{
			Application.OpenURL("http://play.google.com/store/apps/details?id=" + NewCelue.single.GetAppid());
		}
	}
	public static void Email()
	{
		AD.ad.pauseType = 1;
		PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
		// guan above 0 is reported as guan + 1, otherwise the latest level + 1; e.g. guan 4 gives
		// Level:5.
		var level = (guan > 0) ? guan + 1 : LevelManager.GetLatestLevel() + 1;
		var userId = PlayerPrefs.GetString(FACEBOOK_ID);
		var language = Getlanguage;
		var screen = Screen.width + "X" + Screen.height;
		var os = SystemInfo.operatingSystem;
		var phone = SystemInfo.deviceModel;
		var version = Application.version;
		var body = string.Empty;
		// Leaves space at the top of the mail body for the user's message, above the device
		// details.
		for (var i = 0; i < 10; i++)
			body += System.Environment.NewLine;

		// ContactContent is looked up in the current language with an empty default; the lines
		// after it give support the user id, OS, model, screen size, language, level and app
		// version.
		body += string.Format(Language.LanguageService.Instance.GetStringByKey("ContactContent", string.Empty) + System.Environment.NewLine +
			"UserID:" + userId + System.Environment.NewLine +
			"Android Version:" + os + System.Environment.NewLine +
			"Model:" + phone + System.Environment.NewLine +
			"Screen:" + screen + System.Environment.NewLine +
			"Level Language:" + language + System.Environment.NewLine +
			"Level:" + level + System.Environment.NewLine +
			"App Version:" + version);

		AndroidShare.SendEmail(new string[1] { "support@mailbox.example" }, "Support", body, true, "Send mail...");
	}

	/// <summary>
	/// Returns true off Android and logs a warning, so callers can return before making
	/// Android-only calls.
	/// </summary>
	public static bool IfNotAndroid()
	{
		var valid = Application.platform == RuntimePlatform.Android;
		if (!valid)
		{
			Debug.LogWarning("You must run the demo on Android device or emulator to work");
		}
		return !valid;
	}
	//分享
	public static void ShareImage(string path, string title, string text)
	{

	}

	//获取国家
	public static string GetISOCountryCode()
	{
		// Reaches the TelephonyManager through the current Unity activity via JNI, so this works
		// only on Android and has no try block around the calls.
		AndroidJavaClass jcUP = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject joActi = jcUP.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass jcContext = new AndroidJavaClass("android.content.Context");
		AndroidJavaObject joTM = joActi.Call<AndroidJavaObject>("getSystemService", jcContext.GetStatic<string>("TELEPHONY_SERVICE"));
		string isoCode = joTM.Call<string>("getNetworkCountryIso");
		return isoCode;
	}

	/// <summary>
	/// Keys of cumulative ad and bonus counters in PlayerPrefs; each getter returns 0 when its key
	/// is missing.
	/// </summary>
	public static string REPORT_FULLAD_CNT_KEY = "report_fullad_cnt";

	public static string REPORT_VIDEOAD_CNT_KEY = "report_videoad_cnt";

	public static string REPORT_BONUS_CNT_KEY = "report_bonus_cnt";
	public static int GetFulladCnt()
	{
		return PlayerPrefs.GetInt(REPORT_FULLAD_CNT_KEY, 0);
	}

	/// <summary>
	/// Reads, adds and writes back, then saves at once so the new count is flushed to disk; e.g. 3
	/// stored plus 2 stores 5, and a negative addvalue lowers the count.
	/// </summary>
	public static void AddFulladCnt(int addvalue)
	{
		var cnt = PlayerPrefs.GetInt(REPORT_FULLAD_CNT_KEY, 0);
		cnt += addvalue;

		PlayerPrefs.SetInt(REPORT_FULLAD_CNT_KEY, cnt);
		PlayerPrefs.Save();
	}

	public static int GetVideoadCnt()
	{
		return PlayerPrefs.GetInt(REPORT_VIDEOAD_CNT_KEY, 0);
	}

	/// <summary>
	/// Same read, add and save pattern as AddFulladCnt, for the video ad counter.
	/// </summary>
	public static void AddVideoadCnt(int addvalue)
	{
		var cnt = PlayerPrefs.GetInt(REPORT_VIDEOAD_CNT_KEY, 0);
		cnt += addvalue;

		PlayerPrefs.SetInt(REPORT_VIDEOAD_CNT_KEY, cnt);
		PlayerPrefs.Save();
	}

	public static int GetBonusCnt()
	{
		return PlayerPrefs.GetInt(REPORT_BONUS_CNT_KEY, 0);
	}

	/// <summary>
	/// Same read, add and save pattern, for the bonus counter.
	/// </summary>
	public static void AddBonusCnt(int addvalue)
	{
		var cnt = PlayerPrefs.GetInt(REPORT_BONUS_CNT_KEY, 0);
		cnt += addvalue;

		PlayerPrefs.SetInt(REPORT_BONUS_CNT_KEY, cnt);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Maps the system language to a languestr index; English and any language not listed give 0.
	/// </summary>
	public static int languageidx()
	{
		var lang = 0;
		switch (Application.systemLanguage)
		{
			case SystemLanguage.German:
				lang = 1;
				break;
			case SystemLanguage.Spanish:
				lang = 2;
				break;
			case SystemLanguage.French:
				lang = 3;
				break;
			case SystemLanguage.Italian:
				lang = 4;
				break;
			case SystemLanguage.Portuguese:
				lang = 5;
				break;
			case SystemLanguage.Czech:
				lang = 6;
				break;
			case SystemLanguage.Danish:
				lang = 7;
				break;
			case SystemLanguage.Finnish:
				lang = 8;
				break;
			case SystemLanguage.Hungarian:
				lang = 9;
				break;
			case SystemLanguage.Indonesian:
				lang = 10;
				break;
			case SystemLanguage.Dutch:
				lang = 12;
				break;
			case SystemLanguage.Norwegian:
				lang = 13;
				break;
			case SystemLanguage.Polish:
				lang = 14;
				break;
			case SystemLanguage.Russian:
				lang = 15;
				break;
			case SystemLanguage.Swedish:
				lang = 16;
				break;
			case SystemLanguage.Turkish:
				lang = 17;
				break;
			case SystemLanguage.English:
				lang = 0;
				break;
			default:
				lang = 0;
				break;
		}

		// MS and AZ have no case in the switch, so they are detected from the Android locale, and
		// only when the result is still 0: code MS yields 11 and AZ yields 18.
		if (lang == 0)
		{
			var code = GetLanguageCode();
			if (code == "MS")
			{
				lang = 11;
			}
			else if (code == "AZ")
			{
				lang = 18;
			}
		}
		return lang;
	}


	/// <summary>
	/// Returns the default Java locale's language in upper case, e.g. de becomes DE; any failure,
	/// such as running off Android, returns empty, so languageidx keeps 0.
	/// </summary>
	public static string GetLanguageCode()
	{
		try
		{
			AndroidJavaClass jo = new AndroidJavaClass("java.util.Locale");
			AndroidJavaObject jl = jo.CallStatic<AndroidJavaObject>("getDefault");
			string curLanguage = jl.Call<string>("getLanguage");
			return curLanguage.ToUpper();
		}
		catch (Exception)
		{
			return string.Empty;
		}
	}


	//遍历本地记录获取设备特征
	private static readonly string KEY_DEVICE_ID = "CommonUtils_deviceId";
	/// <summary>
	/// Reuses the stored id when it is longer than 10 characters. A generated id is Guest_ plus a
	/// 36-character UUID, 42 characters in all, so it is taken from the cache on every later call.
	/// </summary>
	public static string GetDeviceId()
	{
		var deviceId = string.Empty;
		if (PlayerPrefs.HasKey(KEY_DEVICE_ID))
		{
			deviceId = PlayerPrefs.GetString(KEY_DEVICE_ID, string.Empty);
			if (deviceId.Length > 10)
			{
				return deviceId;
			}
		}

		var androidGetInfo = new AndroidJavaClass("android.os.Build");
		// Appends the length mod 10 of each of seven Build fields to 35, e.g. a 12-character BOARD
		// adds 2, giving nine digits.
		var rawid = "35" + //we make this look like a valid IMEI
					 androidGetInfo.GetStatic<string>("BOARD").Length % 10 +
					 androidGetInfo.GetStatic<string>("BRAND").Length % 10 +
					 androidGetInfo.GetStatic<string>("CPU_ABI").Length % 10 +
					 androidGetInfo.GetStatic<string>("DEVICE").Length % 10 +
					 androidGetInfo.GetStatic<string>("MANUFACTURER").Length % 10 +
					 androidGetInfo.GetStatic<string>("MODEL").Length % 10 +
					 androidGetInfo.GetStatic<string>("PRODUCT").Length % 10;

		var serialId = string.Empty;
		// If SERIAL cannot be read, it is treated as empty.
		try
		{
			serialId = androidGetInfo.GetStatic<string>("SERIAL");
		}
		catch
		{
			serialId = string.Empty;
		}
		// An empty serial, or one shorter than 10 characters, is not used.
		var isSerialValid = true;
		if (string.IsNullOrEmpty(serialId))
		{
			isSerialValid = false;
		}
		else if (serialId.Length < 10)
		{
			isSerialValid = false;
		}
		if (isSerialValid)
		{
			// With a usable serial, the UUID's two 64-bit halves come from the hash codes of the
			// digit string and the serial; otherwise a random UUID is used.
			var guid = new AndroidJavaObject("java.util.UUID", (long)rawid.GetHashCode(), (long)serialId.GetHashCode());
			deviceId = "Guest_" + guid.Call<string>("toString");
		}
		else
		{
			var uuid = new AndroidJavaClass("java.util.UUID");
			var guid = uuid.CallStatic<AndroidJavaObject>("randomUUID");
			deviceId = "Guest_" + guid.Call<string>("toString");
		}

		// Stored so that later calls return the cached id.
		PlayerPrefs.SetString(KEY_DEVICE_ID, deviceId);
		return deviceId;
	}
}
