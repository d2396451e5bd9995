/*
 * Picks the special-sale product shown for the current install day and derives its prices and coin
 * count. dayanz counts whole days since the saved install date. teCelue recomputes the choice only
 * when that count differs from the one saved in drdata, and otherwise reuses TodayspecialId. It
 * then fills nowM, oldM, Extr and speCoinNum from buyid.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class chelue
{
    public static bool countryA=false;
    public static bool usertype=false;
    public static int freenumb = 12;
    public static int freetime = 60;
    public static int freecoin = 20;
    private static void dayeach() {
        PlayerPrefs.SetInt ("drdata",dayanz ());
        PlayerPrefs.SetInt ("jilibofangnum", 0);
    }
    /// <summary>
    /// True during the first four install days, that is, counts 0 to 3.
    /// </summary>
    public static bool isfourday() {
        int num = dayanz ();
        if (num < 4)
            return true;
        return false;
    }
    public static int dayanz() {
        string anztime = PlayerPrefs.GetString ("anzhuandate");
        System.DateTime day = Convert.ToDateTime(anztime);
        return (DateTime.Now - day).Days;
    }
    #region 
    private static float []nowMarr= new float[]{0.99f,1.99f,2.99f,4.99f,9.99f,19.99f,49.99f,1.99f,1.99f,0.99f};
	private static float[] oldMarr= new float[]{1.99f,3.99f,5.99f,10.99f,22.99f,49.99f,139.99f,4.39f,4.99f,2.99f};
	private static string[] Extrarr= new string[]{"100","100","100","120","130","150","180","120","150","200"};
	public static int buyid = 0;
	public static float nowM = 0.0f;
	public static float oldM =0.0f;
    public static string Extr=null;
    public static int speCoinNum=0;
    public static void teCelue()
    {
		if (!PlayerPrefs.HasKey ("drdata")) {
			dayeach ();
            TadayTeid();
		}
		else {
			int drdata = PlayerPrefs.GetInt ("drdata");
			if (drdata != dayanz ()) {
				dayeach ();
                TadayTeid();
			}
            else
            {
                buyid = PlayerPrefs.GetInt("TodayspecialId");
            }
		}
        // Values below 9 become 10. buyid-9 indexes the ten-entry arrays, so buyid 9 to 18 map to
        // entries 0 to 9.
        if (buyid < 9)
        {
            buyid = 10;
        }
		nowM = nowMarr [buyid - 9];
		oldM = oldMarr [buyid - 9];
		Extr=Extrarr[buyid-9];
        // buyid 16 is set explicitly because the formula would give 1250. With that case, every
        // buyid from 9 to 18 yields Appcoinarr[buyid-1] from UnityInAppsIntegration; for example,
        // 10 gives (int)3.99*250+250 = 1000.
        if (buyid == 16)
        {
            speCoinNum = 1100;
        }
        else
        {
            speCoinNum = (int)(oldM) * 250 + 250;
        }
    }

    static void TadayTeid() {
		string Contry = PlayerPrefs.GetString ("Contry");
		int hsales = PlayerPrefs.GetInt ("hsales");
		int miao = DateTime.Now.Second*1111;
		// Reseeding from the current second also changes the sequence of later UnityEngine.Random
		// calls elsewhere.
		UnityEngine.Random.InitState (miao);
		int suijishu = UnityEngine.Random.Range (0, 10);
		// For players with no purchase: day 1 gets 18, days 2 to 4 in nz, za or in get 16 (17 on
		// day 4), days above 15 get 9, and everyone else gets 10.
		if (hsales == 0) {
            int dayAnz = dayanz();
			if (dayAnz > 15) {
				buyid = 9;
			}else
            {
                if (dayAnz < 5 && dayAnz > 1 && (Contry == "nz" || Contry == "za" || Contry == "in"))
                {
                    if (dayAnz == 4)
                    {
                        buyid = 17;
                    }
                    else
                    {
                        buyid = 16;
                    }
                }
                else
                {
                    buyid = 10;
                }
                if(dayAnz == 1)
                {
                    buyid = 18;
                }
            }
		}
		else if (hsales==15||(hsales<9&&hsales>5)) {
			buyid = 14 + NewCelue.single.speAdd(7);
		}
		else if (hsales==5||hsales==14) {
			buyid = 14 + NewCelue.single.speAdd(6);
		}
		else if (hsales==4||hsales==13) {
			buyid = 13 + NewCelue.single.speAdd(5);
		}
		else if (hsales==3||hsales==12) {
			buyid = 12 + NewCelue.single.speAdd(4);
		}
		else if (hsales==2||hsales==11) {
			buyid = 11 + NewCelue.single.speAdd(3);
		}
		else if (hsales==1||hsales==10||hsales==17||hsales==16) {
            buyid = 11 + NewCelue.single.speAdd(2);
            
        }
		else {
            buyid = 11 + NewCelue.single.speAdd(1);
        }
		PlayerPrefs.SetInt ("TodayspecialId",buyid);
	}
    #endregion

}
