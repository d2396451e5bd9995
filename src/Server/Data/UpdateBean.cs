using System;

namespace Server.Data
{
    /// <summary>
    /// The update prompt and the store id of the app
    /// </summary>
    [Serializable]
    public class UpdateBean
    {
        public PopupBean Popup;
        public string NewAppID;
    }
}
