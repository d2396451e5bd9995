/*
 * Stores itself in the static Single on Awake, alongside its game and Column fields.
 */
using UnityEngine;

public class AskFrends : MonoBehaviour {
	
	public static AskFrends Single;
	public gameCtroP game;
	public int Column;
	// Use this for initialization
	void Awake () {
		Single = this;
	}
	
	public void askAction(int theme){


	}
}
