/*
 * Tracks the bonus words the player has found in two sets. One set holds words pending for the
 * level in progress, and the other is cumulative. Each set is lazily loaded from, and saved to, a
 * one-word-per-line file under Application.persistentDataPath. AddBonusWord stores an uppercased
 * word in the pending set and rewrites that file at once, so the word survives a restart
 * mid-level. SaveAndClearLatestBonusWord merges the pending words into the cumulative set, writes
 * the cumulative file and deletes the pending one.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace cross.model
{
    public class BonusWordProvider
    {
        private HashSet<string> bonusWordFound;
        private HashSet<string> bonusWordFoundInLatestLevel;
        
        /// <summary>
        /// Loads the cumulative file on first call and returns the same cached set afterwards. A
        /// missing file yields an empty set.
        /// </summary>
        public HashSet<string> ReadBonusWordsFound()
        {
            if (bonusWordFound == null)
            {
                var path = GetAllBonusSavePath();
                if (File.Exists(path))
                {
                    bonusWordFound = new HashSet<string>(File.ReadAllLines(path));
                }
                else
                {
                    bonusWordFound = new HashSet<string>();
                }   
            }

            return bonusWordFound;
        }
        
        public HashSet<string> ReadLatestBonusWordsFound()
        {
            if (bonusWordFoundInLatestLevel == null)
            {
                var path = GetLatestBonusSavePath();
                if (File.Exists(path))
                {
                    bonusWordFoundInLatestLevel = new HashSet<string>(File.ReadAllLines(path));
                }
                else
                {
                    bonusWordFoundInLatestLevel = new HashSet<string>();
                }   
            }

            return bonusWordFoundInLatestLevel;
        }

        private static string GetAllBonusSavePath()
        {
            return Application.persistentDataPath + "/all_bonus_words_found";
        }

        private static string GetLatestBonusSavePath()
        {
            return Application.persistentDataPath + "/latest_bonus_words_found";
        }
        
        public void AddBonusWord(string bonusWord)
        {
            if (string.IsNullOrEmpty(bonusWord))
            {
                return;
            }

            // Loads the pending set first so that the field used below is not null.
            ReadLatestBonusWordsFound();
            // HashSet.Add returns false for a word already present, so a repeat skips the file
            // write.
            var success = bonusWordFoundInLatestLevel.Add(bonusWord.ToUpper());
            if (success)
            {
                File.WriteAllLines(GetLatestBonusSavePath(), bonusWordFoundInLatestLevel.ToArray());
            }
        }

        /// <summary>
        /// Checks only the cumulative set, with exact case matching. A word counts here only after
        /// SaveAndClearLatestBonusWord has merged it, and callers must pass it uppercased to match
        /// what AddBonusWord stored.
        /// </summary>
        public bool IsBonusWordFound(string bonusWord)
        {
            return ReadBonusWordsFound().Contains(bonusWord);
        }

        public void SaveAndClearLatestBonusWord()
        {
            // Both loads must run before the merge, because the loop and the Add calls read the
            // fields directly and would meet null otherwise.
            ReadBonusWordsFound();
            ReadLatestBonusWordsFound();
            foreach (var newWord in bonusWordFoundInLatestLevel)
            {
                bonusWordFound.Add(newWord);
            }
            bonusWordFoundInLatestLevel.Clear();
            File.WriteAllLines(GetAllBonusSavePath(), bonusWordFound.ToArray());
            // File.Delete does not throw when the pending file is already absent.
            File.Delete(GetLatestBonusSavePath());
        }
    }
}
