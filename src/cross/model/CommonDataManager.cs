/*
 * Keeps three counters and a date in PlayerPrefs under fixed keys. AddGameOpenCount raises the
 * open count on every call and also raises the day count on the first call of each calendar day;
 * AddPurchasedCount raises the purchase count. The getters read with a default of 0, so a missing
 * key counts as zero.
 */
using System;
using UnityEngine;

namespace cross.model
{
    /// <summary>
    /// The user's counters kept in PlayerPrefs: game opens, verified purchases and days played
    /// </summary>
    public static class CommonDataManager
    {
        private static readonly string KEY_GAME_OPEN_COUNT = "cross_model_CommonDataManager_GameOpenCount";
        private static readonly string KEY_PURCHASED_COUNT = "cross_model_CommonDataManager_PurchasedCount";
        private static readonly string KEY_USER_DAYS = "cross_model_CommonDataManager_UserDays";
        private static readonly string KEY_LAST_OPEN_DAY = "cross_model_CommonDataManager_LastOpenDay";

        public static void AddGameOpenCount()
        {
            PlayerPrefs.SetInt(KEY_GAME_OPEN_COUNT, GetGameOpenCount() + 1);

            // The day is compared as a local yyyy-MM-dd string. Opens at 23:59 and again at 00:01
            // count as two days, while ten opens on one date count as one.
            var today = DateTime.Now.ToString("yyyy-MM-dd");
            if (PlayerPrefs.GetString(KEY_LAST_OPEN_DAY) != today)
            {
                PlayerPrefs.SetString(KEY_LAST_OPEN_DAY, today);
                PlayerPrefs.SetInt(KEY_USER_DAYS, GetUserDays() + 1);
            }
        }

        public static int GetGameOpenCount()
        {
            return PlayerPrefs.GetInt(KEY_GAME_OPEN_COUNT, 0);
        }

        public static void AddPurchasedCount()
        {
            PlayerPrefs.SetInt(KEY_PURCHASED_COUNT, GetPurchasedCount() + 1);
        }

        public static int GetPurchasedCount()
        {
            return PlayerPrefs.GetInt(KEY_PURCHASED_COUNT, 0);
        }

        public static int GetUserDays()
        {
            return PlayerPrefs.GetInt(KEY_USER_DAYS, 0);
        }
    }
}
