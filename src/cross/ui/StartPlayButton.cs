/*
 * On Awake, disables the play button, shows the coming-soon view and turns off the scan effect
 * once the latest level is at or beyond the total level count. It also sets the play sprite for
 * the current language.
 */
using cross.model;
using UnityEngine;
using UnityEngine.UI;


namespace cross.ui
{
    public class StartPlayButton : MonoBehaviour
    {
        public Button button;
        public saoguang scan;
        public GameObject comingSoon;//敬请期待页面
        public Sprite[] playsprites;
        public GameObject playBtn;

        // Use this for initialization
        public void Awake()
        {
            if (LevelManager.GetLatestLevel() >= LevelManager.GetLevelProvider().GetTotalLevelCount())
            {
                button.interactable = false;
                comingSoon.SetActive(true);
                if (scan != null)
                {
                    scan.enabled = false;
                }
            }
            // playsprites is indexed by ShareClass.languageNow, so it needs one sprite for every
            // language index in use.
            playBtn.GetComponent<Image>().sprite = playsprites[ShareClass.languageNow];
        }
    }
}
