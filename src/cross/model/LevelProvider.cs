/*
 * Loads the level list for the active language from Resources text assets and attaches each
 * level's bonus words and special word. PreLoad picks three asset paths from
 * ShareClass.languageNow. Only on its first run per instance, it then decrypts the level asset
 * with SafetyUtils.Decrypt, parses it with JsonUtility and wraps each entry in a
 * CombinedLevelBean. Lines of the bonus word and special word assets are then matched to levels by
 * position. GetLevel and GetTotalLevelCount call PreLoad themselves, and LevelManager replaces the
 * instance when the language changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using cross.utils;
using UnityEngine;
using Random = UnityEngine.Random;

namespace cross.model
{
    /// <summary>
    /// 关卡数据提供者
    /// </summary>
    public class LevelProvider
    {
        /// <summary>
        /// Default paths, kept for index 0 and for any index the switch in PreLoad does not list.
        /// They are instance fields, so PreLoad overwrites them only on this instance.
        /// </summary>
        public string                     LEVEL_PATH              = "cross/level/levels";
        public string                     LEVEL_BONUS_WORD_PATH   = "cross/level/bonus_words";
        public string                     LEVEL_SPECIAL_WORD_PATH = "cross/level/special_words";
        /// <summary>
        /// Null until the first PreLoad. Once assigned, even as an empty list, PreLoad never loads
        /// again on this instance.
        /// </summary>
        private List<CombinedLevelBean>   levelList;

        public void PreLoad()
        {
            var languageNow = ShareClass.languageNow;
            
            // Runs on every PreLoad call, before the early return, so the paths follow languageNow
            // even after loading, but the list already loaded is not refreshed.
            switch (languageNow) {
                case 1:
                    LEVEL_PATH = "cross/level/de_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/de_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/de_special_words";
                    break;
                case 2:
                    LEVEL_PATH = "cross/level/es_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/es_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/es_special_words";
                    break;
                case 3:
                    LEVEL_PATH = "cross/level/fr_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/fr_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/fr_special_words";
                    break;
                case 4:
                    LEVEL_PATH = "cross/level/it_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/it_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/it_special_words";
                    break;
                case 5:
                    LEVEL_PATH = "cross/level/pt_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/pt_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/pt_special_words";
                    break;
                case 6:
                    LEVEL_PATH = "cross/level/cs_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/cs_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/cs_special_words";
                    break;
                case 7:
                    LEVEL_PATH = "cross/level/da_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/da_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/da_special_words";
                    break;
                case 8:
                    LEVEL_PATH = "cross/level/fi_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/fi_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/fi_special_words";
                    break;
                case 9:
                    LEVEL_PATH = "cross/level/hu_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/hu_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/hu_special_words";
                    break;
                case 10:
                    LEVEL_PATH = "cross/level/id_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/id_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/id_special_words";
                    break;
                case 11:
                    LEVEL_PATH = "cross/level/ms_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/ms_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/ms_special_words";
                    break;
                case 12:
                    LEVEL_PATH = "cross/level/nl_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/nl_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/nl_special_words";
                    break;
                case 13:
                    LEVEL_PATH = "cross/level/no_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/no_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/no_special_words";
                    break;
                case 14:
                    LEVEL_PATH = "cross/level/pl_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/pl_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/pl_special_words";
                    break;
                case 15:
                    LEVEL_PATH = "cross/level/ru_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/ru_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/ru_special_words";
                    break;
                case 16:
                    LEVEL_PATH = "cross/level/sv_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/sv_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/sv_special_words";
                    break;
                case 17:
                    LEVEL_PATH = "cross/level/tr_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/tr_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/tr_special_words";
                    break;
                case 18:
                    LEVEL_PATH = "cross/level/az_levels";
                    LEVEL_BONUS_WORD_PATH = "cross/level/az_bonus_words";
                    LEVEL_SPECIAL_WORD_PATH = "cross/level/az_special_words";
                    break;
            }
            
            
            if (levelList != null)
            {
                return;
            }

            // Assigned before the asset is read, so a missing or empty asset leaves an empty list
            // and GetTotalLevelCount returns 0.
            levelList = new List<CombinedLevelBean>();
            var asset = Resources.Load(LEVEL_PATH) as TextAsset;
            if (asset != null && !string.IsNullOrEmpty(asset.text))
            {
                // The asset text is decrypted before JSON parsing. The order of LevelItems sets
                // the level indices, with the first entry at 0.
                var json         = SafetyUtils.Decrypt(asset.text);
                var levelFileBean = JsonUtility.FromJson<LevelFileBean>(json);
                foreach (var levelBean in levelFileBean.LevelItems)
                {
                    levelList.Add(new CombinedLevelBean
                    {
                        levelBean = levelBean,
                    });
                }

                // delete last two rows
                levelList.RemoveAt(levelList.Count - 1);
                // Example: a parsed file of 102 items leaves 100 levels after these two removals.
                levelList.RemoveAt(levelList.Count - 1);
            }
            else
            {
                // Without levels, the word assets are never read.
                return;
            }
            
            asset = Resources.Load(LEVEL_BONUS_WORD_PATH) as TextAsset;
            if (asset != null)
            {
                var data = SafetyUtils.Decrypt(asset.text);
                // RemoveEmptyEntries drops blank lines, so the n-th non-empty line belongs to
                // level n. The loop also stops at the level count.
                var lines = data.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lines.Length&&i < levelList.Count; i++)
                {
                    // The second '-' field, split on ';', becomes the level's bonus words. For
                    // example, a line shaped "x-aa;bb" gives { "aa", "bb" }. Lines with no second
                    // field, or an empty one, leave bonusWords unset.
                    var words = lines[i].Split(new char[] { '-' });
                    if (words.Length > 1 && !string.IsNullOrEmpty(words[1]) && levelList.Count > i)
                    {
                        // set it to level
                        levelList[i].bonusWords = words[1].Split(new char[]{';'});
                    }
                }
            }

            
            // Special words use the same line-to-level matching, but the loop stops two lines
            // before the end, so the last two non-empty lines are never assigned. The second '-'
            // field becomes the level's single specialWord.
            asset = Resources.Load(LEVEL_SPECIAL_WORD_PATH) as TextAsset;
            // special_words
            {
                var data = SafetyUtils.Decrypt(asset.text);
                {
                    var lines = data.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    for (var i = 0; i < lines.Length - 2 && i < levelList.Count; i++)
                    {
                        var words = lines[i].Split('-');
                        // set it to level
                        levelList[i].specialWord = words[1];
                    }
                }
            }
        }

        /// <summary>
        /// Returns the level at a zero-based index, or null when the index is at or past the count.
        /// With 100 levels, 99 is the last and 100 returns null.
        /// </summary>
        public CombinedLevelBean GetLevel(int index)
        {
            PreLoad();
            if (levelList.Count <= index)
            {
                return null;
            }
            return levelList[index];
        }

        /// <summary>
        /// Counts levels after the two trailing entries are removed, and returns 0 when the level
        /// asset was missing or empty.
        /// </summary>
        public int GetTotalLevelCount()
        {
            PreLoad();
            return levelList.Count;
        }
    }
}
