/*
 * Value cell. setValue picks the background sprite, the text and its transparency from a type
 * code, and stores the value and type for ValueParent.
 */
using UnityEngine;
using UnityEngine.UI;

public class Valuebtn : ValueParent {
	public Text text;
	public Sprite[] sp;

	public Image im;

	void Awake(){
		vsize = 100;
		rect = transform.GetComponent <RectTransform>();
	}

	public override void kuanforyd (int n)
	{
		// The frame is shown for any nonzero n.
		kuang.gameObject.SetActive (n != 0);
	}

	public override void setValue(string str,int type){
		if (type == 2) {
			im.sprite =sp[1];
		}
		else {
			im.sprite = sp[0];
		}
		// Any non-empty value hides the xingpanl object.
		if(str != string.Empty){
			xingpanl.SetActive(false);
		}
		// Type 3 keeps the old text but makes it fully transparent. Type 1 is half transparent,
		// type 2 is opaque, and any other type is invisible.
		if(type!=3){
			text.text = str;
		}
		if(type == 1){
			text.color = new Color(1,1,1,0.5f);
		}
		else if(type==2){
			text.color = Color.white;
		}
		else{
			text.color = new Color(1,1,1,0);
		}
		value = str;
		Vtype = type;
	}
}
