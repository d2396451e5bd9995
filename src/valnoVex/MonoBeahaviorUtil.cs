/*
 * Coroutine helper that waits on a WWW request frame by frame and disposes of it afterwards. It
 * passes true to the callback only when the request finished within four seconds of scaled frame
 * time and reported no error.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;

namespace valnoVex
{
public static class MonoBeahaviorUtil
{
	public static IEnumerator DoHttpRequest(this MonoBehaviour mono, WWW www ,Action<bool> action)
	{
		float timer = 0.0f;
		float timeOut = 4.0f;
		bool failed = false;
		using (www){
			while (!www.isDone) {
				if (timer >timeOut) {
					failed = true;
					break;
				}
				timer += Time.deltaTime;
				yield return null;
			}
				
			if (failed == true || !www.isDone ||!string.IsNullOrEmpty(www.error)) 
			{
				failed = true;
			}

			Debug.Log("request end");
			action(!failed);
		}
	}
}
}
