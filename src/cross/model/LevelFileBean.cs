using System;
using System.Collections.Generic;

namespace cross.model
{
    /// <summary>
    /// Root of the decrypted level file
    /// </summary>
    [Serializable]
    public class LevelFileBean
    {
        public List<LevelBean> LevelItems;
    }
}
