/*
 * Word display. It builds its string from the letters of the selected keys or from a given text,
 * sizes the label at 53 per character, and can split the word into separate pooled letters centred
 * on the stored position.
 */
using UnityEngine;
using UnityEngine.UI;
public class xsText : xsTextP {
	RectTransform trect;
	public Text text;
	// Use this for initialization
	void Start () {
		// lp is captured here, so moveRedy depends on Start having run.
		lp = rect.localPosition;
		trect = text.GetComponent <RectTransform>();
	}

	public override void gengxingtext(){
		
		rect.gameObject.SetActive (true);
		str = string.Empty;
		foreach (keyBtn key in KeyParent.keys) {
			str+= key.tvalue;
		}
		text.text = str;
		// Three letters give a 159-wide label inside a 216-wide background.
		float xs = str.Length * 53;
		trect.sizeDelta = new Vector2 (xs, 89);
		rect.sizeDelta = new Vector2 (57+xs, 100);
	}

	public override void Texttest (string Tstr)
	{
		str = Tstr;
		text.text = str;
		float xs = str.Length * 53;
		trect.sizeDelta = new Vector2 (xs, 89);
		rect.sizeDelta = new Vector2 (57+xs, 100);
	}

	public override void moveRedy(){

		char[] c = str.ToCharArray ();
		int s = c.Length;
		// Letters are centred on lp. With three letters the offset is -53, so they sit at lp.x-53,
		// lp.x and lp.x+53.
		float tx = -(s-1)/2f*53;
		Vector3 n = lp;
		n.x += tx;
		for (int i=0; i<s; i++) {
			Transform go = get();
			Text _text = go.GetComponent<Text>();
			go.localPosition = n;
			n.x+=53;
			_text.text = c[i].ToString();
			now.Add(go);
		}
		// The single label is hidden once the separate letters take its place.
		rect.gameObject.SetActive (false);
	}


}
