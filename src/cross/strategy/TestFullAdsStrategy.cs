/*
 * Serializable data holders. TestFullAds carries an enable value, a country string and a list of
 * TestFullAdsGroup entries, and each entry holds four integer settings.
 */
using System.Collections.Generic;

namespace cross.strategy
{
    [System.Serializable]
    public class TestFullAds
    {
        public int enable;
        public string country;
        public List<TestFullAdsGroup> all_tests;
        
    }

    [System.Serializable]
    public class TestFullAdsGroup
    {
        public int from_level;
        public int every_x_level;
        public int every_x_second;
        public int after_level_everyone;
        
    }
}
