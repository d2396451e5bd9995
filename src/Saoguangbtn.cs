/*
 * Hides shaoguang while the button is pressed and shows it again on release, but only if the
 * Button is interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Saoguangbtn : buttonevent {

	public GameObject shaoguang;


	private Button btn;


	// Use this for initialization
	void Start () {

		btn = transform.GetComponent<Button> ();

	}



	public void down()
	{

		shaoguang.SetActive (false);

	}


	public void up()
	{

		if (btn != null && btn.interactable == true) {
			shaoguang.SetActive (true);
		}

	}




}
