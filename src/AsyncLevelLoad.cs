/*
 * Waits one second after Start, then loads the MainGame scene asynchronously from a coroutine.
 */
using UnityEngine;
using System.Collections;

public class AsyncLevelLoad : MonoBehaviour
{

	void Start ()
	{
		StartCoroutine (LoadLevel ());
	}

	IEnumerator LoadLevel ()
	{
		yield return new WaitForSeconds (1);
	
		AsyncOperation async = Application.LoadLevelAsync("MainGame");
		yield return async;
	}
}
