using System;

namespace Server.Data
{
    /// <summary>
    /// When to offer the remove-ads popup: the normal rules, and test rules for a country and dates
    /// </summary>
    [Serializable]
    public class RemoveADSBean
    {
        public int PopupTimes;
        public RemoveAdsitemBean Nomal;
        public RemoveAdsitemBean Test;
        public string TestDate;
        public string TestCountry;
    }
}
