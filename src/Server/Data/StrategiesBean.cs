/*
 * Groups the Strategies part of the config as public fields of a [Serializable] class: ad unit
 * strings, level counters, int switches and one nested bean per feature. A serializer that binds
 * by field name can fill it from config data, and it would leave a renamed field at its default
 * value.
 */
using System;

namespace Server.Data
{
    /// <summary>
    /// The feature and monetisation switches of the strategy config
    /// </summary>
    [Serializable]
    public class StrategiesBean
    {
        public string admob_banner;
        public string admob_full;
        public string admob_reward;
        public int from_level;
        public int after_level;
        public int every_x_level;
        public VideoBean Video;
        public ReviewBean Review;
        public int LetterHints_enable;
        public int Facebook_enable;
        public int AskFriends_enable;
        /// <summary>
        /// Being a PopupitemBean, this text goes through getValue, which picks the entry at
        /// ShareClass.languageNow and falls back to index 0 when the list is shorter.
        /// </summary>
        public PopupitemBean AskFriends_words;
        public RemoveADSBean RemoveADS;
        public NotificationBean Notification;
        public UserTypeBean User_type;
        public BonusWordBean BonusWord;
        public SpecialOfferBigBean Special_Offer_LargePayUser;
        public SpecialOfferBean SpecialOffer;
        public SpecialWordBean SpecialWord;
        public LuckyWheelBean LuckyWheel;
        public SkiplevelBean SkipLevel;
        public int Test_India_HintDiscount_V4_6;
        public string Test_Level_TestCountry_V4_8;
    }
}
