/*
 * One pack entry on a selection page. init fills the title, image and letter limit. The current
 * pack gets highlighting, a repeating sweep and a progress count. Earlier packs get a check mark.
 * selectPage stores the pack and loads "Guan".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class pagelevel : MonoBehaviour {
    int _page;

	public Text title;
	public Image imtitle;
	public Text guige;

	public Image kuang;
    public Image finishim;

    public Text Tf;
    public Transform saog;

    public Sprite gou;
    public Sprite k;

	public void init(int page){
        _page = page;
        title.text = ReadChapter.packname[page];

        string imname = "gqtp";
        // Page 0 loads sprite "gqtp1".
        imname += (page + 1).ToString();
        imtitle.sprite = MySprite.GetScenSprite(imname);

        string maxletter = Language.LanguageService.Instance.GetStringByKey("Letter Max", string.Empty);
        guige.text = string.Format("{0} {1}", ShareClass.Maxletter[page],maxletter);

        bool asize = false;
        if (page == ShareClass.Pack) {
            kuang.sprite = k;
            guige.color = new Color(0, 212f / 255, 1, 1);
            StartCoroutine(guanAtor());
            finishim.gameObject.SetActive(false);
            Tf.gameObject.SetActive(true);
            int latGuan = cross.model.LevelManager.GetLatestLevel();
            int[] guan = ReadChapter.packValue(page);
            asize = true;
            // latGuan minus guan[0] is shown in yellow over guan[1]. With guan = {40, 20} and a
            // latest level of 47, this shows 7/20.
            Tf.text = string.Format("<color=#ffd500>{0}</color>/{1}",(latGuan-guan[0]),guan[1]);
            gameObject.GetComponent<CanvasGroup>().alpha = 1;
        }
        if (page < ShareClass.Pack) {
            finishim.sprite =gou;
            asize = true;
        }
        // Only the current and earlier packs become opaque and interactable. Later packs keep the
        // prefab's CanvasGroup settings.
        if (asize) {
            CanvasGroup can = gameObject.GetComponent<CanvasGroup>();
            can.alpha = 1;
            can.interactable= true;
        }
	}


  IEnumerator guanAtor() {
        saog.gameObject.SetActive(true);
        while(true){
            // From() plays the tween from x = -513 back to the current position over 2 s,
            // repeating every 3 s.
            saog.DOLocalMoveX(-513,2).From();
            yield return new WaitForSeconds(3);
        }
  }

    public void selectPage(){
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		ShareClass.Pack = _page;
		PreLoading.instance.loadScene ("Guan");
	}
}
