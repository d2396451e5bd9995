/*
 * Component holding a string field and a public parameterless button method.
 */
using UnityEngine;
public class reportBuy : MonoBehaviour {
	public string str;
	public void button()
	{


	}



}
