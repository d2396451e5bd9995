/*
 * Today's puzzle in the themed game screen of scene "DailySence" (DailyControl.play sets the level
 * and shows it). It plays as Game2Control; its pause button and the back key open DailyPause. Finishing it (or
 * skipping it) does not touch the level progress: DailyPanduan stores today's stars, 3 less one
 * per hint used and at least 1, when they beat the day's stars so far, adds each monthly bonus
 * step the month's stars reach (DailyReward pays it), saves, and the scene starts over at the
 * calendar.
 */

public class DailyGame : Game2Control
{
    // The month's star steps of DailyReward's bonus.
    private int[] c = new int[] { 6, 15, 25, 50 };

    public override void Pausebtn()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        DailyPause.openbtn();
    }

    protected override void DailyPanduan()
    {
        int xing = 3 - usehint;
        if (xing < 1)
        {
            xing = 1;
        }
        DailySave.resetCurrent();
        MonthBean m = DailySave.GetCurrentMonth;
        DayBean day = DailySave.GetDayNow();
        if (xing > day.xing)
        {
            int xingBefore = 0;
            for (int i = 0; i < m.Days.Count; i++)
            {
                xingBefore += m.Days[i].xing;
            }
            int xingAfter = xingBefore - day.xing + xing;
            day.xing = xing;
            for (int j = 0; j < c.Length; j++)
            {
                if (xingBefore < c[j] && xingAfter >= c[j])
                {
                    m.Getxing.Add(j);
                    DailySave.setCoinmonth();
                }
            }
        }
        DailySave.Save();
    }

    protected override void success(bool skip = false)
    {
        DailyPanduan();
        PreLoading.instance.loadScene("DailySence");
    }

    public override void skiplevel()
    {
        success(true);
    }
}
