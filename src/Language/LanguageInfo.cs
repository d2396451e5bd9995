namespace Language
{
    /// <summary>
    /// One language: its name as in ShareClass.languestr, also the name of its string table
    /// </summary>
    public class LanguageInfo
    {
        public string Name;

        public LanguageInfo(string name)
        {
            Name = name;
        }
    }
}
