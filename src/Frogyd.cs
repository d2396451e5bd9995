/*
 * Frog guide (prefab "Frogyd"), opened by GameScene.2's initGtj.
 */
public class Frogyd : tanchuang
{
    public static void Open()
    {
        CreatPrefabsForName("Frogyd", 0, false);
    }
}
