using System;

namespace Server.Data
{
    /// <summary>
    /// One remove-ads rule set: the levels (1-based, comma list), the games a day and the install days
    /// </summary>
    [Serializable]
    public class RemoveAdsitemBean
    {
        public string Level;
        public int DayLevel;
        public string Day;
    }
}
