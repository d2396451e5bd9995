/*
 * Progress bar of suye.lnum out of suye.lznum, reachable through single once Awake runs. add
 * animates from lnum toward lnum+n, capped at lznum, after 0.8 s over 0.5+0.1n s (n=3 gives 0.8
 * s); added counts up from zero; GetGrownum 19 shows MAX.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class jindu : MonoBehaviour {
	public static jindu single;
	public Image jd;
	public Text jdText;

	void Awake(){
		single = this;
	}

	void Start(){
		show (suye.lnum, suye.lznum);
	}

	public void add(int n){
		int z = suye.lznum;
		float a = suye.lnum;
		int b = suye.lnum + n;
		if (b > z)
			b = z;
		DOTween.To (() => a, x => {
			a = x;
			show ((int)a, z);
		}, b, 0.5f + n * 0.1f).SetDelay (0.8f);
	}

	public void added(){
		int z = suye.lznum;
		float a = 0;
		show (0, z);
		DOTween.To (() => a, x => {
			a = x;
			show ((int)a, z);
		}, suye.lnum, 0.3f);
	}

	void show(int a, int z){
		if (suye.GetGrownum == 19) {
			jdText.text = "MAX";
			jd.fillAmount = 1;
			return;
		}
		jd.fillAmount = (float)a / z;
		jdText.text = string.Format ("{0}/{1}", a, z);
	}
}
