/*
 * Keeps a calendar of per-day values, saved as JSON in one file, and tracks three year/month
 * points, where x is the year and y the month. first is the earliest known month. now is the later
 * of today's month and the last recorded one. Current is the month being viewed. init must run
 * first to load or create the calendar, collect CoinMonth and set the points. Navigation methods
 * then move Current and resolve _CurrentMonth through initCurrent, and Save writes the calendar
 * back.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;

using UnityEngine.UI;


public class DailySave {

	private static string path=Application.persistentDataPath+"/CalendarJson";
	
	/// <summary>
	/// Months whose Getxing list is non-empty, in calendar order; getCoinmonth and MoveMonth use
	/// only index 0.
	/// </summary>
	private static List<point> CoinMonth=new List<point>();


	private static point now;//now年月时间点

	private static point Current;//Current年月时间点


	private static point first;//frist 有记录的最早时间点

	
	private static DateTime datenow;
	
	private static DateTime PreviousDate;
	
	private static Calendar cnow=null;
	
	private static string[] monthname=new string[]{"January","February","March","April","May","June","July","August","September","October","November","December"};
	
	private static MonthBean _CurrentMonth;
	
	
	
	public static point Getnow{

		get{

			return now;

		}

	}

	public static point GetCurrent{

		get{

			return Current;

		}

	}

	public static point Getfirst{

		get{
			
			return first;
			
		}

	}

	
	public static int GetNowDay{
		
		get{
			
			return datenow.Day;
		}
	}



	
	/// <summary>
	/// Leaves cnow as it was when the file is missing or empty.
	/// </summary>
	static void readjson()
	{
		string str=string.Empty;

		if (File.Exists (path)) {

			str=File.ReadAllText(path);
		}


		if (!string.IsNullOrEmpty (str)) {
			
			cnow=JsonUtility.FromJson<Calendar>(str);


			
			
		} 




	}



	public static MonthBean GetCurrentMonth{

		
		get{

			return _CurrentMonth;

		}

	}



	public static void init()
	{

		readjson ();
		CoinMonth.Clear();
		
		int YearNum = DateTime.Now.Year;
		int MonthNum = DateTime.Now.Month;

		if (cnow == null) {
			cnow = new Calendar();
			cnow.Years=new List<YearBean>();
			
			
			point p = new point (YearNum, MonthNum);
			
			first = p;
			Current = p;
			now = p;
			
			CreatNewYear();

			cnow.NewestDate =DateTime.Now.ToShortDateString();
			
		}
		
		else
		{
			foreach (var year in cnow.Years) {
				
				foreach (var month in year.Months) {
					
					if(month.Getxing.Count>0){
						
						
						CoinMonth.Add(new point(year.yearNum,month.MonthNum));
						
					}
					
					
					
				}
				
			}
			
			
			// Assumes at least one saved year holding at least one month; the first stored month
			// becomes first.
			YearBean firstyear=cnow.Years[0];
			
			MonthBean firstmonth=firstyear.Months[0];
			
			first=new point(firstyear.yearNum,firstmonth.MonthNum);
			
			
			YearBean tmpYearBean = cnow.Years [cnow.Years.Count - 1];
			
			MonthBean tmpMonthBean=tmpYearBean.Months[tmpYearBean.Months.Count-1];
			
			
			now = new point (YearNum, MonthNum);
			
			
			
			Current = new point (tmpYearBean.yearNum, tmpMonthBean.MonthNum);
			
			// Both points end as the later month, e.g. a last record of 2024-03 opened in 2024-05
			// gives 2024-05 for both.
			if (Current < now) {
				
				Current=now;
				
				
			} else {
				
				now=Current;
				
				
				
			}
			
			
			
			initCurrent ();
		}


		// PreviousDate keeps the stored date; only datenow and NewestDate move up to today when a
		// new day has begun.
		PreviousDate = datenow = Convert.ToDateTime (cnow.NewestDate);

		if (datenow.Date < DateTime.Now.Date) {

			datenow=DateTime.Now.Date;

			cnow.NewestDate =DateTime.Now.ToShortDateString();
		}



	}


	public static int PreviousDay(DateTime date)
	{
		// Returns 4 unless date equals the stored date; otherwise returns xing of the last
		// recorded day, taken from the previous month when _CurrentMonth has no days.
		if(date != PreviousDate)
		{
			return 4;
		}
		else
		{

			int daycount=_CurrentMonth.Days.Count;

			DayBean _PreviousDay =null;

			if(daycount>0){

				_PreviousDay=_CurrentMonth.Days[daycount-1];
				
			}else{


				YearBean _yearbean=cnow.Years[cnow.Years.Count-1];

				int monthcount=_yearbean.Months.Count;

				
				// With two or more months, index Count-2 is the one before the last, e.g. months
				// [11, 12] give 11; otherwise the previous year's last month is used.
				if(monthcount>1){
					
					
					monthcount-=2;
					
					
				}else{
					
					

					if(cnow.Years.Count<2){

						return 4;
					}
					
					_yearbean=cnow.Years[cnow.Years.Count-2];
					
					monthcount=_yearbean.Months.Count-1;	

				}

				
				MonthBean _PreviousMonth= _yearbean.Months[monthcount];


				daycount=_PreviousMonth.Days.Count-1;

				
				
				if(daycount<0){

					return 4;

				}
				
				
				_PreviousDay=_PreviousMonth.Days[daycount];

			}


			return _PreviousDay.xing;

			
		
		}

		
		
		




	}

	
	
	public static bool MoveMonth(int n)
	{
		// Moving toward CoinMonth[0] jumps straight to it; getCoinmonth gives -1 when that month
		// is earlier and 1 when it is later.
		if (getCoinmonth() == n && getCoinmonth()!=0) {
			
			Current=CoinMonth[0];
			
		}else{
			
			currentadd (n);
			
		}
		
		initCurrent();
		
		if(Current==first ||Current==now){
			
			return false;
			
		}
			
		
	
		return true;

	}



	static void currentadd(int n)
	{
		// Wraps only when the month lands on exactly 0 or 13, so steps of 1 or -1 stay valid:
		// 2024-01 with -1 gives 2023-12.
		Current.y+=n;
		
		if (Current.y==0) {
			
			Current.x-=1;
			
			Current.y=12;
			
			
		}
		
		if (Current.y==13) {
			
			Current.x+=1;
			
			Current.y=1;
			
		}
	}
	
	
	
	public static void removeCoinmonth()
	{
		
		CoinMonth.Remove (Current);
		
		
	}
	
	
	public static int getCoinmonth()
	{	
		if (CoinMonth.Count == 0) {
			
			return 0;
			
		}
		
		if (CoinMonth [0] < Current) {
			
			return -1;
		}
		
		if (CoinMonth [0] > Current) {
			return 1;
		}
		
		
		return 0;
	}


	public static bool  haveCoinmonth()
	{
		

		return !(CoinMonth.Count==0);


	}
	
	/// <summary>
	/// Resets the current.
	/// </summary>
	public static void resetCurrent()
	{
		
		if (Current != now) {
			
			Current=now;
			
			initCurrent();
			
		}
		
		
	}
	
	//初始化Current
	
	private static void initCurrent()
	{
		
		bool yearFound=false;
		
		YearBean tmpyear = null;

		foreach (var year in cnow.Years) {

			
			if(year.yearNum==Current.x)
			{
				
				
				foreach (var month in year.Months) {
					
					if(month.MonthNum==Current.y)
					{
						
						_CurrentMonth=month;
						
						
						return;
					}
					
					
				}
				
				yearFound=true;

				tmpyear=year;
				
				
			}
			
			if(yearFound)
			{
				
				break;
				
				
			}
			
			
			
			
		
		}
		
		
		
		// Viewing a month older than first widens first to that month.
		if (Current < first) {
			
			first=Current;
			
			
			
		}
		
		// Only today's month is stored, appended to its year or placed in a new year; any other
		// missing month gets a detached empty MonthBean that is not part of cnow, so Save does not
		// write it.
		if(Current==now)
		{
			if(tmpyear==null &&Current==now)
			{
				CreatNewYear();
				
				
			}else{
				
				CreatNewMonth(tmpyear);
				
				
			}
			
			
			
		}else{
			
			CreatNewMonth();
			
		}
		
		
		
	}

	
	//创建一个新的年

	static void CreatNewYear()
	{
		
		YearBean tmpyear=new YearBean();
		
		tmpyear.yearNum=Current.x;
		
		tmpyear.Months=new List<MonthBean>();
		
		cnow.Years.Add(tmpyear);
		
		CreatNewMonth(tmpyear);
		
	}
	
	
	static void  CreatNewMonth (YearBean year=null)
	{
		
		
		MonthBean tmpMonth=new MonthBean();
		
		tmpMonth.Days=new List<DayBean>();
		
		tmpMonth.Getxing=new List<int>();
		
		tmpMonth.MonthNum=Current.y;

		if(year!=null){
			
			year.Months.Add(tmpMonth);
			
		}
		
		_CurrentMonth=tmpMonth;
		
		
	}


	//取出今天的day
	public static DayBean GetDayNow()
	{

		// Relies on the newest stored month being today's; appends a DayBean with xing 0 when its
		// last day is not today.
		int yearindex = cnow.Years.Count - 1;
		
		
		YearBean _YearBean = cnow.Years [yearindex];
		
		int monthindex = _YearBean.Months.Count - 1;



		List<DayBean> _Days = _YearBean.Months [monthindex].Days;
		
		DayBean tmp=null;


		if (_Days.Count > 0) {
			
			tmp = _Days [_Days.Count - 1];
			
		}

		if (tmp == null || tmp.Day != datenow.Day) {


			tmp = new DayBean ();

			tmp.Day=datenow.Day;

			tmp.xing=0;

			_Days.Add(tmp);

		}


		return tmp;

	}
	
	
	
	public static void setCoinmonth()
	{
		
		
		if (!CoinMonth.Contains (now)) {
			
			CoinMonth.Add(now);
			
		}
		
		
	}
	
	
	
	public static void Save()
	{
		
		
		string str=JsonUtility.ToJson (cnow);




		File.WriteAllText(path,str);
		
		
		
	}


	public static void clear()
	{


		File.Delete (path);

	}



	public static int CompareNew(int day)
	{
		if (now != Current) {

			return -1;
		}


		// Current 2024-03 with day 5 gives "2024-3-5"; the sign of the result shows whether that
		// day is before, on or after datenow.
		DateTime d1 = Convert.ToDateTime (string.Format ("{0}-{1}-{2}", Current.x, Current.y, day));

		return DateTime.Compare (d1, datenow);


	}




	public static string monthStr()
	{

		return monthname[Current.y-1];
	}
	
}








/// <summary>
/// NewestDate is written by ToShortDateString and parsed by Convert.ToDateTime, both in the current
/// culture.
/// </summary>
[Serializable]
public class Calendar
{
	public List<YearBean> Years;
	public string NewestDate;



}


[Serializable]
public class YearBean{
	
	public int yearNum;
	
	
	public List<MonthBean> Months;
	
	
	
}


[Serializable]
public class MonthBean{
	
	
	public int MonthNum;
	
	
	public List<DayBean> Days;
	
	public List<int> Getxing;
	
	
}



[Serializable]
public class DayBean
{
	public int Day;
	public int xing;



	
	
}
