namespace Language
{
    /// <summary>
    /// Language indexes, as ShareClass.languageNow
    /// </summary>
    public static class LanguageType
    {
        public const int English = 0;
    }
}
