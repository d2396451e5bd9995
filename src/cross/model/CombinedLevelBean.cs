namespace cross.model
{
    /// <summary>
    /// One level: its puzzle, its bonus words and its star word
    /// </summary>
    public class CombinedLevelBean
    {
        public LevelBean levelBean;
        public string[] bonusWords = new string[0];
        public string specialWord;
    }
}
