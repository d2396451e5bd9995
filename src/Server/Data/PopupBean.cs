using System;

namespace Server.Data
{
    /// <summary>
    /// The texts of the update popup
    /// </summary>
    [Serializable]
    public class PopupBean
    {
        public PopupitemBean Title;
        public PopupitemBean Content;
        public PopupitemBean Button;
    }
}
