using UnityEngine;

public class Destroyobj : MonoBehaviour {
	public float time;
	// Use this for initialization
	void Start () {
		GameObject.Destroy (gameObject,time);
	}
}
