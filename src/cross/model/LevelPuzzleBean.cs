using System;

namespace cross.model
{
    /// <summary>
    /// One word of the grid: the word, its first cell (row, column) and its direction (1 down, 0 across)
    /// </summary>
    [Serializable]
    public class LevelPuzzleBean
    {
        public string p;
        public int r;
        public int c;
        public int d;
    }
}
