using System;

namespace Server.Data
{
    /// <summary>
    /// Root of the strategy config (server word.json, the cached WordConfig or Resources Config/word)
    /// </summary>
    [Serializable]
    public class ConfigClass
    {
        public UpdateBean Update;
        public StrategiesBean Strategies;
    }
}
