/*
 * Decides on each check whether the daily reward is due and preloads its popup. Opening the popup
 * records today's date, so the next check counts days from it.
 */
using UnityEngine;

public class Daily
{
    public static int dailytype = -1;
    private static string name;
    public static void isdadly()
    {
        // No saved date means a first run, so one day is treated as elapsed.
        if (!PlayerPrefs.HasKey("date"))
        {
            dailytype = 1;
        }
        else {
            string dt;
            System.DateTime day = System.DateTime.Now;
            dt = day.ToShortDateString();
            string lastdt = PlayerPrefs.GetString("date");
            System.DateTime lastday = System.Convert.ToDateTime(lastdt);
            System.DateTime daydt = System.Convert.ToDateTime(dt);
            System.TimeSpan dt_dt = daydt - lastday;
            // The same day, or a clock moved back, gives 0. A date saved yesterday gives 1, and
            // one saved three days ago gives 3.
            if (dt_dt.Days <= 0)
                dailytype= 0;
            else
                dailytype= dt_dt.Days;
        }
		// A gap of two or more days clears serialday4_7.
		if (dailytype > 1)
			PlayerPrefs.DeleteKey ("serialday4_7");
        if (dailytype!=0)
        {
            load();
        }
    }
    public static void load()
    {
        int gmcDailyauto = PlayerPrefs.GetInt("dailytype4_7");
        if (gmcDailyauto == 0)
        {
            name = "box7";
        }
        else {
            name = "dayslot";
        }
        PreLoading.instance.GlobalandTimeAdd(name);
    }
    /// <summary>
    /// Open removes the preload entry under the name that load stored, so load must have run first.
    /// </summary>
    public static void Open()
    {
        dailytype = 0;
        PlayerPrefs.SetString("date", System.DateTime.Now.ToShortDateString());
        int gmcDailyauto = PlayerPrefs.GetInt("dailytype4_7");
        if (gmcDailyauto == 0)
        {
            tanchuang.CreatPrefabsForName("box7");

        }
        else
        {
            tanchuang.CreatPrefabsForName("dayslot");
        }
        PreLoading.instance.GlobalandTimeRemove(name);
    }
}
