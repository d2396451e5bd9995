/*
 * Runs an endlessly repeating help animation. The inherited shou pointer is tweened through four
 * positions, and as it crosses each threshold the matching Hbtn, Hsx line segment, hx marker and
 * Text hint are switched on. After the last step everything is cleared and shou jumps back to x =
 * -350 so the cycle can start again. Start also fills the letter labels from the localized
 * "HelpWord" string. The indices used need at least four Hbtn and Text entries and three Hsx
 * entries.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class GHelp : helpParent {
	public helpbtn[] Hbtn;

	public helpxian[] Hsx;

	public Hxuxian hx;

	public GameObject[] Text;
	public Text[] wordText;

	public Text [] wordT1;

	// Use this for initialization
	void Start () {
		StartCoroutine (Actor());
		// The localized string must have at least as many characters as wordText has entries, and
		// at least four characters for wordT1.
		string word = Language.LanguageService.Instance.GetStringByKey ("HelpWord",string.Empty);
		char[] wo = word.ToCharArray ();
		for (int i = 0; i<wordText.Length; i++) {
			wordText[i].text = wo[i].ToString ();
		}
		for (int i=0; i<8; i++) {
			// wordT1 holds eight labels that show the first four letters twice: i = 5 gives wo[1].
			wordT1[i].text = wo[i%4].ToString();
		}
	}

	IEnumerator Actor(){
		yield return new WaitForSeconds (0.3f);
		int n;
		// One flag is shared by all four OnUpdate closures. It is reset before each tween so that
		// each step's effects fire once, on the first frame past the threshold, instead of on
		// every update.
		bool pending = true;
		while (true) {
			shou.gameObject.SetActive(true);
			pending =true;
			shou.DOLocalMoveX(-150,1).OnUpdate(()=>{
				n = (int)shou.anchoredPosition.x;
				// Coming from -350 toward -150, x passes -190 near the end of the tween.
				if(n>-190){
					if(pending){
						pending = false;
						Hbtn[0].set();
						hx.setPoint(new Vector2(-150,0));
						hx.xiuzhen();
						Text[0].SetActive(true);
					}
				}	
			});
			// Each wait matches the tween length so the next tween starts from where the last one
			// ended.
			yield return new WaitForSeconds(1);
			pending =true;
			shou.DOLocalMoveX(150,1).OnUpdate(()=>{
				n = (int)shou.anchoredPosition.x;
				if(n>110){
					if(pending){
						pending = false;
						Hbtn[1].set();
						Hsx[0].set();
						hx.setPoint(new Vector2(150,0));
						Text[1].SetActive(true);
					}
				}	
				hx.xiuzhen();
			});
			yield return new WaitForSeconds(1);
			pending = true;
			shou.DOLocalMove(new Vector3(0,150,0),1).OnUpdate(()=>{
				n = (int)shou.anchoredPosition.y;
				if(n>112){
					if(pending){
						pending = false;
						Hbtn[2].set();
						Hsx[1].set();
						hx.setPoint(new Vector2(0,150));
						Text[2].SetActive(true);	
					}
				}	
				hx.xiuzhen();
			});
			yield return new WaitForSeconds(1);
			pending = true;
			shou.DOLocalMoveY(-150,0.5f).OnUpdate(()=>{
				n = (int)shou.anchoredPosition.y;
				if(n<-110){
					if(pending){
						pending = false;
						Hbtn[3].set();
						Hsx[2].set();
						// At the final step the hx marker is hidden instead of being moved to a
						// new point.
						hx.gameObject.SetActive(false);
						Text[3].SetActive(true);
					}
				}	
				hx.xiuzhen();
			});
			yield return new WaitForSeconds(2);

			for(int i=0;i<4;i++){
				Hbtn[i].clear();
				Text[i].SetActive(false);
			}
			for(int i=0;i<3;i++){
				Hsx[i].clear();
			}
			// This resets the start point for the next loop's first tween.
			shou.anchoredPosition = new Vector2(-350,0);
			yield return new WaitForSeconds(2);

		}
	}

}
