using System;
using System.Collections.Generic;

namespace cross.model
{
    /// <summary>
    /// A dictionary entry of cross/meaning/all_meaning
    /// </summary>
    [Serializable]
    public class WordMeaningBean
    {
        public string Word;
        public List<PartOfSpeechMeaningBean> PartOfSpeechMeanings;
    }
}
