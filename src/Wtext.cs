/*
 * Holds the number label and text label of one meaning row, filled by wordtype.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wtext : MonoBehaviour
{
    public Text num;

    public Text selftext;
}
