/*
 * Frog guide (prefab "Frogyd"), opened by gameCtroP.initGtj.
 */
public class Frogyd : tanchuang
{
    public static void Open()
    {
        CreatPrefabsForName("Frogyd", 0, false);
    }
}
