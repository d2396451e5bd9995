using System;
using System.Collections.Generic;

namespace Server.Data
{
    /// <summary>
    /// A text in every language, in the order of ShareClass.languestr; a language without its own
    /// entry gets the first (English). "x" is kept as it is: the callers then take their built-in text.
    /// </summary>
    [Serializable]
    public class PopupitemBean
    {
        public List<string> Value;

        public string getValue()
        {
            int n = ShareClass.languageNow;
            if (n >= Value.Count)
            {
                n = 0;
            }
            return Value[n];
        }
    }
}
