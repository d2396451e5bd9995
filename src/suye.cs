/*
 * Turns the player's latest level into a growth score num, and that score into a stage Grownum
 * from 1 to 19 with sprites looked up by stage. num and Grownum are static, so every instance and
 * the static getters share them. single holds the most recently awakened instance. Refresh
 * recomputes both values on Awake while the stage is unset and whenever ShareClass.changeEvent
 * fires.
 */
using UnityEngine;
using UnityEngine.UI;
using cross.model;

public class suye : MonoBehaviour {
    public Text suyenum;
    static SpriteScriptableObject sso = null;
    protected static int num = -1;
    static int Grownum = 0;
    /// <summary>
    /// levelnum[k-1] is the lowest score of stage k, matching Grow's thresholds; for example, stage
    /// 3 starts at num 8 = levelnum[2].
    /// </summary>
    static int[] levelnum = new int[] { 0,2,8,18,41,80,139,235, 355, 595, 1005, 1605, 
        2375, 3495, 4775, 6515, 8785, 11785, 15935,25000,50000,100000, };
    public static suye single;
    public static int lznum
    {
        get
        {
            // Score span of the current stage; Grownum is at least 1 after Grow. For example,
            // stage 3 spans 18-8 = 10.
            return levelnum[Grownum] - levelnum[Grownum - 1];
        }
    }

    public static int lnum
    {
        get
        {
            // Score gained within the current stage; for example, num 12 in stage 3 gives 12-8 =
            // 4.
            return num - levelnum[Grownum - 1];
        }
    }

    public static int GetGrownum {
        get {
            return Grownum;
        }
        
    }

    public static int nextlznum
    {
        get
        {
            // Span of the next stage, or 0 when the current stage is the last index of the table.
            return Grownum < levelnum.Length-1 ? levelnum[Grownum + 1] - levelnum[Grownum] : 0;
        }
    }
    private void Awake()
    {
        single = this;
        // The sprite table is loaded and initialised once and shared by all instances.
        if (sso == null) {
            sso = Resources.Load<SpriteScriptableObject>("Sprite/shu");
            sso.Init();
        }
        // Grownum is 0 only until the first Refresh, so later instances reuse the computed values.
        if (Grownum == 0)
        {
            Refresh();
        }
        ShareClass.changeEvent += ShareClass_changeEvent;
    }

    void OnDestroy()
    {
        ShareClass.changeEvent -= ShareClass_changeEvent;
    }

    void ShareClass_changeEvent()
    {
        Refresh();
    }
    public void Refresh()
    {
        // The score is piecewise linear in the level, with a higher rate in later bands. For
        // example, level 50 gives 95+(50-35)*2 = 125, which Grow puts in stage 6.
        int n = cross.model.LevelManager.GetLatestLevel();
            if (n < 11)
            {
                num = n;
            }
            else if (n < 36)
            {
                num = 10 * 2 + (n - 10) * 2;
            }
            else if (n < 196)
            {
                num = 95 + (n - 35) * 2;
            }
            else if (n < 436)
            {
                num = 735 + (n - 195) * 3;
            }
            else if (n < 956)
            {
                num = 2175 + (n - 435) * 3;
            }
            else
            {
                num = 6335 + (n - 955) * 5;
            }
        Grownum = Grow();
        // The label is updated only once some instance has registered as single.
        if (single != null)
        {
            suyenum.text = num.ToString();
        }
    }

    void OnEnable()
    {
        // The shared score is shown whenever the object is enabled, because Refresh may have run
        // while it was hidden.
        suyenum.text = num.ToString();
    }

    public static Sprite Growsprite()
    {
        // Stages below 10 get a zero-padded name; for example, stage 5 gives "shu05" and stage 12
        // gives "shu12".
        string iname=null;
        if (Grownum > 9)
            iname = "shu";
        else iname = "shu0";
        iname += Grownum.ToString();
        return sso.nameSpriteDir[iname];
    }
    static int Grow()
    {
        // Each branch tests num against one less than the stage's levelnum start; a num of 1 or
        // less stays at stage 1.
        int n = 1;
        if (num > 15934)
        {
            n = 19;
        }
        else if (num > 11784)
        {
            n = 18;
        }
        else if (num > 8784)
        {
            n = 17;
        }
        else if (num > 6514)
        {
            n = 16;
        }
        else if (num > 4774)
        {
            n = 15;
        }
        else if (num > 3494)
        {
            n = 14;
        }
        else if (num > 2374)
        {
            n = 13;
        }
        else if (num > 1604)
        {
            n = 12;
        }
        else if (num > 1004)
        {
            n = 11;
        }
        else if (num > 594)
        {
            n = 10;
        }
        else if (num > 354)
        {
            n = 9;
        }
        else if (num > 234)
        {
            n = 8;
        }
        else if (num > 138)
        {
            n = 7;
        }
        else if (num > 79)
        {
            n = 6;
        }
        else if (num > 40)
        {
            n = 5;
        }
        else if (num > 17)
        {
            n = 4;
        }
        else if (num > 7)
        {
            n = 3;
        }
        else if (num > 1)
        {
            n = 2;
        }
        return n;
    }

    public static bool Growchange()
    {
        // Recomputes the stage from the current num, stores it, and reports whether it differs
        // from the stored stage.
        int v = Grow();
        if (v != Grownum)
        {
            Grownum = v;
            return true;
        }
        return false;
    }
}
