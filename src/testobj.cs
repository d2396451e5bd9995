using UnityEngine;

public class testobj : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        gameObject.SetActive(ShareClass.TestMode);
	}
}
