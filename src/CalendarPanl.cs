/*
 * Lays out a month grid of day cells for the month that DailySave.GetCurrent points at, then marks
 * the days that have stored stars. init works out the day count and the weekday of the 1st. creat
 * places and colours one cell per day, reusing cells from earlier calls and hiding the spare ones.
 * dayzt then applies each stored DayBean's xing value. Content height is set to the number of week
 * rows so the grid can scroll.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using cross;

public class CalendarPanl : MonoBehaviour {
    public RectTransform dayItem;
    public Color[] textC;
    public RectTransform yuan;
    public RectTransform Content;
    private List<dayItem> dayarr = new List<dayItem>();

    public static int getxingnum;

    public void init()
    {
        Vector2 size=dayItem.sizeDelta;
        point p = DailySave.GetCurrent;
        // p.x is passed as the year and p.y as the month, so DaysInMonth gives 28 to 31.
        int days= System.DateTime.DaysInMonth(p.x, p.y);
        int firstday;
        DateTime t1 = Convert.ToDateTime(string.Format("{0}-{1}-1", p.x, p.y));
        // DayOfWeek counts from Sunday as 0, so firstday is the number of empty leading columns in
        // the first row.
        firstday = (int)t1.DayOfWeek;
        creat(days,firstday,size);
        // The leading blanks plus the days, rounded up to whole weeks. For example, firstday 3 and
        // 31 days gives 34/7 = 4 with remainder 6, so 5 rows.
        int rows=(firstday + days) / 7;
        rows=(firstday + days)%7!=0?rows+1:rows;
        Vector2 cep = Content.sizeDelta;
        cep.y = rows*size.y;
        Content.sizeDelta = cep;
        // Today's cell index is GetNowDay-1+firstday. When it is 35 or more, today sits in the
        // sixth row, so when the current month is shown the content scrolls up one row to bring
        // today into view.
        if (rows == 6 && DailySave.Getnow == DailySave.GetCurrent&& DailySave.GetNowDay-1+firstday>=35)
        {
            Content.anchoredPosition = new Vector2(0, size.y);
        }
        dayzt();
    }

    void dayzt() {
        List<DayBean> dbs = DailySave.GetCurrentMonth.Days;
        for (int i = 0,len= dbs.Count; i < len; i++) {
            DayBean b = dbs[i];
            if (b.xing > 0) {
                // Day is 1-based, so Day-1 indexes the cell that creat built for that date.
                dayarr[b.Day - 1].setxing(b.xing);

            }
        }
    }

    void creat(int days,int firstday,Vector2 size) {
        yuan.gameObject.SetActive(false);
        int len = dayarr.Count;
        // Cells below the old count are reused; any further cells are instantiated and kept in
        // dayarr for later months.
        for (int i = 0; i < days; i++)
        {
            dayItem dayi;
            RectTransform item;
            if (i < len)
            {
                dayi = dayarr[i];
                item = dayi.transform as RectTransform;
                // Reused cells keep their number text, because index i always shows day i+1, but
                // earlier star marks are cleared.
                dayi.setxing(0);
                item.gameObject.SetActive(true);
            }
            else {
                item = Instantiate(dayItem, Content);
                item.localScale=Vector3.one;
                dayi = item.GetComponent<dayItem>();
                dayi.setText(i + 1);
                dayarr.Add(dayi);
            }
            // Column is (firstday+i)%7 and row is (firstday+i)/7. For example, firstday 3 and i 0
            // give column 3, row 0, so x = 3*size.x and y = 10.
            float x = ((firstday + i) % 7) * size.x;
            float y = -((firstday + i) / 7)*size.y+10;
            item.anchoredPosition = new Vector3(x,y,0);
            // CompareNew's sign chooses the textC colour: negative gives 0, zero gives 1 and also
            // moves the yuan marker onto this cell, positive gives 2.
            int type = DailySave.CompareNew(i+1);
            if (type < 0)
                type = 0;
            else if (type == 0)
            {
                type = 1;
                yuan.gameObject.SetActive(true);
                yuan.anchoredPosition = new Vector3(x+7, y-15, 0);
            }
            else {
                type = 2;
            }
            dayi.setColor(textC[type]);
        }
        // Cells left over from a longer month are hidden.
        for (int i = days; i < len; i++) {
            dayarr[i].gameObject.SetActive(false);
        }
    }
}
