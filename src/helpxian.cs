/*
 * Shows its object on set and hides it on clear.
 */
using UnityEngine;

public class helpxian : MonoBehaviour {

	public void set(){
		gameObject.SetActive (true);
	}

	public void clear(){
		gameObject.SetActive (false);
	}
}
