/*
 * Keeps one persistent menu object reachable through a static field, with a shared user name
 * defaulting to Anonymous.
 */
using UnityEngine;

public class AppMenu : MonoBehaviour {

	public static  AppMenu instance;
	public static string UserName="Anonymous";

	void Awake(){
		instance=this;
		DontDestroyOnLoad (this);
		
	}
	
	void Start () {

		Debug.Log ("Unity : AppMenu.Start()");


	}
	
	//================================================================
	public void ShowPromotion(){
		

	}
	
}
