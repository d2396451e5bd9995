/*
 * One level row in the level list. init labels it with the localized "Level" text plus num+1, then
 * compares num with ShareClass.guan. The row equal to guan is marked current with dangqIm and
 * fsprite[0]. Lower rows are marked passed with passspr and fsprite[1]. Higher rows get grey text.
 * ToGame stores the row's level in guan and loads Game2.
 */
using UnityEngine;
using UnityEngine.UI;
using LanguageService = Language.LanguageService;

public class theme_gL : MonoBehaviour
{
    public Text levelT;
    public Image fzhuangtai;
    public GameObject dangqIm;
    public Image PassedIm;
    public GameObject xian;
    public Sprite[] fsprite;
    int guannum;

    /// <summary>
    /// Set by theme_Guan in Awake, before any row calls init.
    /// </summary>
    public static Sprite passspr;

    public void init(int num)
    {
        guannum = num;
        string levelS = LanguageService.Instance.GetStringByKey("Level", string.Empty);
        // The label is 1-based with no space added: num 0 with "Level" reads "LEVEL1".
        levelT.text = levelS.ToUpper() + (num + 1).ToString();
        if (num == ShareClass.guan)
        {
            dangqIm.SetActive(true);
            fzhuangtai.sprite = fsprite[0];
            var button = transform.GetComponent<Button>();
            // Only the current and passed rows turn the Button on; higher rows keep the prefab's
            // interactable state.
            button.interactable = true;
        }
        else if (num < ShareClass.guan)
        {
            PassedIm.gameObject.SetActive(true);
            PassedIm.sprite = passspr;
            fzhuangtai.sprite = fsprite[1];
            var button = transform.GetComponent<Button>();
            button.interactable = true;
        }
        else
        {
            levelT.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }

    }

    public void ToGame()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        ShareClass.guan = guannum;
        PreLoading.instance.loadScene("Game2");
    }


}
