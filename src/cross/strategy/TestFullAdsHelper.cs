/*
 * Decides whether a full-screen ad may be shown to users enrolled in an ad-frequency test, and
 * sends analytics events tagged with that user's test parameters. Init must run first. It either
 * restores a stored enrolment or, for a new user with no stored decision, enrolls them from the
 * supplied config and picks one test variant at random. The variant's four thresholds are saved to
 * PlayerPrefs so they stay fixed across launches. AllowToShowAds checks those thresholds against
 * the last show level and time, which callers record through NotifyFullAdsShow.
 */
using cross.analytice;
using cross.utils;
using System;
using UnityEngine;

namespace cross.strategy
{
    public class TestFullAdsHelper
    {
        /// <summary>
        /// These PlayerPrefs keys hold the enrolment flag and the chosen variant's thresholds,
        /// written once by Init.
        /// </summary>
        private readonly static string PREF_KEY_IS_TEST_USER = "TestFullAdsHelper_is_test_user";
        private readonly static string PREF_KEY_FROM_LEVEL = "TestFullAdsHelper_from_level";
        private readonly static string PREF_KEY_EVERY_X_LEVEL = "TestFullAdsHelper_every_x_level";
        private readonly static string PREF_KEY_EVERY_X_SECOND = "TestFullAdsHelper_every_x_second";
        private readonly static string PREF_KEY_AFTER_LEVEL = "TestFullAdsHelper_after_level";

        /// <summary>
        /// Written by NotifyFullAdsShow and read back by AllowToShowAds for the level and time
        /// gaps.
        /// </summary>
        private readonly static string PREF_KEY_LAST_ADS_SHOW_TIME = "TestFullAdsHelper_last_ads_show_time";
        private readonly static string PREF_KEY_FINISH_LEVEL_COUNT_WHEN_LAST_ADS_SHOW = "TestFullAdsHelper_finish_level_count_when_last_ads_show";

        private readonly static bool SHOW_LOG = true;

        /// <summary>
        /// When true, every new user without a stored decision is enrolled whatever the config
        /// says, but the variant pick still needs a non-empty test.all_tests.
        /// </summary>
        private static readonly bool TEST_MODE = false;

        /// <summary>
        /// Static state filled by Init; until Init runs it reads as not a test user with all
        /// thresholds zero.
        /// </summary>
        private static bool isTestUser;
        private static int fromLevel;
        private static int everyXLevel;
        private static int everyXSecond;
        private static int afterLevel;

        public static void Init(bool isNewUser, TestFullAds test)
        {
            // The stored flag has three states: -1 means no decision has been saved yet, 1 means
            // test user, and 0 means decided against.
            int is_test_user_pref = PlayerPrefs.GetInt(PREF_KEY_IS_TEST_USER, -1);
            if (is_test_user_pref == 1)
            {
                isTestUser = true;
                fromLevel = PlayerPrefs.GetInt(PREF_KEY_FROM_LEVEL, 0);
                everyXLevel = PlayerPrefs.GetInt(PREF_KEY_EVERY_X_LEVEL, 0);
                everyXSecond = PlayerPrefs.GetInt(PREF_KEY_EVERY_X_SECOND, 0);
                afterLevel = PlayerPrefs.GetInt(PREF_KEY_AFTER_LEVEL, 0);
                if (SHOW_LOG)
                {
                    Debug.Log(string.Format("TestFullAdsHelper: is test user, fromLevel={0}, everyXLevel={1}, everyXSecond={2}, afterLevel={3}",
                        fromLevel, everyXLevel, everyXSecond, afterLevel));
                }
            }
            else if (isNewUser && is_test_user_pref != 0)
            {
                // Short-circuit order means the country is queried only when the test is enabled.
                // GetISOCountryCode returns "null" rather than an empty string, so it can still be
                // compared with test.country.
                isTestUser = TEST_MODE || (test.enable == 1 && AndroidUtils.GetISOCountryCode() == test.country && test.all_tests != null && test.all_tests.Count > 0);
                // Saving 0 or 1 makes the decision once. Later launches take the first branch for
                // 1, and skip enrolment for 0.
                PlayerPrefs.SetInt(PREF_KEY_IS_TEST_USER, isTestUser ? 1 : 0);
                if (isTestUser)
                {
                    // The int overload of Random.Range excludes its upper bound, so with 3 tests
                    // the index is 0, 1 or 2.
                    int randomIdx = UnityEngine.Random.Range(0, test.all_tests.Count);
                    fromLevel = test.all_tests[randomIdx].from_level;
                    everyXLevel = test.all_tests[randomIdx].every_x_level;
                    everyXSecond = test.all_tests[randomIdx].every_x_second;
                    afterLevel = test.all_tests[randomIdx].after_level_everyone;
                    PlayerPrefs.SetInt(PREF_KEY_FROM_LEVEL, fromLevel);
                    PlayerPrefs.SetInt(PREF_KEY_EVERY_X_LEVEL, everyXLevel);
                    PlayerPrefs.SetInt(PREF_KEY_EVERY_X_SECOND, everyXSecond);
                    PlayerPrefs.SetInt(PREF_KEY_AFTER_LEVEL, afterLevel);
                    // Runs after the fields are set so the event name carries the chosen values,
                    // and only at enrolment, not on later launches.
                    LogInit();
                    if (SHOW_LOG)
                    {
                        Debug.Log(string.Format("TestFullAdsHelper: is test user, fromLevel={0}, everyXLevel={1}, everyXSecond={2}, afterLevel={3}",
                            fromLevel, everyXLevel, everyXSecond, afterLevel));
                    }
                }
                else if (SHOW_LOG)
                {
                    Debug.Log("TestFullAdsHelper: is not test user.");
                }
            }
            else if (SHOW_LOG)
            {
                // Also reached by an existing user with no stored flag (isNewUser false), who is
                // never enrolled.
                Debug.Log("TestFullAdsHelper: is not test user.");
            }
        }

        public static bool IsTestUser()
        {
            return isTestUser;
        }

        public static void NotifyFullAdsShow()
        {
            // Local time formatted with the current culture; AllowToShowAds parses it back with
            // DateTime.TryParse under the same culture.
            PlayerPrefs.SetString(PREF_KEY_LAST_ADS_SHOW_TIME, DateTime.Now.ToString());
        }

        /// <summary>
        /// Also records the finished-level count, which AllowToShowAds uses for its every-x-level
        /// gap.
        /// </summary>
        public static void NotifyFullAdsShow(int finishLevelCount)
        {
            NotifyFullAdsShow();
            PlayerPrefs.SetInt(PREF_KEY_FINISH_LEVEL_COUNT_WHEN_LAST_ADS_SHOW, finishLevelCount);
        }

        /// <summary>
        /// Checks run in order, and the first decisive one wins: non-test users are allowed, then
        /// reaching afterLevel allows, then being below fromLevel denies, then the level gap and
        /// finally the time gap can deny.
        /// </summary>
        public static bool AllowToShowAds(int finishLevelCount, bool ignoreLevelInterval = false)
        {
            if (!IsTestUser())
            {
                if (SHOW_LOG)
                {
                    Debug.Log("TestFullAdsHelper: is not test user.");
                }
                return true;
            }
            if (SHOW_LOG)
            {
                Debug.Log(string.Format("TestFullAdsHelper: is test user, current_finish_level={0}", finishLevelCount));
            }
            if (SHOW_LOG)
            {
                Debug.Log(string.Format("TestFullAdsHelper: after_level_everyone={0}", afterLevel));
            }
            // Once the finished count reaches afterLevel the test limits stop applying; for
            // example, with afterLevel 20, a finished count of 20 is allowed.
            if (finishLevelCount >= afterLevel)
            {
                if (SHOW_LOG)
                {
                    Debug.Log("TestFullAdsHelper: allow to show ads.");
                }
                return true;
            }
            if (SHOW_LOG)
            {
                Debug.Log(string.Format("TestFullAdsHelper: from_level={0}", fromLevel));
            }
            // Before fromLevel no ad is shown; for example, fromLevel 5 with 4 levels finished is
            // denied.
            if (fromLevel > finishLevelCount)
            {
                if (SHOW_LOG)
                {
                    Debug.Log("TestFullAdsHelper: not allow to show ads.");
                }
                return false;
            }
            // Falls back to 0 when no level was ever recorded, for example when only the
            // parameterless NotifyFullAdsShow was called.
            int lastShowAdsLevel = PlayerPrefs.GetInt(PREF_KEY_FINISH_LEVEL_COUNT_WHEN_LAST_ADS_SHOW, 0);
            if (SHOW_LOG)
            {
                Debug.Log(string.Format("TestFullAdsHelper: lastShowAdsLevel={0}, every_x_level={1}", lastShowAdsLevel, everyXLevel));
            }
            // With lastShowAdsLevel 4 and everyXLevel 3, 6 finished gives a gap of 2 < 3 and is
            // denied, while 7 passes. ignoreLevelInterval skips this check.
            if (!ignoreLevelInterval && (finishLevelCount - lastShowAdsLevel) < everyXLevel)
            {
                if (SHOW_LOG)
                {
                    Debug.Log("TestFullAdsHelper: not allow to show ads.");
                }
                return false;
            }
            string lastShowTimeStr = PlayerPrefs.GetString(PREF_KEY_LAST_ADS_SHOW_TIME, string.Empty);
            // Starts as the current time only for the log line below; TryParse overwrites it.
            DateTime lastShowTime = DateTime.Now;
            if (SHOW_LOG)
            {
                Debug.Log(string.Format("TestFullAdsHelper: lastShowTime={0}, currentTime={1}, every_x_second={2}", 
                    lastShowTimeStr, lastShowTime.ToString(), everyXSecond));
            }
            // A missing or unparsable stored time skips the time check entirely, so the ad is
            // allowed.
            if (!string.IsNullOrEmpty(lastShowTimeStr) && DateTime.TryParse(lastShowTimeStr, out lastShowTime))
            {
                // For example, with everyXSecond 60 and the last ad 45 seconds ago, 45 < 60 and
                // the ad is denied.
                double intervalSeconds = (DateTime.Now - lastShowTime).TotalSeconds;
                if (SHOW_LOG)
                {
                    Debug.Log("TestFullAdsHelper: show ad interval seconds = " + intervalSeconds);
                }
                if (intervalSeconds < everyXSecond)
                {
                    if (SHOW_LOG)
                    {
                        Debug.Log("TestFullAdsHelper: not allow to show ads.");
                    }
                    return false;
                }
            }
            if (SHOW_LOG)
            {
                Debug.Log(string.Format("TestFullAdsHelper: Allow to show ads"));
            }
            return true;
        }

        private static void LogInit()
        {
            if (!isTestUser)
            {
                return;
            }
            // The event name encodes the variant, for example "TestFullAds_5_3_60_20".
            AnalyticeManager.FlurryLog(true, string.Format("TestFullAds_{0}_{1}_{2}_{3}", fromLevel, everyXLevel, everyXSecond, afterLevel));
        }

        public static void LogPurchase(string itemId)
        {
            if (!isTestUser)
            {
                return;
            }
            // Keeps only the last dot-separated segment, so "a.b.coins" becomes "coins"; an id
            // without a dot is used whole.
            string[] itemIdArr = itemId.Split('.');
            if (itemIdArr.Length > 1)
            {
                itemId = itemIdArr[itemIdArr.Length - 1];
            }
            AnalyticeManager.FlurryLog(true, string.Format("TestFullAds_Purchase_{0}_{1}_{2}_{3}", fromLevel, everyXLevel, everyXSecond, afterLevel), "item", itemId);
        }

        public static void LogLaunch()
        {
            if (!isTestUser)
            {
                return;
            }
            AnalyticeManager.FlurryLog(true, string.Format("TestFullAds_Launch_{0}_{1}_{2}_{3}", fromLevel, everyXLevel, everyXSecond, afterLevel));
        }

        public static void LogShowAds()
        {
            if (!isTestUser)
            {
                return;
            }
            AnalyticeManager.FlurryLog(true, string.Format("TestFullAds_ShowAds_{0}_{1}_{2}_{3}", fromLevel, everyXLevel, everyXSecond, afterLevel));
        }

    }
}
