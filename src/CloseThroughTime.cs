/*
 * Deactivates its game object a set number of seconds after each enable.
 */
using UnityEngine;

public class CloseThroughTime : MonoBehaviour {

	public float time=3f;

	void OnEnable(){
		Invoke ("Close", time);
	}

	void Close(){
		gameObject.SetActive (false);
	}
}
