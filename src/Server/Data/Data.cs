/*
 * Declares serializable data shapes for settings covering video rewards, special offers, special
 * words, reviews, notifications, per-user-type values and a lucky wheel. Most types only hold
 * fields. The logic is in the getValue lookups, which map an index to a price list, and in the two
 * lucky-wheel random pickers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


namespace Server.Data
{
    [Serializable]
	public class VideoBean
	{
			public string PayCountry;
			public int LevelReach;
			public int OpenStoreTimes;
			public int Paycoin;
			public int NoPaycoin;
		public List<VideoitemBean> Pay;	
		public List<VideoitemBean> NoPay;	
	}

	[Serializable]
	public class VideoitemBean
	{
		public int Time_Interval;
		public int Times;
		public int Days;
	}

	#region special offer 
	[Serializable]
	public class SpecialOfferBean
	{
		public int ShowTimes;
		public SpecialXBean SpecialX;




		public List<PriceItemBean> price0_99;		
		public List<PriceItemBean> price1_99;		
		public List<PriceItemBean> price2_99;		
		public List<PriceItemBean> price4_99;		
		public List<PriceItemBean> price9_99;		
		public List<PriceItemBean> price19_99;		
		public List<PriceItemBean> price_X;		

		/// <summary>
		/// Maps 1 to 6 onto the six tiered lists in order. 0, negative numbers and anything above 6
		/// fall back to price0_99. price_X cannot be reached through this lookup.
		/// </summary>
		public List<PriceItemBean> getValue(int n)
		{
			switch(n)
			{
			default:
				return price0_99;
			case 1:
				return price0_99;
			case 2:
				return price1_99;
			case 3:
				return price2_99;
			case 4:
				return price4_99;
			case 5:
				return price9_99;
			case 6:
				return price19_99;
			}
		}
	}
	[Serializable]
	public class SpecialOfferBigBean
	{
		public List<PriceItemBean> price0_99;		
		public List<PriceItemBean> price1_99;		
		public List<PriceItemBean> price2_99;		
		public List<PriceItemBean> price4_99;		
		public List<PriceItemBean> price9_99;		
		public List<PriceItemBean> price19_99;		
		public List<PriceItemBean> price49_99;		
		/// <summary>
		/// Uses the same mapping as SpecialOfferBean.getValue, with 7 added for price49_99. Every
		/// other out-of-range index returns price0_99.
		/// </summary>
		public List<PriceItemBean> getValue(int n)
		{
			switch(n)
			{
			default:
				return price0_99;
			case 1:
				return price0_99;
			case 2:
				return price1_99;
			case 3:
				return price2_99;
			case 4:
				return price4_99;
			case 5:
				return price9_99;
			case 6:
				return price19_99;
			case 7:
				return price49_99;
			}
		}
	}
	[Serializable]
	public class SpecialXBean
	{
		public string Price;
		public string Coins;
		public string PurchaseID;
		public string Time;
		public PopupitemBean Content;
	}
	[Serializable]
	public class PriceItemBean
	{
		public string SpecialPrice;
		public int Prob;
	}
	#endregion 

	#region SpecialWord
	[Serializable]
	public class SpecialWordBean
	{
		public List<SpecialWorditemBean> Set;
		public List<SpecialWorditemBean> Test;
		public string TestCountry;
		public string TestTime;
	}
	[Serializable]
	public class SpecialWorditemBean
	{
		public int Level;
		public int Coins;
	}
	#endregion
	#region review
	[Serializable]
	public class ReviewBean
	{
		public List<string> Content;
		public List<ReviewItemBean> TypeArr;
	}
	[Serializable]
	public class ReviewItemBean
	{
		public string Country;
		public string Level;
		public string Type;
	}

	#endregion

	#region Notification
	[Serializable]
	public class NotificationBean
	{
		public List<NotificationItemBean> Content;
		public string BarDays;
		public string BannerDays;
	}
	[Serializable]
	public class NotificationItemBean
	{
		public PopupitemBean Sentence;
		public string Days;
	}
	#endregion

	[Serializable]
	public class UserTypeBean
	{
		public Usertype Pay_User;
		public Usertype NoPay_User;

	}

	[Serializable]
	public class Usertype
	{
		public int UFO_Coins;
		public int Init_Coins;
		public int Hint_Price;
		public List<int> LetterHints_Coins4_7 ;	
		public List<int> Definition0_7;	
		public List<string> Package_reward;	
		public List<RewardItem> Spin_Reward;
	}
	[Serializable]
	public class RewardItem
	{
		public string Coins;
		public int Prob;
	}


	[Serializable]
	public class LuckyWheelBean
	{
		public string Country;
		public int Enable;
		public int RepeatRange;
		public int Cost;

		public List<LuckyWheelItemBean> Probability;	
		public List<LuckyWheelStrategyBean> Strategy;	
        
	}
	[Serializable]
	public class LuckyWheelItemBean
	{
		public int Definition;
		public int Coins_30;
		public int Coins_100;
		public int Hint_1;
		public int Letter_Hints_1;
		/// <summary>
		/// Picks a reward index from 0 to 4 by weight, treating each field as a percentage band
		/// laid end to end over the roll. Example: with Definition 10 and Coins_30 20, a roll of 25
		/// passes the first band, becomes 15, falls below 20 and returns 1. When the weights sum to
		/// less than 100, rolls past all the bands also return 1.
		/// </summary>
		public int GetNum()
		{
			// Integer Random.Range excludes its upper bound, so the roll is 0 to 99.
			int number = UnityEngine.Random.Range(0, 100);
			if (number < Definition) 
			{
				return 0;
			}
			else 
			{
				number -= Definition;
			} 
			if (number < Coins_30) 
			{
				return 1;
			}
			else 
			{
				number -= Coins_30;
			} 
			if (number < Coins_100) 
			{
				return 2;
			}
			else 
			{
				number -= Coins_100;
			} 
			if (number < Hint_1) 
			{
				return 3;
			}
			else 
			{
				number -= Hint_1;
			} 
			if (number < Letter_Hints_1) 
			{
				return 4;
			}
			return 1;
		}
	}
	[Serializable]
	public class LuckyWheelStrategyBean
	{
		public int RollTimes;
		public List<int> Prob;	
		/// <summary>
		/// Reduces a 0 to 99 roll to a digit from 0 to 9 and returns the first index whose Prob
		/// exceeds it, so ascending Prob values act as cumulative thresholds out of 10. Example:
		/// Prob {3,7,10} with digit 5 returns 1. An empty list, or one with no larger entry,
		/// returns 0.
		/// </summary>
		public int seletItem()
		{
			int number = UnityEngine.Random.Range(0, 100)%10;
			for(int i=0;i<Prob.Count;i++)
			{
				if(Prob[i]>number)
				{
					return i;
				}
			}
			return 0;
		}

	}


}
