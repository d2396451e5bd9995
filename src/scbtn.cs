/*
 * On down, swaps btn to btnspr[1] and makes this Image opaque white. On up, restores btnspr[0] and
 * the nearly transparent tint a.
 */
using UnityEngine;
using UnityEngine.UI;

public class scbtn : buttonevent {

	public Image btn;
	public Sprite[] btnspr;
	Color a=new Color(1,1,1,0.01f);
	private Image selfim;


	// Use this for initialization
	void Start () {

		selfim = transform.GetComponent<Image> ();



	}

	public void down()
	{

		btn.sprite = btnspr [1];


		selfim.color = Color.white;


	}

	public void up()
	{

		btn.sprite = btnspr [0];
		selfim.color = a;




	}






}
