/*
 * Loads the page and pack names for the current language from a text resource and converts between
 * level numbers and packs. Packs hold 5, 5, 10, 15, then 20 levels up to pack 49 and 40 levels
 * from pack 50; packValue, packNow and packFinish each encode these boundaries, so they must
 * change together. read also rebuilds ShareClass.Maxletter from the level data.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class-卡包模块的所有关
/// </summary>
public class ReadChapter : MonoBehaviour
{

    // <summary>
    /// 读取Chapter表
    /// </summary>
    public static void read()
    {
        // Cleared first so that repeated calls rebuild the lists instead of appending to them.
        packname.Clear();
        pagename.Clear();

        // one line per page: "page name:pack name,pack name,..."
        int n = ShareClass.languageNow < Langue.Length ? ShareClass.languageNow : 0;
        TextAsset chapter = Resources.Load<TextAsset>(Langue[n]);
        if (chapter != null)
        {
            // Splitting on both \r and \n with empty entries removed handles either line ending
            // and blank lines.
            string[] lines = chapter.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                string[] page = line.Split(':');
                pagename.Add(page[0]);
                packname.AddRange(page[1].Split(','));
            }
        }

        GuanWordMaxL();




    }


    // <summary>
    /// 计算卡包模块的数值
    /// </summary>
    public static int[] packValue(int n)
    {
        // Returns the first level and the level count. Pack 4 gives 35 and 20 (levels 35–54), pack
        // 49 ends at level 954, and pack 50 starts at 955.
        int[] packvalue = new int[2];
        if (n < 2)
        {
            packvalue[0] = 5*n;
            packvalue[1] = 5;
        }
        else if (n == 2)
        {
            packvalue[0] = 10;
            packvalue[1] = 10;
        }
        else if (n == 3)
        {
            packvalue[0] = 20;
            packvalue[1] = 15;
        }
        else if (n < 50)
        {
            packvalue[0] = 35 + (n - 4) * 20;
            packvalue[1] = 20;
        }
        else
        {
            packvalue[0] = 955 + (n - 50) * 40;
            packvalue[1] = 40;
        }
        return packvalue;
    }
    /// <summary>
    /// For each of ShareClass.Packnum packs, records the largest words.Length among its levels.
    /// Missing levels are skipped, and a pack with none records 0.
    /// </summary>
    private static void GuanWordMaxL()
    {
        int indexPackNum = ShareClass.Packnum;
        ShareClass.Maxletter.Clear();
        for (int i = 0; i < indexPackNum; ++i)
        {
            int[] listNum = packValue(i);
            int maxLetters = 0;
            for (int j = listNum[0]; j < listNum[0] + listNum[1]; ++j)
            {
                cross.model.CombinedLevelBean level = cross.model.LevelManager.GetLevelProvider().GetLevel(j);
                if (level != null && level.levelBean.words.Length > maxLetters)
                {
                    maxLetters = level.levelBean.words.Length;
                }
            }

			ShareClass.Maxletter.Add( maxLetters);
        }
    }

    /// <summary>
    /// 计算现在的卡包
    /// </summary>
	public static void packNow(int guan = -1)
    {
		if(guan == -1)
		{
			guan = cross.model.LevelManager.GetLatestLevel();
		}
		// Inverse of packValue: level 7 gives pack 1, level 40 gives 4 + 5/20 = 4, and level 1000
		// gives 50 + 45/40 = 51.
		int packnow = 0;
		if(guan<10)
		{
	        packnow = guan / 5;
	    }
		else if(guan<20)
		{
			packnow = 2;
		}
		else if(guan<35)
		{
			packnow = 3;
		}
		else if(guan<955)
		{
			packnow = 4 + (guan - 35)/20;
		}
		else
		{
			packnow = 50 + (guan - 955)/40;
		}
		ShareClass.Pack = packnow;
    }



	/// <summary>
	/// 是否卡包完成
	/// </summary>
	public static bool packFinish(int n)
	{
		// True on the last level of a pack: 4, 9, 19, then every 20th level from 34 to 954, then
		// every 40th from 994. Level 14 is excluded because (14-34) % 20 is also 0.
		if(n < 955)
		{
			return (n==4 || n==9 || n==19 || (((n-34) % 20 == 0) && n != 14));
		}
		else
		{
			return (((n-954) % 40) == 0);
		}
    }



	/// <summary>
	/// Filled by read(): one page name per line, and every pack name across all pages in file
	/// order.
	/// </summary>
	public static List<string> pagename = new List<string>() ;
	
	public static List<string> packname = new List<string>() ;

    /// <summary>
    /// Resource names, indexed by ShareClass.languageNow.
    /// </summary>
    private static string[] Langue = {
                                        "us_chapter",
                                        "de_chapters",
                                        "es_chapters"                  
                                  };


}
