/*
 * Lays out a level's letter cells inside a panel whose usable size setPanV stores, so setPanV must
 * run before initValue or CrossValue. initValue arranges words as a list in up to six columns,
 * choosing the column count and cell size with GetSizeAndClumn, rowUnit and ClumuUnit. CrossValue
 * places words on a crossword grid and shares one cell where words cross. Both position cells
 * through Vpailie. cipaixu orders words by length, and InitPosition with suiji produces shuffled
 * points on a circle; state lives in the singleton and in static panel extents.
 */
using UnityEngine;
using System.Collections.Generic;
public class Generalfunction {
    private static Generalfunction _instance;
    private static float panx, pany;
    private int vnum, vl;
    public List<Vector2> position = new List<Vector2>();
    public Generalfunction() {

    }
    public static Generalfunction instance {
        get {
            if (_instance == null)
                _instance = new Generalfunction();
            return _instance;
        }
    }
    public void setPanV(Vector2 size) {
        if (ShareClass.Theme == 0)
            ShareClass.scen = "Game";
        else
            ShareClass.scen = "Game2";
        // Keeps 110 units of margin. initValue later offsets by 60 and CrossValue by 35.
        panx = size.x - 110;
        pany = size.y - 110;
    }
    public void cipaixu(ref string[] vstr) {
        // Bubble sort that puts the shortest words first, with equal lengths ordered by
        // string.Compare. For example, {"cat","an","bee"} becomes {"an","bee","cat"}.
        int arrlen = vstr.Length - 1;
        string temp = null;
        bool isB;
        for (int i = 0; i < arrlen; ++i) {
            for (int j = 0; j < arrlen - i; ++j) {
                isB = false;
                if (vstr[j].Length > vstr[j + 1].Length)
                    isB = true;
                else if (vstr[j].Length == vstr[j + 1].Length && string.Compare(vstr[j], vstr[j + 1]) > 0)
                    isB = true;
                if (isB) {
                    temp = vstr[j];
                    vstr[j] = vstr[j + 1];
                    vstr[j + 1] = temp;
                }
            }
        }
    }
    public float initValue(ValueParent[][] vstr) {
        float vsize = 0;
        int clumn = GetSizeAndClumn(vstr, ref vsize);
        AskFrends.Single.Column = clumn;
        int wordnum = vstr.Length;
        // Rows is the ceiling of words over columns. For example, 7 words in 3 columns gives 3
        // rows, and rowsu then spaces them over 3 + 4/5 = 3.8 units of panel height.
        int rows = wordnum / clumn + (wordnum % clumn > 0 ? 1 : 0);
        float rowsu = pany / (rows + (rows + 1) / 5f);
        float clumnx = (panx - ClumuUnit(vstr, clumn) * vsize) / 2f + 60 + 0.5f * vsize;
        float yraw = 60 + rowsu * 0.7f;
        if (clumn == 1) {
            for (int i = 0; i < rows; i++) {
                float yy = -rowsu * i * 1.2f - yraw;
                if (wordnum == 2)
                    yy = -pany / 3 * (i + 1) - 60;
                int lenl = vstr[i].Length;
                // Each single-column row is centred by its own length, with a tenth of a cell
                // between letters.
                float xlow = (panx - (lenl + (lenl - 1) / 10f) * vsize) / 2f + 60 + 0.5f * vsize;
                Vpailie(vstr[i], xlow, yy, vsize);
            }
        } else {
            float rx = clumnx;
            int wordindex = 0;
            for (int j = 0; j < clumn; j++) {
                // Words fill each column top to bottom before the next column starts, so they stay
                // in array order down the columns.
                for (int i = 0; i < rows; i++) {
                    float yy = -rowsu * i * 1.2f - yraw;
                    Vpailie(vstr[wordindex], rx, yy, vsize);
                    wordindex++;
                    if (wordindex == wordnum)
                        break;
                }
                // The next column starts after the last word placed in this one plus 0.3 cells.
                // With words sorted by length, that word is the column's widest.
                rx += vstr[wordindex - 1].Length * 1.1f * vsize + 0.3f * vsize;
            }
        }
        return vsize;
    }
    /// <summary>
    /// 得到最大的满足屏幕的尺寸和列数
    /// </summary>
    /// <param name="Vsize">最大尺寸</param>
    private int GetSizeAndClumn(ValueParent[][] vstr, ref float Vsize) {
        float rowsu;
        float clumnsu;
        float size;
        int wordcount = vstr.Length;
        int Clumn = 0;
        Vsize = 0;
        int i;
        // Tries 1 to 6 columns, never more than the word count, and only one column when there are
        // fewer than 5 words. It keeps the count giving the largest cell that fits both panel
        // height and width. With no words the loop stops at once and 0 is returned.
        for (i = 1; i < 7; i++) {
            if (i > wordcount)
                break;
            rowsu = pany / rowUnit(wordcount, i);
            clumnsu = panx / ClumuUnit(vstr, i);
            size = rowsu < clumnsu ? rowsu : clumnsu;
            if (size > Vsize) {
                Vsize = size;
                Clumn = i;
            }
            if (wordcount < 5)
                break;
        }
        // Caps the cell size at pany/3.5, so a few words never get cells taller than that.
        Vsize = Vsize > pany / 3.5f ? pany / 3.5f : Vsize;
        return Clumn;
    }
    /// <summary>
    /// 计算行单位
    /// </summary>
    /// <param name="wordcount">词数量</param>
    /// <param name="Clumn">列数量</param>
    /// <returns></returns>
    private float rowUnit(int wordcount, int Clumn) {
        float rows = 0;
        // Ceiling of words over columns, plus one fifth of a cell for each gap including both
        // edges. For example, 7 words in 2 columns gives 4 rows and 4 + 5/5 = 5 units.
        int rowlen = wordcount / Clumn;
        rowlen = wordcount % Clumn != 0 ? rowlen + 1 : rowlen;
        rows = rowlen + (rowlen + 1) / (float)5;
        return rows;
    }
    //列单位
    private float ClumuUnit(ValueParent[][] vstr, int clumn) {
        float clumns = 0;
        float fkuan = 0.4f * (clumn - 1);
        float fval = 0;
        int wordcount = vstr.Length;
        int rowlen = wordcount / clumn;
        int yu = wordcount % clumn;
        if (yu > 0)
            rowlen++;
        int lens = 0;
        int llen;
        int index;
        for (int i = 1; i <= clumn; i++) {
            // Takes the bottom word of each column (index i*rowlen-1, clamped to the last word)
            // and adds its letters. It also adds 0.1 for each gap between letters and 0.4 for each
            // gap between columns. For example, 7 words in 3 columns uses indices 2, 5 and 6.
            index = i * rowlen - 1;
            if (index > wordcount - 1)
                index = wordcount - 1;
            llen = vstr[index].Length;
            lens += llen;
            fval += (llen - 1) * 0.1f;
        }
        clumns = fkuan + fval + lens;
        return clumns;
    }

    public float CrossValue(out ValueParent[][] value, out string[] vstr, int guan) {
        float vsize = 0;
        var combinedBean = cross.model.LevelManager.GetLevelProvider().GetLevel(guan);
        int wordnum = combinedBean.levelBean.p.Count;
        value = new ValueParent[wordnum][];
        vstr = new string[wordnum];
        // Fits levelBean.c by levelBean.r cells with 0.1-cell gaps and keeps the smaller of the
        // two fits, never above 145.
        float px = panx / (combinedBean.levelBean.c * 1.1f - 0.1f);
        float py = pany / (combinedBean.levelBean.r * 1.1f - 0.1f);
        vsize = px < py ? px : py;
        vsize = vsize > 145 ? 145 : vsize;

        float xstar = (panx - (combinedBean.levelBean.c * 1.1f - 0.1f) * vsize) / 2 + 35 + 0.5f * vsize;
        float ystar = -((pany - (combinedBean.levelBean.r * 1.1f - 0.1f) * vsize) / 2 + 35 + 0.5f * vsize);
        cross.model.LevelPuzzleBean item;
        Dictionary<int, ValueParent> vks = new Dictionary<int, ValueParent>();
        for (int i = 0; i < wordnum; i++) {
            item = combinedBean.levelBean.p[i];
            value[i] = new ValueParent[item.p.Length];
            vstr[i] = item.p;

            // Cells are numbered row by row, so a word with d == 1 runs down the grid in steps of
            // c, and any other d runs across in steps of 1. For example, with c = 5 a vertical
            // three-letter word at row 1, column 2 uses cells 7, 12 and 17.
            int ep = item.d == 1 ? combinedBean.levelBean.c : 1;
            int arr = item.r * combinedBean.levelBean.c + item.c;
            int index = 0;
            for (int j = 0; j < item.p.Length; j++) {
                index = arr + j * ep;

                // A cell index already seen reuses the same ValueParent, so crossing words share
                // one on-screen cell.
                if (vks.ContainsKey(index)) {
                    value[i][j] = vks[index];
                } else {
                    value[i][j] = valueKeyarry.single.Getvbtn();
                    vks[index] = value[i][j];
                }
            }
            float sx = xstar + item.c * vsize * 1.1f;
            float sy = ystar - item.r * vsize * 1.1f;
            Vpailie(value[i], sx, sy, vsize, item.d == 1);
        }

        return vsize;
    }

    private void Vpailie(ValueParent[] valuearr, float x, float y, float size, bool v = false) {
        float sx = x;
        float sy = y;
        for (int i = 0; i < valuearr.Length; i++) {
            // Steps 1.1 cells per letter, down when v is true and right otherwise.
            if (v)
                y = sy - i * size * 1.1f;
            else
                x = sx + i * size * 1.1f;
            valuearr[i].setSize(size);
            valuearr[i].setPosition(new Vector2(x, y));
        }
    }
    public string readtxt(string str) {
        // Loads a TextAsset from Resources by path and returns its text after TextJiami.Decrypt.
        TextAsset textasset = Resources.Load(str) as TextAsset;
        str = textasset.text;
        str = TextJiami.Decrypt(str);
        return str;
    }
    //计算随机值
    public void InitPosition(int num, int l) {
        // When num and l equal the stored vnum and vl, the existing points are only reshuffled.
        if (vnum == num && vl == l) {
            suiji();
            return;
        }
        vnum = num;
        if (position.Count != 0)
            position.Clear();
        float ss = 0;
        // Spreads num points evenly on a circle of radius l, with x from sine and y from cosine.
        // Odd counts start at the top (0, l) and even counts at the left (-l, 0).
        float circle = 2 * Mathf.PI / num;
        if (num % 2 == 0) {
            ss = -Mathf.PI / 2;
        }
        Vector2 touvec = Vector2.zero;
        float x, y;
        for (int i = 0; i < num; i++) {
            float radian = ss + circle * i;
            x = Mathf.Sin(radian) * l;
            y = Mathf.Cos(radian) * l;
            touvec.x = x;
            touvec.y = y;
            position.Add(touvec);
        }
        suiji();
    }
    public void suiji() {
        // Each pass moves a random one of the first i points to the end. Random.Range excludes its
        // upper bound, so every order of the vnum points is equally likely.
        for (int i = vnum; i > 0; i--) {
            int ji = Random.Range(0, i);
            Vector2 raw = position[ji];
            position.RemoveAt(ji);
            position.Add(raw);
        }
    }
}
