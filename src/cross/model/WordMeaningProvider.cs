/*
 * Holds word meanings loaded from a JSON array in Resources, and the set of words whose meaning
 * the player has found. That set is persisted by appending one uppercased word per line to a file
 * under Application.persistentDataPath. PreLoad must run before GetWordMeaning, because the
 * meanings dictionary is null until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using cross.utils;
using UnityEngine;

namespace cross.model
{
    public class WordMeaningProvider
    {
        private static readonly string All_MEANING_PATH = "cross/meaning/all_meaning";
        private static readonly string FOUND_MEANING_PATH = "found_meaning";

        private Dictionary<string, WordMeaningBean> wordMeanings;
        private HashSet<string> wordFound = new HashSet<string>();
        private bool hasChanged;

        public void PreLoad()
        {
            if (wordMeanings != null)
            {
                return;
            }

            wordMeanings = new Dictionary<string, WordMeaningBean>();
            var meaningAssets = Resources.Load<TextAsset>(string.Format(All_MEANING_PATH));
            
            // The asset is a bare JSON array, so it is wrapped as an Items object for JSONHelper.
            // A repeated Word value makes Dictionary.Add throw.
            var meanings      = meaningAssets == null ? new WordMeaningBean[0] : JSONHelper.FromJson<WordMeaningBean>("{\"Items\":" + meaningAssets.text + "}", false);
            foreach (var meaning in meanings)
            {
                wordMeanings.Add(meaning.Word, meaning);
            }

            if (File.Exists(SavePath()))
            {
                // Replaces the in-memory set with the file contents. Words added earlier in the
                // session are not lost, since AddWord already appended them to the file.
                wordFound = new HashSet<string>(File.ReadAllLines(SavePath()));
            }
        }

        public void AddWord(string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return;
            }
            
            var success = wordFound.Add(word.ToUpper());
            // hasChanged is set here and cleared by Save, so each newly added word is appended
            // exactly once. A repeated word fails HashSet.Add and writes nothing.
            if (success && !hasChanged)
            {
                hasChanged = true;
                Save(word.ToUpper());
            }
        }

        private static string SavePath()
        {
            return Application.persistentDataPath + "/" + FOUND_MEANING_PATH;
        }

        /// <summary>
        /// Stored words are uppercase and this lookup does not convert case, so callers must pass
        /// uppercase.
        /// </summary>
        public bool IsWordMeaningFound(string word)
        {
            return wordFound.Contains(word);
        }

        private void Save(string word)
        {
            if (!hasChanged)
            {
                return;
            }

            File.AppendAllText(SavePath(), word + Environment.NewLine);
            hasChanged = false;
        }

        public WordMeaningBean GetWordMeaning(string word)
        {
            WordMeaningBean meaning;
            // Looks the word up in lowercase, so a meaning is found only if its Word value in the
            // asset is lowercase.
            if (wordMeanings.TryGetValue(word.ToLower(), out meaning))
            {
                return meaning;
            }

            return null;
        }
    }
}
