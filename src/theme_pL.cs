/*
 * One pack tile in the pack list. init shows the pack name and its Maxletter value with the
 * localized "Letter Max" text. It then compares page with ShareClass.Pack: the current pack shows
 * its level progress, earlier packs show the finished stamp, and later packs get a locked look.
 * selectPage stores the pack and loads Guan2.
 */
using UnityEngine;
using UnityEngine.UI;
using LanguageService = Language.LanguageService;

public class theme_pL : MonoBehaviour
{
    int _page;
    public Text title;
    public Text guige;
    public Text guanka;
    public Image sheng;
    public Sprite shengspr;
    public Image guank;
    public Button gbtn;
    public Sprite gkspr;
    public Image ztai;
    public Sprite ztspr;
    public Image finish;

    /// <summary>
    /// Set by theme_pageControl in Awake and cleared when that screen is destroyed.
    /// </summary>
    public static Sprite finspr;

    public void init(int page)
    {
        _page = page;

        title.text = ReadChapter.packname[page];
        string mls = LanguageService.Instance.GetStringByKey("Letter Max", string.Empty);
        guige.text = string.Format("{0} {1}",ShareClass.Maxletter[page],mls);

        if (page == ShareClass.Pack)
        {
            int nowg = cross.model.LevelManager.GetLatestLevel();
            int[] arry = ReadChapter.packValue(page);
            ztai.sprite = ztspr;
            // Progress is the latest level minus the pack's first level, over its count: first 20,
            // count 15 and latest 26 give "6/15".
            guanka.text = string.Format("{0}/{1}", nowg - arry[0], arry[1]);
            guanka.gameObject.SetActive(true);
        }
        else if (page < ShareClass.Pack)
        {
            ztai.gameObject.SetActive(false);
            finish.sprite = finspr;
            finish.gameObject.SetActive(true);
        }
        else
        {
            // Later packs get gbtn disabled, swapped sprites and muted title and text colors.
            gbtn.interactable = false;
            guank.sprite = gkspr;
            sheng.sprite = shengspr;
            title.color = new Color(0.6509804f, 0.47843137f, 0.22352941f, 1);
            guige.color = new Color(0.8509804f, 0.8509804f, 0.8509804f, 1);
        }


    }
    public void selectPage()
    {
        PlaySound.Psound.playsound(PlaySound.SoundEnum.SoundClick);
        // theme_Guan reads ShareClass.Pack in Awake and Start to pick the name and levels.
        ShareClass.Pack = _page;
        PreLoading.instance.loadScene("Guan2");
        
    }



}
