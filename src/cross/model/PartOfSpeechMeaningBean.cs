using System;
using System.Collections.Generic;

namespace cross.model
{
    /// <summary>
    /// The meanings of a word as one part of speech
    /// </summary>
    [Serializable]
    public class PartOfSpeechMeaningBean
    {
        public string PartOfSpeech;
        public List<string> MeaningList;
    }
}
