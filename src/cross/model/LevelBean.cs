using System;
using System.Collections.Generic;

namespace cross.model
{
    /// <summary>
    /// One level's puzzle: the wheel letters, the grid size and the words placed in it
    /// </summary>
    [Serializable]
    public class LevelBean
    {
        public string words;
        public List<LevelPuzzleBean> p;
        public int r;
        public int c;
    }
}
