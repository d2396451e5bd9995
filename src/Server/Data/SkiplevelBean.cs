using System;
using System.Collections.Generic;

namespace Server.Data
{
    /// <summary>
    /// The skip-level offer: its price, for which user types, and the wrong-word thresholds
    /// </summary>
    [Serializable]
    public class SkiplevelBean
    {
        public int SkipLevelsCoins;
        public int SkipLevelsEnable;
        public List<int> SkipLevelsTimes_Letter_Words_X;
    }
}
