/*
 * Static access point for the level, bonus word and word meaning providers, and for the
 * per-language latest-level counter kept in PlayerPrefs. Each language index from 0 to 18 in
 * ShareClass.languageNow has its own key, so those indices keep separate progress. Reads return 0
 * for a key that was never written, and any index outside 0 to 18 falls back to the index-0 key
 * for both reads and writes. The level provider is rebuilt whenever the language index changes,
 * while the other two providers are created once and kept in static fields for later calls.
 */
using UnityEngine;

namespace cross.model
{
    public class LevelManager
    {
        /// <summary>
        /// One PlayerPrefs key per language index, listed in the order the switches below use: the
        /// key ending _us for 0 through the key ending _az for 18. Renaming a key makes stored
        /// progress for that index read as 0.
        /// </summary>
        private static readonly string KEY_LATEST_LEVEL_US = "cross_model_manager_LevelManager_LatestLevel_us";
        private static readonly string KEY_LATEST_LEVEL_DE = "cross_model_manager_LevelManager_LatestLevel_de";
        private static readonly string KEY_LATEST_LEVEL_ES = "cross_model_manager_LevelManager_LatestLevel_es";
        private static readonly string KEY_LATEST_LEVEL_FR = "cross_model_manager_LevelManager_LatestLevel_fr";
        private static readonly string KEY_LATEST_LEVEL_IT = "cross_model_manager_LevelManager_LatestLevel_it";
        private static readonly string KEY_LATEST_LEVEL_PT = "cross_model_manager_LevelManager_LatestLevel_pt";
        private static readonly string KEY_LATEST_LEVEL_CS = "cross_model_manager_LevelManager_LatestLevel_cs";
        private static readonly string KEY_LATEST_LEVEL_DA = "cross_model_manager_LevelManager_LatestLevel_da";
        private static readonly string KEY_LATEST_LEVEL_FI = "cross_model_manager_LevelManager_LatestLevel_fi";
        private static readonly string KEY_LATEST_LEVEL_HU = "cross_model_manager_LevelManager_LatestLevel_hu";
        private static readonly string KEY_LATEST_LEVEL_ID = "cross_model_manager_LevelManager_LatestLevel_id";
        private static readonly string KEY_LATEST_LEVEL_MS = "cross_model_manager_LevelManager_LatestLevel_ms";
        private static readonly string KEY_LATEST_LEVEL_NL = "cross_model_manager_LevelManager_LatestLevel_nl";
        private static readonly string KEY_LATEST_LEVEL_NO = "cross_model_manager_LevelManager_LatestLevel_no";
        private static readonly string KEY_LATEST_LEVEL_PL = "cross_model_manager_LevelManager_LatestLevel_pl";
        private static readonly string KEY_LATEST_LEVEL_RU = "cross_model_manager_LevelManager_LatestLevel_ru";
        private static readonly string KEY_LATEST_LEVEL_SV = "cross_model_manager_LevelManager_LatestLevel_sv";
        private static readonly string KEY_LATEST_LEVEL_TR = "cross_model_manager_LevelManager_LatestLevel_tr";
        private static readonly string KEY_LATEST_LEVEL_AZ = "cross_model_manager_LevelManager_LatestLevel_az";
        
        /// <summary>
        /// Cached provider for the language index recorded in levelProviderLanguage.
        /// </summary>
        static LevelProvider levelProvider;
        /// <summary>
        /// Starts at -1, and together with the null check this means the first call always builds a
        /// provider.
        /// </summary>
        static int levelProviderLanguage = -1;
        /// <summary>
        /// A single shared instance, so every caller works on the same cached bonus word sets that
        /// it writes to disk.
        /// </summary>
        static BonusWordProvider bonusWordProvider;
        static WordMeaningProvider wordMeaningProvider;

        /// <summary>
        /// Returns a provider for the current language and replaces the cached one when
        /// ShareClass.languageNow differs from the index it was built for. The replacement matters
        /// because LevelProvider.PreLoad never reloads once its list exists, so an old instance
        /// would keep serving the previous language's levels. Example: a provider built at index 2,
        /// then languageNow set to 3, leads to a new provider being created and 3 being recorded.
        /// </summary>
        public static LevelProvider GetLevelProvider()
        {
            if (levelProvider == null || levelProviderLanguage != ShareClass.languageNow)
            {
                levelProvider = new LevelProvider();
                levelProviderLanguage = ShareClass.languageNow;
            }

            return levelProvider;
        }
        
        /// <summary>
        /// Not tied to the language: the provider reads fixed file paths, so one instance serves
        /// every language.
        /// </summary>
        public static BonusWordProvider GetBonusWordProvider()
        {
            if (bonusWordProvider == null)
            {
                bonusWordProvider = new BonusWordProvider();
            }

            return bonusWordProvider;
        }
        
        /// <summary>
        /// Created once and not rebuilt on a language change, because the meaning asset path it
        /// loads is fixed.
        /// </summary>
        public static WordMeaningProvider GetWordMeaningProvider()
        {
            if (wordMeaningProvider == null)
            {
                wordMeaningProvider = new WordMeaningProvider();
            }

            return wordMeaningProvider;
        }
        
        /// <summary>
        /// Reads the latest-level counter for ShareClass.languageNow, or 0 when it was never set.
        /// Indices outside 0 to 18 skip the switch and read the index-0 key, so languageNow 25
        /// reports the same value as 0.
        /// </summary>
        public static int GetLatestLevel()
        {
            switch (ShareClass.languageNow) {
                case 0: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_US, 0);
                case 1: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_DE, 0);
                case 2: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_ES, 0);
                case 3: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_FR, 0);
                case 4: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_IT, 0);
                case 5: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_PT, 0);
                case 6: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_CS, 0);
                case 7: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_DA, 0);
                case 8: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_FI, 0);
                case 9: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_HU, 0);
                case 10: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_ID, 0);
                case 11: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_MS, 0);
                case 12: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_NL, 0);
                case 13: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_NO, 0);
                case 14: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_PL, 0);
                case 15: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_RU, 0);
                case 16: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_SV, 0);
                case 17: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_TR, 0);
                case 18: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_AZ, 0);
            }

            return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_US, 0);
        }
        
        /// <summary>
        /// Advances the current language's counter by one unless it is already at or above the
        /// provider's total level count, and returns whether it advanced. The call to
        /// GetLevelProvider may build and load a provider for the current language. Example: with
        /// 50 levels, a stored 49 becomes 50 and the method returns true. A further call sees 50
        /// &gt;= 50 and returns false without writing. The counter can therefore equal the total
        /// count, for which GetLevel returns null.
        /// </summary>
        public static bool AddLatestLevel()
        {
            var latestLevel = GetLatestLevel();
            if (latestLevel >= GetLevelProvider().GetTotalLevelCount())
            {
                return false;
            }
            
            // Uses the same key mapping as GetLatestLevel, so out-of-range indices write the
            // index-0 key that GetLatestLevel also reads. No PlayerPrefs.Save is called here, and
            // Unity writes preferences to disk on a normal quit or on an explicit Save.
            switch (ShareClass.languageNow) {
                case 1:  PlayerPrefs.SetInt(KEY_LATEST_LEVEL_DE, latestLevel + 1); break;
                case 2:  PlayerPrefs.SetInt(KEY_LATEST_LEVEL_ES, latestLevel + 1); break;
                case 3:  PlayerPrefs.SetInt(KEY_LATEST_LEVEL_FR, latestLevel + 1); break;
                case 4:  PlayerPrefs.SetInt(KEY_LATEST_LEVEL_IT, latestLevel + 1); break;
                case 5:  PlayerPrefs.SetInt(KEY_LATEST_LEVEL_PT, latestLevel + 1); break;
                case 6:  PlayerPrefs.SetInt(KEY_LATEST_LEVEL_CS, latestLevel + 1); break;
                case 7:  PlayerPrefs.SetInt(KEY_LATEST_LEVEL_DA, latestLevel + 1); break;
                case 8:  PlayerPrefs.SetInt(KEY_LATEST_LEVEL_FI, latestLevel + 1); break;
                case 9:  PlayerPrefs.SetInt(KEY_LATEST_LEVEL_HU, latestLevel + 1); break;
                case 10: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_ID, latestLevel + 1); break;
                case 11: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_MS, latestLevel + 1); break;
                case 12: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_NL, latestLevel + 1); break;
                case 13: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_NO, latestLevel + 1); break;
                case 14: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_PL, latestLevel + 1); break;
                case 15: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_RU, latestLevel + 1); break;
                case 16: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_SV, latestLevel + 1); break;
                case 17: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_TR, latestLevel + 1); break;
                case 18: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_AZ, latestLevel + 1); break;
                case 0: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_US, latestLevel + 1); break;
                default: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_US, latestLevel + 1); break;
            }
            return true;
        }
        
        /// <summary>
        /// Stores i for the current language as given, without comparing it to the level count as
        /// AddLatestLevel does.
        /// </summary>
        public static void SetLatestLevel(int i)
        {
            switch (ShareClass.languageNow) {
                case 1: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_DE, i); break;
                case 2: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_ES, i); break;
                case 3: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_FR, i); break;
                case 4: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_IT, i); break;
                case 5: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_PT, i); break;
                case 6: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_CS, i); break;
                case 7: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_DA, i); break;
                case 8: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_FI, i); break;
                case 9: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_HU, i); break;
                case 10: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_ID, i); break;
                case 11: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_MS, i); break;
                case 12: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_NL, i); break;
                case 13: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_NO, i); break;
                case 14: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_PL, i); break;
                case 15: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_RU, i); break;
                case 16: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_SV, i); break;
                case 17: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_TR, i); break;
                case 18: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_AZ, i); break;
                case 0: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_US, i); break;
                default: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_US, i); break;
            }
        }
        
        /// <summary>
        /// Same lookup as GetLatestLevel, but for an explicit index instead of
        /// ShareClass.languageNow, so other languages' progress can be read. Example: idx 3 reads
        /// the key ending _fr.
        /// </summary>
        public static int GetLanguageLevel(int idx)
        {
            switch (idx) {
                case 0: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_US, 0);
                case 1: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_DE, 0);
                case 2: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_ES, 0);
                case 3: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_FR, 0);
                case 4: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_IT, 0);
                case 5: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_PT, 0);
                case 6: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_CS, 0);
                case 7: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_DA, 0);
                case 8: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_FI, 0);
                case 9: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_HU, 0);
                case 10: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_ID, 0);
                case 11: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_MS, 0);
                case 12: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_NL, 0);
                case 13: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_NO, 0);
                case 14: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_PL, 0);
                case 15: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_RU, 0);
                case 16: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_SV, 0);
                case 17: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_TR, 0);
                case 18: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_AZ, 0);
                default: return PlayerPrefs.GetInt(KEY_LATEST_LEVEL_US, 0);
            }
        }
        
        /// <summary>
        /// Explicit-index counterpart of SetLatestLevel. Writing the counter of a language that is
        /// not active leaves the cached level provider untouched, since that provider depends only
        /// on the language index.
        /// </summary>
        public static void SetLanguageLevel(int idx, int lvl)
        {
            switch (idx) {
                case 0: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_US, lvl); break;
                case 1: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_DE, lvl); break;
                case 2: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_ES, lvl); break;
                case 3: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_FR, lvl); break;
                case 4: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_IT, lvl); break;
                case 5: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_PT, lvl); break;
                case 6: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_CS, lvl); break;
                case 7: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_DA, lvl); break;
                case 8: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_FI, lvl); break;
                case 9: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_HU, lvl); break;
                case 10: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_ID, lvl); break;
                case 11: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_MS, lvl); break;
                case 12: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_NL, lvl); break;
                case 13: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_NO, lvl); break;
                case 14: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_PL, lvl); break;
                case 15: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_RU, lvl); break;
                case 16: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_SV, lvl); break;
                case 17: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_TR, lvl); break;
                case 18: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_AZ, lvl); break;
                default: PlayerPrefs.SetInt(KEY_LATEST_LEVEL_US, lvl); break;
            }
        }
    }
}
