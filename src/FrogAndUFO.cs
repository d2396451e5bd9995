/*
 * The frog/UFO bonus of a level. Nothing in this build starts it (gameCtroP.initGtj keeps mhqs false,
 * so neither Frogyd nor the frog opens), so the level's hooks find no frog to cancel, feed or report.
 */
using UnityEngine;

public class FrogAndUFO : MonoBehaviour
{
    public static void DontPlay()
    {
    }

    public static void WordFinish()
    {
    }

    public static void report()
    {
    }
}
